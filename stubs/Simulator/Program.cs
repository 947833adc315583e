// A stand-in for a simulator client. It connects to the server on TCP 15863 (frames of u16 length, u16 protocol
// id and a protobuf body, made and read by the server's ProtoSimulatorEncoder/Decoder), logs in with
// SimulatorLoginReq, then instantiates one networked robot, syncs its position, asks for the object pool and
// destroys the object, printing every message the server sends.
//
//   Simulator.exe [user id, 101-120] [x y z]
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using DotNetty.Buffers;
using Google.Protobuf;
using SimulatorClientProto;

public static class SimulatorProgram
{
    private static NetworkStream m_stream;
    private static int m_userId;
    private static BlockingCollection<RecvProtoEvent> m_received = new BlockingCollection<RecvProtoEvent>();
    private static JsonFormatter m_formatter = new JsonFormatter(new JsonFormatter.Settings(true));

    public static void Main(string[] args)
    {
        m_userId = args.Length > 0 ? int.Parse(args[0]) : 101;
        float x = args.Length > 3 ? float.Parse(args[1]) : 1;
        float y = args.Length > 3 ? float.Parse(args[2]) : 2;
        float z = args.Length > 3 ? float.Parse(args[3]) : 0;

        TcpClient client = new TcpClient("127.0.0.1", GateManager.TCP_PORT_SIMULATOR);
        m_stream = client.GetStream();
        new Thread(ReceiveLoop) { IsBackground = true }.Start();

        SimulatorLoginReq login = new SimulatorLoginReq();
        login.UserId = m_userId;
        Send(ProtoDef.SimulatorLoginReq, login);
        SimulatorLoginAck loginAck = Wait(ProtoDef.SimulatorLoginAck) as SimulatorLoginAck;
        if (loginAck == null || loginAck.Result != 0)
        {
            Console.WriteLine("login refused");
            return;
        }

        InstantiationReq inst = new InstantiationReq();
        inst.ObjectType = 1;
        inst.UserId = m_userId;
        inst.Position = new ProtoVector3 { X = x, Y = y, Z = z };
        inst.Rotation = new ProtoQuaternion { W = 1 };
        Send(ProtoDef.InstantiationReq, inst);
        InstantiationAck instAck = Wait(ProtoDef.InstantiationAck) as InstantiationAck;
        if (instAck == null)
            return;

        // The object's new state, in the server's own data bundle form.
        RobotNetData data = new RobotNetData();
        data.x = x + 1;
        data.y = y + 1;
        data.z = z;
        data.rw = 1;
        SyncProto sync = new SyncProto();
        sync.NetWorkId = instAck.NetWorkId;
        sync.UserId = m_userId;
        sync.RouteType = SyncProto.Types.RouteType.ClientToClient;
        sync.JsonContent = data.GetDataBunlde();
        Send(ProtoDef.SyncProto, sync);

        NotifyNetObjectsPoolReq pool = new NotifyNetObjectsPoolReq();
        pool.UserId = m_userId;
        Send(ProtoDef.NotifyNetObjectsPoolReq, pool);
        Wait(ProtoDef.NotifyNetObjectsPoolAck);

        DestroyReq destroy = new DestroyReq();
        destroy.NetWorkId = instAck.NetWorkId;
        Send(ProtoDef.DestroyReq, destroy);
        Wait(ProtoDef.DestroyAck);
        client.Close();
    }

    private static void Send(int protoid, IMessage msg)
    {
        SendProtoEvent sev = new SendProtoEvent(protoid, m_userId);
        sev.proto = msg;
        IByteBuffer buf = ProtoSimulatorEncoder.Encode(sev);
        byte[] bytes = new byte[buf.ReadableBytes];
        buf.ReadBytes(bytes);
        m_stream.Write(bytes, 0, bytes.Length);
        Console.WriteLine("-> {0} {1} {2}", protoid, msg.Descriptor.Name, m_formatter.Format(msg));
    }

    /// <summary>
    /// Waits up to 5 seconds for a message with the given id and gives its body.
    /// </summary>
    private static object Wait(int protoid)
    {
        DateTime end = DateTime.Now.AddSeconds(5);
        RecvProtoEvent ev;
        while (m_received.TryTake(out ev, end > DateTime.Now ? end - DateTime.Now : TimeSpan.Zero))
        {
            if (ev.id == protoid)
                return ev.proto;
        }
        Console.WriteLine("no {0} within 5 s", protoid);
        return null;
    }

    private static void ReceiveLoop()
    {
        IByteBuffer buffer = Unpooled.Buffer(1024 * 10);
        byte[] chunk = new byte[4096];
        while (true)
        {
            int n;
            try
            {
                n = m_stream.Read(chunk, 0, chunk.Length);
            }
            catch (IOException)
            {
                return;
            }
            if (n <= 0)
                return;
            buffer.WriteBytes(chunk, 0, n);
            RecvProtoEvent ev;
            while ((ev = ProtoSimulatorDecoder.Decode(buffer)) != null)
            {
                IMessage msg = ev.proto as IMessage;
                Console.WriteLine("<- {0} {1} {2}", ev.id, msg != null ? msg.Descriptor.Name : "?", msg != null ? m_formatter.Format(msg) : "");
                m_received.Add(ev);
            }
            buffer.DiscardReadBytes();
        }
    }
}
