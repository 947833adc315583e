/*
 * Registers sessions for the fixed endpoints of field devices and the log and map servers, then
 * opens four sockets: client TCP on 15862, robot UDP on 62101, client UDP on 62102 and simulator
 * TCP on 15863. Each socket gets its own event loop group and an initializer that appends the
 * matching handler to the pipeline. The two UDP initializers also store their channel on
 * GateManager. InitNetworking registers every session before any socket is opened.
 */
using System;
using DotNetty.Transport.Channels;
using DotNetty.Transport.Channels.Sockets;
using DotNetty.Transport.Bootstrapping;

public class NetworkingInitHandler
{
	public GateManager gate = null;

	public NetworkingInitHandler()
	{
		gate = GateManager.Instance;
	}

	public void InitNetworking()
	{
		InitEnvSession();
		InitLogSession();
		InitMapSession();
		InitClientTcp();
		InitRobotUdp();
		InitClientUdp();
		InitSimulatorTcp();

		Shell.LogSuc_Game(LogType.Log_GameProc, 0, "Networking Start");
	}

	//预设发送IP列表
	void InitEnvSession()
	{
		gate.m_session.AddLockedSession((int)RMNetwork.UserID.ID_SUPPLY_RED1, gate.EP_SUPPLY_RED1, null);
		gate.m_session.UnlockSession((int)RMNetwork.UserID.ID_SUPPLY_RED1);

		gate.m_session.AddLockedSession((int)RMNetwork.UserID.ID_SUPPLY_RED2, gate.EP_SUPPLY_RED2, null);
		gate.m_session.UnlockSession((int)RMNetwork.UserID.ID_SUPPLY_RED2);

		gate.m_session.AddLockedSession((int)RMNetwork.UserID.ID_SUPPLY_BLUE1, gate.EP_SUPPLY_BLUE1, null);
		gate.m_session.UnlockSession((int)RMNetwork.UserID.ID_SUPPLY_BLUE1);

		gate.m_session.AddLockedSession((int)RMNetwork.UserID.ID_SUPPLY_BLUE2, gate.EP_SUPPLY_BLUE2, null);
		gate.m_session.UnlockSession((int)RMNetwork.UserID.ID_SUPPLY_BLUE2);

		gate.m_session.AddLockedSession((int)RMNetwork.UserID.ID_RUNE1, gate.EP_ATTACKRUNE1, null);
		gate.m_session.UnlockSession((int)RMNetwork.UserID.ID_RUNE1);

		gate.m_session.AddLockedSession((int)RMNetwork.UserID.ID_RUNE2, gate.EP_ATTACKRUNE2, null);
		gate.m_session.UnlockSession((int)RMNetwork.UserID.ID_RUNE2);

		gate.m_session.AddLockedSession((int)RMNetwork.UserID.ID_AIRPORT1, gate.EP_AIRPORT1, null);
		gate.m_session.UnlockSession((int)RMNetwork.UserID.ID_AIRPORT1);

		gate.m_session.AddLockedSession((int)RMNetwork.UserID.ID_AIRPORT2, gate.EP_AIRPORT2, null);
		gate.m_session.UnlockSession((int)RMNetwork.UserID.ID_AIRPORT2);

		gate.m_session.AddLockedSession((int)RMNetwork.UserID.ID_ISLAND, gate.EP_ELEVATOR, null);
		gate.m_session.UnlockSession((int)RMNetwork.UserID.ID_ISLAND);

		gate.m_session.AddLockedSession((int)RMNetwork.UserID.ID_LED_LIFT_RED_0, gate.EP_LIFT_RED1, null);
		gate.m_session.UnlockSession((int)RMNetwork.UserID.ID_LED_LIFT_RED_0);

		gate.m_session.AddLockedSession((int)RMNetwork.UserID.ID_LED_LIFT_RED_1, gate.EP_LIFT_RED2, null);
		gate.m_session.UnlockSession((int)RMNetwork.UserID.ID_LED_LIFT_RED_1);

		gate.m_session.AddLockedSession((int)RMNetwork.UserID.ID_LED_LIFT_BLUE_0, gate.EP_LIFT_BLUE1, null);
		gate.m_session.UnlockSession((int)RMNetwork.UserID.ID_LED_LIFT_BLUE_0);

		gate.m_session.AddLockedSession((int)RMNetwork.UserID.ID_LED_LIFT_BLUE_1, gate.EP_LIFT_BLUE2, null);
		gate.m_session.UnlockSession((int)RMNetwork.UserID.ID_LED_LIFT_BLUE_1);

		gate.m_session.AddLockedSession((int)RMNetwork.UserID.ID_LED_FLYDART_RED, gate.EP_FLYCAT_RED, null);
		gate.m_session.UnlockSession((int)RMNetwork.UserID.ID_LED_FLYDART_RED);

		gate.m_session.AddLockedSession((int)RMNetwork.UserID.ID_LED_FLYDART_BLUE, gate.EP_FLYCAT_BLUE, null);
		gate.m_session.UnlockSession((int)RMNetwork.UserID.ID_LED_FLYDART_BLUE);

		// The ground lights (82–91) are told their effects at one endpoint.
		for (int i = UserID.ENV_GROUNDLIGHT_RED_BRIDGE; i <= UserID.ENV_GROUNDLIGHTREBASE2; i++)
		{
			gate.m_session.AddLockedSession(i, gate.EP_GROUNDLIGHT, null);
			gate.m_session.UnlockSession(i);
		}

		// These ids come from UserID as plain ints, while the RMNetwork.UserID values above need a
		// cast.
		gate.m_session.AddLockedSession(UserID.ENV_MAGAZINE1, gate.EP_MAGAZINE1, null);
		gate.m_session.UnlockSession(UserID.ENV_MAGAZINE1);

		gate.m_session.AddLockedSession(UserID.ENV_MAGAZINE2, gate.EP_MAGAZINE2, null);
		gate.m_session.UnlockSession(UserID.ENV_MAGAZINE2);
	}

