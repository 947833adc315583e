// A stand-in for the field devices the server commands: supply stations, energy runes, airports, the elevator,
// the safety lifts, the flycats, the ground lights, the base shells and the magazines. The server's settings put them all at
// 127.0.0.1:6000, so one listener serves them all and tells them apart by the device id in each packet's header;
// a base shell (8, 18) shares its base robot's id, so given on the command line it logs in as that robot in the
// simulated-robot form at this port and keeps the robot's status going. For each command it sends the server
// (UDP 62101) the report that command leads to, its fields taken from the command, and then keeps pushing each
// device's last report every second as the devices do (unprinted). Commands and reports are printed.
// The actions given are sent once at start, in order: an energy rune's armour hit, a wait.
//
//   Device.exe [v1] [port=N] [device id...]   (the ids given are announced at start with an empty report)
//   actions: runehit:runeId,armor[,hitType]   wait:ms
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DrateLio.Protocol;
using selvavel.network;

public static class DeviceProgram
{
    private static UdpClient m_udp;
    private static bool m_v1;
    private static Dictionary<int, KeyValuePair<int, object>> m_reports = new Dictionary<int, KeyValuePair<int, object>>();
    private static Dictionary<int, byte> m_exportState = new Dictionary<int, byte>();
    private static Dictionary<int, bool> m_bases = new Dictionary<int, bool>(); // base id -> logged in
    private static int m_port;

