/*
 * Routes outbound protocol messages from game services to robot, environment, log, map, simulator
 * and client sessions. The target user id in each SendProtoEvent decides the encoder, the
 * transport (TCP or UDP) and the recipient list. The single, lazily created instance reads
 * endpoint addresses from the XML config in its constructor and subscribes there to the send,
 * session-removal, retransmission-ack and event-registration events; Start then brings up
 * networking and the login handlers. Each send path ends in a per-user helper that looks the user
 * up in the shared GateSession and writes to its TCP channel or UDP endpoint, and reliable UDP
 * frames are also handed to Retransmis with their sequence number. The evmap array lets receive
 * handlers turn an event id into the service that should get it.
 */
using System.Net;
using System.Threading.Tasks;
using DotNetty.Buffers;
using DotNetty.Transport.Channels;
using DotNetty.Transport.Channels.Sockets;
using System.Collections.Concurrent;

public class GateManager : GateServiceObject
{
    public RobotLoginHandler robotLoginHandler;
    public ClientLoginHandler clientLoginHandler;
    public SimulatorLoginHandler simulatorLoginHandler;

    private Retransmis m_retransmission;
    /// <summary>
    /// Created on first access; the constructor loads the endpoint XML, so that first access fails
    /// with the XmlDocument exception if the file is missing or malformed.
    /// </summary>
    private static GateManager m_instance;
    public static GateManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GateManager();

            }
            return m_instance;
        }
    }

    /// <summary>
    /// Filled by OnRegister_AddEvent_SvcID and read by GetEventServiceID; the array length bounds
    /// the ids, so an id at or above EventDef.MAX_EVENTID throws IndexOutOfRangeException in both.
    /// </summary>
    public int[] m_evmapArr = new int[EventDef.MAX_EVENTID];

    public const int MAX_CHANNEL_NUM = 1000;

    private const string ipAddressConfig = "IpAddressConfig.xml";

    //--------发送端口
    public const int UDP_PORT_ROBOT = 62101;
    public const int UDP_PORT_CLIENT = 62102;

    public const int TCP_PORT_ROBOT = 15861;        //与机器人通讯的io口    
    public const int TCP_PORT_CLIENT = 15862;       //与客户端通讯的io口    
    public const int TCP_PORT_SIMULATOR = 15863;    //与模拟器通讯的io口    

    //----------发送端地址

    public IPEndPoint EP_SUPPLY_RED1 = new IPEndPoint(IPAddress.Parse("192.168.0.41"), 6000);
    public IPEndPoint EP_SUPPLY_RED2 = new IPEndPoint(IPAddress.Parse("192.168.0.42"), 6000);
    public IPEndPoint EP_SUPPLY_BLUE1 = new IPEndPoint(IPAddress.Parse("192.168.0.43"), 6000);
    public IPEndPoint EP_SUPPLY_BLUE2 = new IPEndPoint(IPAddress.Parse("192.168.0.44"), 6000);
    public IPEndPoint EP_ATTACKRUNE1 = new IPEndPoint(IPAddress.Parse("192.168.0.31"), 6000);
    public IPEndPoint EP_ATTACKRUNE2 = new IPEndPoint(IPAddress.Parse("192.168.0.31"), 6000);
    public IPEndPoint EP_AIRPORT1 = new IPEndPoint(IPAddress.Parse("192.168.0.55"), 6000);
    public IPEndPoint EP_AIRPORT2 = new IPEndPoint(IPAddress.Parse("192.168.0.56"), 6000);
    public IPEndPoint EP_ELEVATOR = new IPEndPoint(IPAddress.Parse("192.168.0.49"), 6000);
    public IPEndPoint EP_LIFT_RED1 = new IPEndPoint(IPAddress.Parse("192.168.0.60"), 6000);
    public IPEndPoint EP_LIFT_RED2 = new IPEndPoint(IPAddress.Parse("192.168.0.61"), 6000);
    public IPEndPoint EP_LIFT_BLUE1 = new IPEndPoint(IPAddress.Parse("192.168.0.62"), 6000);
    public IPEndPoint EP_LIFT_BLUE2 = new IPEndPoint(IPAddress.Parse("192.168.0.63"), 6000);
    public IPEndPoint EP_FLYCAT_RED = new IPEndPoint(IPAddress.Parse("192.168.1.10"), 6000);
    public IPEndPoint EP_FLYCAT_BLUE = new IPEndPoint(IPAddress.Parse("192.168.1.11"), 6000);
    public IPEndPoint EP_GROUNDLIGHT = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 6000);
    public IPEndPoint EP_MAGAZINE1 = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 6000);
    public IPEndPoint EP_MAGAZINE2 = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 6000);
    public IPEndPoint EP_TIMECOUNT1 = new IPEndPoint(IPAddress.Parse("192.168.1.245"), 60000);
    public IPEndPoint EP_TIMECOUNT2 = new IPEndPoint(IPAddress.Parse("192.168.1.246"), 60000);
    /// <summary>
    /// EP_SERVER_LOG and EP_SERVER_MAP are rebuilt from IPConfig in the constructor with these
    /// ports; a same-named element in the endpoint XML then overrides them again, because that loop
    /// runs afterwards.
    /// </summary>
    public IPEndPoint EP_SERVER_LOG = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 62103);
    public IPEndPoint EP_SERVER_MAP = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 62104);
    /// <summary>
    /// Target of SendClientUdpMulticast, used without any session lookup.
    /// </summary>
    public IPEndPoint EP_CLIENT_MULTICAST = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 17642);
    /// <summary>
    /// Target of SendRobotUdpBroadcast.
    /// </summary>
    public IPEndPoint EP_ROBOT_BROADCAST = new IPEndPoint(IPAddress.Parse("192.168.1.255"), 60000);

    //-----------发送会话

    public GateSession m_session = new GateSession();
    /// <summary>
    /// Shared UDP channels for robots and clients; SendRobotUdp and SendClientUdp return early
    /// while these are null, and OnDestroy closes whichever is set.
    /// </summary>
    public IChannel m_udpRobot = null;
    public IChannel m_udpClient = null;

    private GateManager()
    {
        // IPConfig must be loaded first because the next two lines read its log and map addresses.
        IPConfig.LoadConfig("./Config/IpAddressConfig.xml");

        EP_SERVER_LOG = new IPEndPoint(IPAddress.Parse(IPConfig.LogIPAddress), 62103);
        EP_SERVER_MAP = new IPEndPoint(IPAddress.Parse(IPConfig.MapIPAddress), 62104);
        // A device endpoint named by an element of the same file (<EP_SUPPLY_RED1 ip="..."/>) takes
        // that address and keeps its port.
        System.Xml.XmlDocument ipDoc = new System.Xml.XmlDocument();
        // Same file LoadConfig read, loaded again as raw XML for the per-field overrides.
        ipDoc.Load("./Config/" + ipAddressConfig);
        // GetFields() returns only public fields, so only public IPEndPoint fields can be
        // overridden; field initializers have already run, so the kept port is the initializer's
        // (or, for log and map, the one just assigned). Example: an element named EP_ELEVATOR
        // replaces that address and keeps port 6000.
        foreach (System.Reflection.FieldInfo field in typeof(GateManager).GetFields())
        {
            if (field.FieldType == typeof(IPEndPoint) && ipDoc.DocumentElement[field.Name] != null)
                field.SetValue(this, new IPEndPoint(IPAddress.Parse(ipDoc.DocumentElement[field.Name].GetAttribute("ip")), ((IPEndPoint)field.GetValue(this)).Port));
        }
        // OnSendProto is the single entry point for outbound traffic; the other three handlers
        // maintain the event map, sessions and retransmission acks.
        AddEvent(EventDef.Register_AddEvent_SvcID, OnRegister_AddEvent_SvcID);
        AddEvent(EventDef.SendProto, OnSendProto);
        AddEvent(EventDef.RemoveSession, OnRemoveSession);
        AddEvent(EventDef.SendRetransmissionAck, OnSendRetransmissionAck);
    }

    public override void Start()
    {
        NetworkingInitHandler handler = new NetworkingInitHandler();
        // Networking is initialised before the three login handlers are created.
        handler.InitNetworking();
        robotLoginHandler = new RobotLoginHandler();
        clientLoginHandler = new ClientLoginHandler();
        simulatorLoginHandler = new SimulatorLoginHandler();

        m_retransmission = Retransmis.Instance;
    }

    public override void Update()
    {

    }

    public override void OnDestroy()
    {
        // Wait blocks until each UDP channel has finished closing, so OnDestroy returns only after
        // both are closed.
        if (m_udpRobot != null)
        {
            Task t = m_udpRobot.CloseAsync();
            t.Wait();
        }

        if (m_udpClient != null)
        {
            Task m = m_udpClient.CloseAsync();
            m.Wait();
        }
    }

    //接口函数：事件类型转化服务ID，0未找到
    public int GetEventServiceID(int eventid)
    {
        // An eventid outside 0..MAX_EVENTID-1 throws IndexOutOfRangeException.
        return m_evmapArr[eventid];
    }

    //向gate添加事件->服务的映射（这里只注册某服务添加的事件映射）
    private void OnRegister_AddEvent_SvcID(Register_AddEvent_SvcID_Event ev)
    {
        // Zero ids are rejected because zero is the "not found" value in the map.
        if (ev == null || ev.protoid == 0 || ev.svcid == 0) return;

        //注意：如果不同服务之间订阅的事件有冲突，那么会覆盖
        m_evmapArr[ev.protoid] = ev.svcid;
    }



    #region 处理发送协议
    private void OnSendProto(SendProtoEvent ev)
    {
        if (ev == null) return;

        // Branches are tested in order and the first match wins. Userid 20 matches the robot range
        // and never reaches the environment branch. Groups 191-193 go to robots, 194 to
        // environment, 121 and 122 to simulators, and anything unmatched, including 195-199, falls
        // through to client delivery.
        if ((ev.userid >= 0 && ev.userid <= 20) || ev.userid == 191 || ev.userid == 192 || ev.userid == 193)
        {
            SendRobotProto(ev);
        }
        else if ((ev.userid >= 20 && ev.userid < 39) || ev.userid == 194 || (ev.userid >= 81 && ev.userid < 92)
            || ev.userid == UserID.ENV_MAGAZINE1 || ev.userid == UserID.ENV_MAGAZINE2)
        {
            SendEnvProto(ev);
        }
        else if (ev.userid == 66)
        {
            //log server
            SendLogProto(ev);
        }
        else if (ev.userid == 67)
        {
            //map server
            SendMapProto(ev);
        }
        else if ((ev.userid >= 101 && ev.userid <= 120) || ev.userid == 122 || ev.userid == 121)
        {
            SendSimulatorProto(ev);
        }
        else
        {
            SendClientProto(ev);
        }
    }

    private void OnSendRetransmissionAck(SendRetransmissionAckEvent ev)
    {
        if (ev == null) return;
        // Encodes a V1 ACK for the received event and returns it over robot UDP to the userid that
        // sent it.
        IByteBuffer data = ProtoV1Encoder.ACKEncode(ev.recvEv);
        SendRobotUdp(ev.recvEv.userid, data);
    }

    public void SendClientProto(SendProtoEvent ev)
    {
        // Encoded once; each recipient gets data.Copy() because the write path takes ownership of
        // the buffer it is handed. Ids 190 and above are group selectors expanded below.
        IByteBuffer data = ProtoClientEncoder.Encode(ev);
        if (ev.userid < 190)
        {
            SendClientTcp(ev.userid, data.Copy());
        }
        //全体客户端
        else if (ev.userid == 195)
        {
            // 195 reaches 28 ids: 60, 61, 62, 71-76, 41-46, 51-56, 63-64 and 131-135.
            SendClientTcp(60, data.Copy());
            for (int i = 71; i <= 76; i++)
            {
                SendClientTcp(i, data.Copy());
            }
            for (int i = 41; i <= 46; i++)
            {
                SendClientTcp(i, data.Copy());
            }
            for (int i = 51; i <= 56; i++)
            {
                SendClientTcp(i, data.Copy());
            }
            for (int i = 63; i <= 64; i++)
            {
                SendClientTcp(i, data.Copy());
            }
            for (int i = 131; i <= 135; i++)
            {
                SendClientTcp(i, data.Copy());
            }
            SendClientTcp(61, data.Copy());
            SendClientTcp(62, data.Copy());
        }
        //站内客户端
        else if (ev.userid == 196)
        {
            // 196 is the union of the 197 and 198 groups.
            for (int i = 41; i <= 46; i++)
            {
                SendClientTcp(i, data.Copy());
            }
            for (int i = 51; i <= 56; i++)
            {
                SendClientTcp(i, data.Copy());
            }
        }
        else if (ev.userid == 197)
        {
            for (int i = 41; i <= 46; i++)
            {
                SendClientTcp(i, data.Copy());
            }
        }
        else if (ev.userid == 198)
        {
            for (int i = 51; i <= 56; i++)
            {
                SendClientTcp(i, data.Copy());
            }
        }
        else if (ev.userid == 199)
        {
            SendClientTcp(60, data.Copy());
            for (int i = 71; i <= 76; i++)
            {
                SendClientTcp(i, data.Copy());
            }
        }
    }

    private void SendEnvProto(SendProtoEvent ev)
    {
        // seq stays 0 unless the V1 encoder assigns one through ref; a group send reuses that one
        // sequence number for every recipient.
        ushort seq = 0;
        IByteBuffer data = null;
        // Reliable V1 framing is used only when the sender asked for it and the game style is
        // RMUT. Otherwise V3 framing is used and bUDPReliable is cleared, so
        // TrySaveReliableUDPProto stores nothing.
        if (ev.bUDPReliable && DataManager.Instance.GameStyle == EGameStyle.RMUT)
        {
            data = ProtoV1Encoder.Encode(ev, ref seq);
        }
        else
        {
            data = ProtoV3Encoder.Encode(ev);
            ev.bUDPReliable = false;
        }

        if (ev.userid < 190)
        {
            SendRobotUdp(ev.userid, data.Copy());
            // The saved copy is separate from the sent one because each buffer is consumed by its
            // own use.
            TrySaveReliableUDPProto(ev.bUDPReliable, ev.userid, ev.protoid, seq, data.Copy());
        }
        else if (ev.userid == 194)
        {
            // 194 fans out to 21-38 and then 82-91, 28 targets in all; each is sent and, if
            // reliable, saved under its own id.
            for (int i = 21; i < 39; i++)
            {
                SendRobotUdp(i, data.Copy());
                TrySaveReliableUDPProto(ev.bUDPReliable, i, ev.protoid, seq, data.Copy());
            }
            //增补综合能量机关
            for (int i = 82; i < 92; i++)
            {
                SendRobotUdp(i, data.Copy());
                TrySaveReliableUDPProto(ev.bUDPReliable, i, ev.protoid, seq, data.Copy());
            }
        }
    }

    public void SendRobotProto(SendProtoEvent ev)
    {
        ushort seq = 0;
        IByteBuffer data = null;
        // Same encoder choice and ref sequence handling as SendEnvProto.
        if (ev.bUDPReliable && DataManager.Instance.GameStyle == EGameStyle.RMUT)
        {
            data = ProtoV1Encoder.Encode(ev, ref seq);
        }
        else
        {
            data = ProtoV3Encoder.Encode(ev);
            ev.bUDPReliable = false;
        }

        if (ev.userid < 190)
        {
            SendRobotUdp(ev.userid, data.Copy());
            TrySaveReliableUDPProto(ev.bUDPReliable, ev.userid, ev.protoid, seq, data.Copy());
        }
        else if (ev.userid == 191)
        {
            // 191 covers 1-8 and 11-18 (16 ids); 192 and 193 are each one half of that set.
            for (int i = 1; i <= 8; i++)
            {
                SendRobotUdp(i, data.Copy());
                TrySaveReliableUDPProto(ev.bUDPReliable, i, ev.protoid, seq, data.Copy());
            }
            for (int i = 11; i <= 18; i++)
            {
                SendRobotUdp(i, data.Copy());
                TrySaveReliableUDPProto(ev.bUDPReliable, i, ev.protoid, seq, data.Copy());
            }
        }
        else if (ev.userid == 192)
        {
            for (int i = 1; i <= 8; i++)
            {
                SendRobotUdp(i, data.Copy());
                TrySaveReliableUDPProto(ev.bUDPReliable, i, ev.protoid, seq, data.Copy());
            }
        }
        else if (ev.userid == 193)
        {
            for (int i = 11; i <= 18; i++)
            {
                SendRobotUdp(i, data.Copy());
                TrySaveReliableUDPProto(ev.bUDPReliable, i, ev.protoid, seq, data.Copy());
            }
        }
    }

    private void TrySaveReliableUDPProto(bool bUDPReliable, int targetUid, int cmdid, ushort seq, IByteBuffer data)
    {
        if (!bUDPReliable)
            return;
        // Hands the already-sent frame to Retransmis keyed by target id, sequence number and
        // command id.
        Retransmis.Instance.Save(targetUid, seq, cmdid, data);
    }
    #endregion

    #region 处理Log和Map的协议发送
    public void SendLogProto(SendProtoEvent ev)
    {
        IByteBuffer data = null;
        data = ProtoClientEncoder.Encode(ev);
        // Log and map traffic uses the client encoder but travels over client UDP to the sessions
        // registered as 66 and 67; without such a session the packet is dropped.
        SendClientUdp(66, data.Copy());
    }

    public void SendMapProto(SendProtoEvent ev)
    {
        IByteBuffer data = null;
        data = ProtoClientEncoder.Encode(ev);
        SendClientUdp(67, data.Copy());
    }
    #endregion

    #region 处理模拟器协议发送
    public void SendSimulatorProto(SendProtoEvent ev)
    {
        IByteBuffer data = ProtoSimulatorEncoder.Encode(ev);
        // A single simulator id gets the encoded buffer itself. 122 sends a copy to each of
        // 101-120, and 121 sends to all of them except ev.simulator_selfid; for example, selfid
        // 105 yields 19 sends.
        if (ev.userid >= 101 && ev.userid <= 120)
        {
            SendSimulatorTcp(ev.userid, data);
        }
        else if (ev.userid == 122)
        {
            for (int i = 101; i <= 120; i++)
            {
                SendSimulatorTcp(i, data.Copy());
            }
        }
        else if (ev.userid == 121)
        {
            for (int i = 101; i <= 120; i++)
            {
                if (i != ev.simulator_selfid)
                {
                    SendSimulatorTcp(i, data.Copy());
                }
            }
        }
    }
    #endregion

    #region 发送数据协议 分tcp和udp 分客户端、机器人、模拟器;以及两种协议头

    public void SendClientTcp(int _userid, IByteBuffer sendBuffer)
    {
        // Ids 190 and above are group selectors, never session keys, so direct sends with them are
        // dropped; so is a write to a locked session or one without a TCP channel.
        if (_userid >= 190) return;
        SessionItem item = m_session.GetSession(_userid);
        if (item == null || item.locked || item.tcpChannel == null) return;
        item.tcpChannel.WriteAndFlushAsync(sendBuffer);
    }

    public void SendClientUdp(int _userid, IByteBuffer sendBuffer)
    {
        if (_userid >= 190) return;
        if (m_udpClient == null) return;
        SessionItem item = m_session.GetSession(_userid);
        if (item == null || item.locked || item.udpEndPoint == null) return;
        // Client UDP goes out through the shared m_udpClient channel, addressed to the endpoint
        // recorded in the session.
        DatagramPacket packet = new DatagramPacket(sendBuffer, item.udpEndPoint);
        m_udpClient.WriteAndFlushAsync(packet);
    }

    public void SendClientTcp_Force(int _userid, IByteBuffer sendBuffer)
    {
        // The _Force variants skip the locked check, so they reach sessions that ordinary sends
        // ignore.
        if (_userid >= 190) return;
        SessionItem item = m_session.GetSession(_userid);
        if (item == null || item.tcpChannel == null) return;
        item.tcpChannel.WriteAndFlushAsync(sendBuffer);
    }

    public void SendClientUdp_Force(int _userid, IByteBuffer sendBuffer)
    {
        if (_userid >= 190) return;
        SessionItem item = m_session.GetSession(_userid);
        if (item == null || item.udpEndPoint == null) return;
        DatagramPacket packet = new DatagramPacket(sendBuffer, item.udpEndPoint);
        m_udpClient.WriteAndFlushAsync(packet);
    }

    public void SendClientUdpMulticast(IByteBuffer sendBuffer)
    {
        DatagramPacket packet = new DatagramPacket(sendBuffer, EP_CLIENT_MULTICAST);
        m_udpClient.WriteAndFlushAsync(packet);
    }

    public void SendSimulatorTcp(int _userid, IByteBuffer sendBuffer)
    {
        if (_userid >= 190) return;
        SessionItem item = m_session.GetSession(_userid);
        if (item == null || item.locked || item.tcpChannel == null) return;
        item.tcpChannel.WriteAndFlushAsync(sendBuffer);
    }

    public void SendSimulatorTcp_Force(int _userid, IByteBuffer sendBuffer)
    {
        if (_userid >= 190) return;
        SessionItem item = m_session.GetSession(_userid);
        if (item == null || item.tcpChannel == null) return;
        item.tcpChannel.WriteAndFlushAsync(sendBuffer);
    }

    public void SendRobotTcp(int _userid, IByteBuffer sendBuffer)
    {
        if (_userid >= 190) return;
        SessionItem item = m_session.GetSession(_userid);
        if (item == null || item.locked || item.tcpChannel == null) return;
        item.tcpChannel.WriteAndFlushAsync(sendBuffer);
    }

    public void SendRobotUdp(int _userid, IByteBuffer sendBuffer)
    {
        if (_userid >= 190) return;
        if (m_udpRobot == null) return;
        SessionItem item = m_session.GetSession(_userid);
        if (item == null || item.locked || item.udpEndPoint == null) return;
        DatagramPacket packet = new DatagramPacket(sendBuffer, item.udpEndPoint);
        m_udpRobot.WriteAndFlushAsync(packet);
    }

    public void SendRobotTcp_Force(int _userid, IByteBuffer sendBuffer)
    {
        if (_userid >= 190) return;
        SessionItem item = m_session.GetSession(_userid);
        if (item == null || item.tcpChannel == null) return;
        item.tcpChannel.WriteAndFlushAsync(sendBuffer);
    }

    public void SendRobotUdp_Force(int _userid, IByteBuffer sendBuffer)
    {
        if (_userid >= 190) return;
        SessionItem item = m_session.GetSession(_userid);
        if (item == null || item.udpEndPoint == null) return;
        DatagramPacket packet = new DatagramPacket(sendBuffer, item.udpEndPoint);
        m_udpRobot.WriteAndFlushAsync(packet);
    }

    public void SendRobotUdpBroadcast(IByteBuffer sendBuffer)
    {
        DatagramPacket packet = new DatagramPacket(sendBuffer, EP_ROBOT_BROADCAST);
        m_udpRobot.WriteAndFlushAsync(packet);
    }
    #endregion

    private void OnRemoveSession(RemoveSessionEvent ev)
    {
        // After removal, every send helper for this userid finds no session and returns without
        // writing.
        m_session.RemoveSession(ev.userid);
    }
}
