// A stand-in for a robot on the field. It logs in to the server over UDP 62101 as the robot id given on its
// command line, in the simulated-robot form (identifier 0x31415926, version 0x3141 << 16 | port) so the server
// answers on its own port on 127.0.0.1, then sends what its command line asks and prints every message the
// server sends back. It answers the server's latency tests and armour life queries, and acks V1 packets that ask for it.
//
//   Robot.exe <robot id> [v1] [port=N] [seconds=N] action...
//   actions: status[:x,y,compass[,chassisPower,powerBuffer]]  (then repeated every half second)   hit:armor[,hitType]
//            shot:bulletType[,speed]   rfid:type[,card[,official,effect[,subType]]]   timesync   config   custom:a,b,c   wait:ms
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using DrateLio.Protocol;

public static class RobotProgram
{
    private static UdpClient m_udp;
    private static int m_robotId;
    private static bool m_v1;
    private static ManualResetEvent m_loggedIn = new ManualResetEvent(false);
    private static Dictionary<uint, long> m_upSent = new Dictionary<uint, long>();
    private static long m_upDelay;
    private static int m_upAcks;
    private static int[,] m_armorHits = new int[8, 2];

    public static void Main(string[] args)
    {
        m_robotId = int.Parse(args[0]);
        int port = 40000 + m_robotId;
        int seconds = 10;
        List<string> actions = new List<string>();
        for (int i = 1; i < args.Length; i++)
        {
            if (args[i] == "v1")
                m_v1 = true;
            else if (args[i].StartsWith("port="))
                port = int.Parse(args[i].Substring(5));
            else if (args[i].StartsWith("seconds="))
                seconds = int.Parse(args[i].Substring(8));
            else
                actions.Add(args[i]);
        }

        m_udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
        new Thread(ReceiveLoop) { IsBackground = true }.Start();
        DateTime end = DateTime.Now.AddSeconds(seconds);

        RobotLoginReq login = new RobotLoginReq();
        login.robotIdentifier = 0x31415926;
        login.robot_version = (uint)(0x3141 << 16 | port);
        do
        {
            Send(ProtoDef.RobotLoginReq, login);
        }
        while (!m_loggedIn.WaitOne(1000) && DateTime.Now < end);

        // A status report, once asked for, is repeated (unprinted) every half second: the server drops a robot
        // that reports nothing for two seconds.
        string status = actions.Find(a => a.StartsWith("status"));
        if (status != null)
        {
            Act(status);
            new Thread(() =>
            {
                while (true)
                {
                    Thread.Sleep(500);
                    Act(status, false);
                }
            }) { IsBackground = true }.Start();
        }
        foreach (string action in actions)
        {
            if (action != status)
            {
                Act(action);
                Thread.Sleep(200);
            }
        }
        while (DateTime.Now < end)
        {
            Thread.Sleep(100);
        }
    }

    private static void Send(int protoid, object proto, bool print = true)
    {
        StubWire.Send(m_udp, m_robotId, protoid, proto, m_v1, print);
    }

    private static void Act(string action, bool print = true)
    {
        string[] parts = action.Split(':');
        string[] a = parts.Length > 1 ? parts[1].Split(',') : new string[0];
        switch (parts[0])
        {
            case "status":
                {
                    pkg_robot_status_t msg = new pkg_robot_status_t();
                    msg.status.status.reserved = new byte[3];
                    msg.status.gps.x = a.Length > 0 ? float.Parse(a[0]) : 0;
                    msg.status.gps.y = a.Length > 1 ? float.Parse(a[1]) : 0;
                    msg.status.gps.compass = a.Length > 2 ? float.Parse(a[2]) : 0;
                    msg.status.chassisPower = a.Length > 3 ? float.Parse(a[3]) : 0;
                    msg.status.powerBuffer = a.Length > 4 ? float.Parse(a[4]) : 0;
                    Send(ProtoDef.RobotStatusReq, msg, print);
                    break;
                }
            case "hit":
                {
                    on_hit_event_t msg = new on_hit_event_t();
                    msg.armorNumber = byte.Parse(a[0]);
                    msg.onHitType = a.Length > 1 ? byte.Parse(a[1]) : (byte)0;
                    msg.timeStamp = (uint)Environment.TickCount;
                    m_armorHits[msg.armorNumber % 8, msg.onHitType == HitType.HIT_GOLF ? 1 : 0]++;
                    Send(ProtoDef.OnHitReq, msg);
                    break;
                }
            case "shot":
                {
                    weapon_fire_event_t msg = new weapon_fire_event_t();
                    msg.bullet_type = byte.Parse(a[0]);
                    msg.speed = a.Length > 1 ? float.Parse(a[1]) : 0;
                    msg.timeStamp = (uint)Environment.TickCount;
                    Send(ProtoDef.WeaponFireReq, msg);
                    break;
                }
            case "rfid":
                {
                    RobotRfidData msg = new RobotRfidData();
                    msg.type = byte.Parse(a[0]);
                    msg.time = (ushort)((a.Length > 1 ? int.Parse(a[1]) : 0) << 12);
                    msg.ifOffocoal = a.Length > 2 ? byte.Parse(a[2]) : (byte)0;
                    msg.effect = a.Length > 3 ? byte.Parse(a[3]) : (byte)0;
                    msg.data = new byte[5];
                    msg.data[0] = a.Length > 4 ? byte.Parse(a[4]) : (byte)0;
                    Send(ProtoDef.RfidReq, msg);
                    break;
                }
            case "custom":
                {
                    student_custom msg = new student_custom();
                    msg.data_0 = float.Parse(a[0]);
                    msg.data_1 = float.Parse(a[1]);
                    msg.data_2 = float.Parse(a[2]);
                    Send(ProtoDef.CustomDataReq, msg);
                    break;
                }
            case "timesync":
                Send(ProtoDef.CMD_SYCN_TIME_REQUEST, null);
                break;
            case "config":
                Send(ProtoDef.ConfigTabReq, null);
                break;
            case "wait":
                Thread.Sleep(int.Parse(a[0]));
                break;
            default:
                Console.WriteLine("unknown action {0}", action);
                break;
        }
    }