    public static void Main(string[] args)
    {
        int port = 6000;
        List<int> announce = new List<int>();
        List<string> actions = new List<string>();
        foreach (string arg in args)
        {
            if (arg == "v1")
                m_v1 = true;
            else if (arg.StartsWith("port="))
                port = int.Parse(arg.Substring(5));
            else if (arg.Contains(":"))
                actions.Add(arg);
            else
                announce.Add(int.Parse(arg));
        }

        m_port = port;
        m_udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
        Console.WriteLine("Device stand-in on 127.0.0.1:{0}", port);
        foreach (int userid in announce)
        {
            // A base shell is announced once its robot has logged in.
            if (userid == UserID.ROBOT_REDBASE || userid == UserID.ROBOT_BLUEBASE)
                m_bases[userid] = false;
            else
                Report(userid, EmptyReport(userid));
        }
        new Thread(PushLoop) { IsBackground = true }.Start();
        new Thread(() => actions.ForEach(Act)) { IsBackground = true }.Start();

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
            if (ev != null)
            {
                Answer(ev);
            }
        }
    }

    /// <summary>
    /// One action of the command line: an armour hit upload as the rune's device (rune id in the header), or a wait.
    /// </summary>
    private static void Act(string action)
    {
        string[] parts = action.Split(':');
        string[] a = parts[1].Split(',');
        if (parts[0] == "runehit")
        {
            energy_armor_hit_upload_t hit = new energy_armor_hit_upload_t();
            hit.armor_id = byte.Parse(a[1]);
            hit.hit_type = a.Length > 2 ? ushort.Parse(a[2]) : (ushort)0;
            Reply(int.Parse(a[0]), ProtoDef.Energy2019ArmorHitUpload, hit);
        }
        else if (parts[0] == "wait")
            Thread.Sleep(int.Parse(a[0]));
        else
            Console.WriteLine("unknown action {0}", action);
    }

    private static void PushLoop()
    {
        while (true)
        {
            Thread.Sleep(1000);
            lock (m_reports)
            {
                foreach (KeyValuePair<int, KeyValuePair<int, object>> r in m_reports)
                {
                    StubWire.Send(m_udp, r.Key, r.Value.Key, r.Value.Value, V1(r.Value.Key), false);
                }
                foreach (KeyValuePair<int, bool> b in m_bases)
                {
                    if (b.Value)
                    {
                        pkg_robot_status_t status = new pkg_robot_status_t();
                        status.status.status.reserved = new byte[3];
                        StubWire.Send(m_udp, b.Key, ProtoDef.RobotStatusReq, status, m_v1, false);
                    }
                    else
                    {
                        RobotLoginReq login = new RobotLoginReq();
                        login.robotIdentifier = 0x31415926;
                        login.robot_version = (uint)(0x3141 << 16 | m_port);
                        StubWire.Send(m_udp, b.Key, ProtoDef.RobotLoginReq, login, m_v1);
                    }
                }
            }
        }
    }

    private static void Report(int userid, KeyValuePair<int, object> report)
    {
        if (report.Value == null)
            return;
        lock (m_reports)
        {
            m_reports[userid] = report;
        }
        StubWire.Send(m_udp, userid, report.Key, report.Value, V1(report.Key));
    }

    /// <summary>
    /// The server reads lift and flycat reports with a V1 header; the other reports go V3 unless v1 was asked.
    /// </summary>
    private static bool V1(int protoid)
    {
        return m_v1 || protoid == ProtoDef.Safety_LiftReport || protoid == ProtoDef.Safety_FlycatReport;
    }

    private static void Reply(int userid, int protoid, object proto)
    {
        StubWire.Send(m_udp, userid, protoid, proto, m_v1);
    }

    private static T Last<T>(int userid) where T : new()
    {
        lock (m_reports)
        {
            KeyValuePair<int, object> r;
            if (m_reports.TryGetValue(userid, out r) && r.Value is T)
                return (T)r.Value;
        }
        return new T();
    }

    private static KeyValuePair<int, object> EmptyReport(int userid)
    {
        if (userid == UserID.ENV_ISLAND)
            return new KeyValuePair<int, object>(ProtoDef.ElevatorReport, new ElevatorReport());
        if (userid == UserID.ENV_MAINBUFF1 || userid == UserID.ENV_MAINBUFF2)
            return new KeyValuePair<int, object>(ProtoDef.Energy2019StateReport, new energy_state_upload_t());
        if (userid == UserID.ENV_AIRPORT1 || userid == UserID.ENV_AIRPORT2)
            return new KeyValuePair<int, object>(ProtoDef.AirplaneParkingReq, new AirplaneParkingStatus());
        if (userid >= UserID.ENV_SUPPLY_RED1 && userid <= UserID.ENV_SUPPLY_BLUE2)
            return new KeyValuePair<int, object>(ProtoDef.SupplyStateReport, new SupplyStateReport());
        if (userid == UserID.ENV_REDLIFT1 || userid == UserID.ENV_REDLIFT2 || userid == UserID.ENV_BLUELIFT1 || userid == UserID.ENV_BLUELIFT2)
            return new KeyValuePair<int, object>(ProtoDef.Safety_LiftReport, new LiftReport());
        if (userid == UserID.ENV_REDFLYCAT || userid == UserID.ENV_BLUEFLYCAT)
            return new KeyValuePair<int, object>(ProtoDef.Safety_FlycatReport, new FlycatReport());
        if (userid == UserID.ROBOT_REDBASE || userid == UserID.ROBOT_BLUEBASE)
            return new KeyValuePair<int, object>(ProtoDef.BaseRobotDevReq, new baseShellStatus());
        if (userid >= UserID.ENV_GROUNDLIGHT_RED_BRIDGE && userid <= UserID.ENV_GROUNDLIGHTREBASE2)
        {
            LightEffectHeartBeat beat = new LightEffectHeartBeat();
            beat.id = (byte)userid;
            return new KeyValuePair<int, object>(ProtoDef.GroundLightEffectHeartBeat, beat);
        }
        if (userid == UserID.ENV_MAGAZINE1 || userid == UserID.ENV_MAGAZINE2)
            return new KeyValuePair<int, object>(ProtoDef.MagazineStatusReq, new tMagazineUpStatus());
        Console.WriteLine("no device {0}", userid);
        return new KeyValuePair<int, object>(0, null);
    }

    private static void Answer(RecvProtoEvent ev)
    {
        int id = ev.userid;
        if (ev.id == ProtoDef.SupplyReloadReq)
        {
            SupplyReloadReq cmd = (SupplyReloadReq)ev.proto;
            SupplyReloadAck ack = new SupplyReloadAck();
            ack.isAccept = 1;
            ack.isReloading = cmd.reloadEnable;
            ack.boxReloadNum = cmd.boxReloadNum;
            Reply(id, ProtoDef.SupplyReloadAck, ack);
            SupplyStateReport rep = Last<SupplyStateReport>(id);
            rep.IsReloading = cmd.reloadEnable;
            if (cmd.reloadEnable == 1)
            {
                rep.box_readyNum = cmd.boxReloadNum;
                rep.box_freedNum = 0;
            }
            Report(id, new KeyValuePair<int, object>(ProtoDef.SupplyStateReport, rep));
        }
        else if (ev.id == ProtoDef.SupplyFreedReq)
        {
            SupplyFreedReq cmd = (SupplyFreedReq)ev.proto;
            SupplyStateReport rep = Last<SupplyStateReport>(id);
            SupplyFreedAck ack = new SupplyFreedAck();
            ack.isAccept = 1;
            ack.boxFreedNum = cmd.boxFreedNum;
            ack.boxReadyNum = rep.box_readyNum;
            Reply(id, ProtoDef.SupplyFreedAck, ack);
            rep.box_freedNum = cmd.boxFreedNum;
            rep.isInFreed = 0;
            Report(id, new KeyValuePair<int, object>(ProtoDef.SupplyStateReport, rep));
        }
        else if (ev.id == ProtoDef.SupplyExportReq)
        {
            SupplyExportReq cmd = (SupplyExportReq)ev.proto;
            SupplyExportAck ack = new SupplyExportAck();
            ack.lastState = m_exportState.ContainsKey(id) ? m_exportState[id] : (byte)0;
            ack.nowState = cmd.exportEnable;
            m_exportState[id] = cmd.exportEnable;
            Reply(id, ProtoDef.SupplyExportAck, ack);
        }
        else if (ev.id == ProtoDef.SupplyClearScaleReq)
        {
            Reply(id, ProtoDef.SupplyClearScaleAck, new SupplyClearScaleAck());
        }
        else if (ev.id == ProtoDef.Energy2019SetArmRotate)
        {
            energy_set_arm_rotate cmd = (energy_set_arm_rotate)ev.proto;
            energy_state_upload_t rep = Last<energy_state_upload_t>(id);
            rep.state = cmd.ctrl_mode;
            rep.rotate_speed = cmd.rotate_speed;
            rep.rotate_deg = cmd.pos_deg;
            Report(id, new KeyValuePair<int, object>(ProtoDef.Energy2019StateReport, rep));
        }
        else if (ev.id == ProtoDef.Energy2019SetArmLight)
        {
            Report(id, new KeyValuePair<int, object>(ProtoDef.Energy2019StateReport, Last<energy_state_upload_t>(id)));
        }
        else if (ev.id == ProtoDef.AirPlaneParkingCtrlReq)
        {
            AirPlaneParkingControl cmd = (AirPlaneParkingControl)ev.proto;
            AirplaneParkingStatus rep = Last<AirplaneParkingStatus>(id);
            rep.status = cmd.state;
            Report(id, new KeyValuePair<int, object>(ProtoDef.AirplaneParkingReq, rep));
        }
        else if (ev.id == ProtoDef.ElevatorControl_All)
        {
            ElevatorControl_All cmd = (ElevatorControl_All)ev.proto;
            ElevatorReport rep = Last<ElevatorReport>(id);
            rep.state = cmd.control;
            Report(id, new KeyValuePair<int, object>(ProtoDef.ElevatorReport, rep));
        }
        else if (ev.id == ProtoDef.ElevatorControl_Single)
        {
            ElevatorControl_Single cmd = (ElevatorControl_Single)ev.proto;
            ElevatorReport rep = Last<ElevatorReport>(id);
            ProtoManager.SetBitValueFromUInt16(ref rep.state, cmd.control, cmd.index, 1);
            Report(id, new KeyValuePair<int, object>(ProtoDef.ElevatorReport, rep));
        }
        else if (ev.id == ProtoDef.Safety_LiftControl)
        {
            LiftControlReq cmd = (LiftControlReq)ev.proto;
            LiftReport rep = Last<LiftReport>(id);
            if (cmd.cmd == (byte)LiftCommand.Rise)
                rep.state = (byte)LiftState.Up;
            if (cmd.cmd == (byte)LiftCommand.Fall)
                rep.state = (byte)LiftState.Down;
            Report(id, new KeyValuePair<int, object>(ProtoDef.Safety_LiftReport, rep));
        }
        else if (ev.id == ProtoDef.Safety_FlycatControl)
        {
            FlycatControlReq cmd = (FlycatControlReq)ev.proto;
            FlycatReport rep = Last<FlycatReport>(id);
            if (cmd.cmd == (byte)FlycatCommand.Reset)
                rep.state = (byte)FlycatState.Resetted;
            if (cmd.cmd == (byte)FlycatCommand.Recycle)
                rep.state = (byte)FlycatState.Recycled;
            Report(id, new KeyValuePair<int, object>(ProtoDef.Safety_FlycatReport, rep));
        }
        else if (ev.id == ProtoDef.RobotLoginAck && ((RobotLoginAck)ev.proto).result == 0)
        {
            lock (m_reports)
            {
                m_bases[id] = true;
            }
            Report(id, EmptyReport(id));
        }
        else if (ev.id == ProtoDef.BaseRobotDevAck)
        {
            baseShellStatus rep = Last<baseShellStatus>(id);
            rep.base_status = ((baseShellControl)ev.proto).base_shell_control;
            Report(id, new KeyValuePair<int, object>(ProtoDef.BaseRobotDevReq, rep));
        }
        else if (ev.id == ProtoDef.GroundLightEffectBlockHouse || ev.id == ProtoDef.GroundLightEffectRecoverPoint || ev.id == ProtoDef.GroundLightEffectBaseDevice)
        {
            // A light answers its effects with the heartbeat the push then repeats.
            bool known;
            lock (m_reports)
            {
                known = m_reports.ContainsKey(id);
            }
            if (!known)
                Report(id, EmptyReport(id));
        }
        else if (ev.id == ProtoDef.MagazineAck)
        {
            // A magazine feeds what it is given: it answers with its feeders' state, both normal (0).
            Report(id, new KeyValuePair<int, object>(ProtoDef.MagazineStatusReq, Last<tMagazineUpStatus>(id)));
        }
    }
}