	void InitLogSession()
	{
		gate.m_session.AddLockedSession((int)RMNetwork.UserID.ID_LOG, gate.EP_SERVER_LOG, null);
		gate.m_session.UnlockSession((int)RMNetwork.UserID.ID_LOG);
	}

	void InitMapSession()
	{
		gate.m_session.AddLockedSession((int)RMNetwork.UserID.ID_MAP, gate.EP_SERVER_MAP, null);
		gate.m_session.UnlockSession((int)RMNetwork.UserID.ID_MAP);
	}

	void InitClientTcp()
	{
		try
		{
			var bossGroup = new MultithreadEventLoopGroup(); // boss线程组, 负责监听 accept 事件
			var bootstrap = new ServerBootstrap();
			// Only one group is passed, so the same group both accepts connections and serves the
			// accepted child channels.
			bootstrap.Group(bossGroup);
			bootstrap.Channel<TcpServerSocketChannel>();
			bootstrap.Option(ChannelOption.TcpNodelay, true);

			var initializer = new ActionChannelInitializer<ISocketChannel>(OnClientTcpAccepted);
			bootstrap.ChildHandler(initializer);

			// Waiting blocks InitNetworking until port 15862 is bound, so a bind failure is thrown
			// here and printed by the catch.
			var bind = bootstrap.BindAsync(15862);
			bind.Wait();

		}
		catch (Exception ex)
		{
			Utility.PrintException(ex);
		}
	}

	// 服务器-战车UDP连接, 用于接收战车状态数据, 处理其他逻辑并且下发给裁判系统
	void InitRobotUdp()
	{
		try
		{
			var bossGroup = new MultithreadEventLoopGroup();
			var bootstrap = new Bootstrap();
			bootstrap.Group(bossGroup);
			bootstrap.Channel<SocketDatagramChannel>();
			// SoBroadcast allows this socket to send to broadcast addresses.
			bootstrap.Option(ChannelOption.SoBroadcast, true);

			var initializer = new ActionChannelInitializer<IChannel>(OnRobotUdpInitComplete);
			bootstrap.Handler(initializer);

			// The bind is not waited on, so InitNetworking moves on before port 62101 is bound,
			// and a later bind failure is not seen by this catch.
			var bind = bootstrap.BindAsync(62101);

		}
		catch (Exception ex)
		{
			Utility.PrintException(ex);
		}
	}

	//服务器-客户端(上位机)UDP连接
	void InitClientUdp()
	{
		try
		{
			var group = new MultithreadEventLoopGroup();
			var bootstrap = new Bootstrap();
			bootstrap.Group(group);
			bootstrap.Channel<SocketDatagramChannel>();
			bootstrap.Option(ChannelOption.SoBroadcast, true);

			var initializer = new ActionChannelInitializer<IChannel>(OnClientUdpInitComplete);
			bootstrap.Handler(initializer);

			// As with the robot socket, the bind on 62102 is not waited on.
			var bind = bootstrap.BindAsync(62102);
		}
		catch (Exception ex)
		{
			Utility.PrintException(ex);
		}
	}

	/// <summary>
	/// Mirrors InitClientTcp on port 15863 but gives each accepted connection a
	/// SimulatorTcpHandler.
	/// </summary>
	void InitSimulatorTcp()
	{
		try
		{
			var bossGroup = new MultithreadEventLoopGroup(); // boss线程组, 负责监听 accept 事件
			var bootstrap = new ServerBootstrap();
			bootstrap.Group(bossGroup);
			bootstrap.Channel<TcpServerSocketChannel>();
			bootstrap.Option(ChannelOption.TcpNodelay, true);

			var initializer = new ActionChannelInitializer<ISocketChannel>(OnSimulatorTcpAccepted);
			bootstrap.ChildHandler(initializer);

			var bind = bootstrap.BindAsync(15863);
			bind.Wait();

		}
		catch (Exception ex)
		{
			Utility.PrintException(ex);
		}
	}

	/// <summary>
	/// Runs once per accepted TCP connection, giving each connection its own ClientTcpHandler.
	/// </summary>
	void OnClientTcpAccepted(ISocketChannel channel)
	{
		IChannelPipeline pipeline = channel.Pipeline;
		pipeline.AddLast(new ClientTcpHandler());
	}

	/// <summary>
	/// For a datagram bootstrap this runs once for the bound channel; storing it in gate.m_udpRobot
	/// makes that single channel reachable outside the pipeline.
	/// </summary>
	void OnRobotUdpInitComplete(IChannel channel)
	{
		Shell.LogWarning_Debug(LogType.Log_GameProc, 0, "OnRobotUdpInitComplete over");
		gate.m_udpRobot = channel;
		IChannelPipeline pipeline = channel.Pipeline;
		pipeline.AddLast(new RobotUdpHandler());
	}

	/// <summary>
	/// One ClientUdpHandler serves every client on this channel, and the channel is kept in
	/// gate.m_udpClient.
	/// </summary>
	void OnClientUdpInitComplete(IChannel channel)
	{
		gate.m_udpClient = channel;
		IChannelPipeline pipeline = channel.Pipeline;
		pipeline.AddLast(new ClientUdpHandler());
	}

	void OnSimulatorTcpAccepted(ISocketChannel channel)
	{
		IChannelPipeline pipeline = channel.Pipeline;
		pipeline.AddLast(new SimulatorTcpHandler());
	}
}