    private static void ReceiveLoop()
    {
        while (true)
        {
            RecvProtoEvent ev = null;
            try
            {
                ev = StubWire.Receive(m_udp);
            }
            catch (Exception e)
            {
                Console.WriteLine("receive: {0}", e.Message);
            }
            if (ev == null)
                continue;

            if (ev.id == ProtoDef.RobotLoginAck && ev.proto != null && ((RobotLoginAck)ev.proto).result == 0)
            {
                m_loggedIn.Set();
            }
            else if (ev.id == ProtoDef.AmorLifeReq)
            {
                // The armour life query: one report per armour, counting the hits this robot reported on it
                // (type 2, a collision; any other, a projectile).
                for (byte armor = 0; armor < 4; armor++)
                {
                    AmorLife life = new AmorLife();
                    life.amorId = armor;
                    life.amor_life = 1.0f;
                    life.bullet_count = (uint)m_armorHits[armor, 0];
                    life.collision_count = (uint)m_armorHits[armor, 1];
                    life.sum_check = life.bullet_count + life.collision_count;
                    Send(ProtoDef.AmorLifeReq, life);
                }
            }
            else if (ev.id == ProtoDef.TestTimeDelayDownData)
            {
                Send(ProtoDef.TestTimeDelayDownDataAck, ev.proto);
            }
            else if (ev.id == ProtoDef.TestTimeDelayDownComplete)
            {
                TestTimeDelayDownRecord record = new TestTimeDelayDownRecord();
                record.wifiLossTab = new ushort[187];
                Send(ProtoDef.TestTimeDelayDownRecord, record);
            }
            else if (ev.id == ProtoDef.TestTimeDelayUpStart)
            {
                TestTimeDelayUpStartAck start = (TestTimeDelayUpStartAck)ev.proto;
                Task.Run(() => UpTest(start.count, start.interval));
            }
            else if (ev.id == ProtoDef.TestTimeDelayUpDataAck)
            {
                TestTimeDelayUpData ack = (TestTimeDelayUpData)ev.proto;
                lock (m_upSent)
                {
                    long sent;
                    if (m_upSent.TryGetValue(ack.seq, out sent))
                    {
                        m_upDelay += Environment.TickCount64 - sent;
                        m_upAcks++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The upload latency test: count packets at the interval the server asked for, then the record of the acks
    /// that came back.
    /// </summary>
    private static void UpTest(uint count, uint interval)
    {
        lock (m_upSent)
        {
            m_upSent.Clear();
            m_upDelay = 0;
            m_upAcks = 0;
        }
        for (uint i = 0; i < count; i++)
        {
            TestTimeDelayUpData data = new TestTimeDelayUpData();
            data.seq = i;
            data.curTime = (uint)Environment.TickCount;
            data.data = new byte[368];
            lock (m_upSent)
            {
                m_upSent[i] = Environment.TickCount64;
            }
            Send(ProtoDef.TestTimeDelayUpData, data);
            Thread.Sleep((int)interval);
        }
        Thread.Sleep(1000);

        TestTimeDelayUpRecord record = new TestTimeDelayUpRecord();
        record.wifiLossTab = new ushort[187];
        lock (m_upSent)
        {
            record.globalDelay = m_upAcks > 0 ? (uint)(m_upDelay / m_upAcks) : 0;
            record.wifiLossCnt = (byte)(count - m_upAcks);
        }
        Send(ProtoDef.TestTimeDelayUpRecord, record);
    }
}
