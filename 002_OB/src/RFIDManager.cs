/*
 * Receives RFID card reads from robots and routes each one to the location manager for that map
 * point, which grants and times out buffs. Start must run before any card arrives, because it
 * creates every point manager before subscribing to card requests and game progress notices. At
 * several match phases every manager forgets which robots stand on it. At match end, each handled
 * card read is also forwarded as a position event.
 */
using System;
using System.Collections.Generic;


public class RFIDManager: GameServiceObject
{
	private static RFIDManager m_instance;

	/// <summary>
	/// The instance is created on first access. The private constructor leaves all managers null
	/// until Start runs.
	/// </summary>
	public static RFIDManager Instance
	{
		get
		{
			if (m_instance == null)
			{
				m_instance = new RFIDManager();
			}
			return m_instance;
		}
	}

	private RobotManager m_RobotMgr;
	private DataManager m_data;

	//红方从0开始分别是右0，右1，左1，左0
	public ResurgenceLocManager RedResurgenceLocMgr0;
	public ResurgenceLocManager RedResurgenceLocMgr1;
	public ResurgenceLocManager RedResurgenceLocMgr2;
	//蓝方右0，右1，左1，左0
	public ResurgenceLocManager BlueResurgenceLocMgr0;
	public ResurgenceLocManager BlueResurgenceLocMgr1;
	public ResurgenceLocManager BlueResurgenceLocMgr2;
	//红方
	public BridgeLocManager Bridge1LocMgr;
	public BridgeLocManager Bridge2LocMgr;
	//蓝方
	public BridgeLocManager Bridge3LocMgr;
	public BridgeLocManager Bridge4LocMgr;
	//碉堡调用
	public BlockHouseLocManager Blockhouse1LocMgr;
	public BlockHouseLocManager Blockhouse2LocMgr;
	//资源岛
	public ResourceIslandLocManager ResourceIslandLocMgr;
	//红方工程车
	public SapperOfferedLocManager RedSapperOfferedLocMgr;
	//蓝方
	public SapperOfferedLocManager BlueSapperOfferedLocMgr;

	//红方能量机关点位
	public EnergyLocManager RedEnergyLocMgr;
	//蓝方
	public EnergyLocManager BlueEnergyLocMgr;

	/// <summary>
	/// The constructor is private, so the only instance comes from Instance.
	/// </summary>
	private RFIDManager()
	{

	}

	public override void Start()
	{
		m_RobotMgr = RobotManager.Instance;
		m_data = DataManager.Instance;

		InitLocationManager();

		// The handlers are subscribed only after InitLocationManager, so they can rely on the
		// managers existing.
		AddEvent(ProtoDef.RfidReq, new Action<RecvProtoEvent>(OnRfidReq));
		AddEvent(EventDef.NotifyGameProgress, new Action<NotifyGameProgressEvent>(OnNotifyGameProgress));
	}

	private void InitLocationManager()
	{
		//通过静态变量设置ID还是自动递增都可以
		//红色复活点位
		RedResurgenceLocMgr0 = new ResurgenceLocManager(LocEffectEnum.Red, 0, new List<string>(){"补血点回血符"});
		// locationName only feeds the leave log messages written by the managers' Update.
		RedResurgenceLocMgr0.locationName = "红方0号补血点位";
		RedResurgenceLocMgr1 = new ResurgenceLocManager(LocEffectEnum.Red, 1, new List<string>(){"补血点回血符"});
		RedResurgenceLocMgr1.locationName = "红方1号补血点位";
		RedResurgenceLocMgr2 = new ResurgenceLocManager(LocEffectEnum.Red, 2, new List<string>(){"补血点回血符"});
		RedResurgenceLocMgr2.locationName = "红方2号补血点位";
		//蓝色复活点位
		BlueResurgenceLocMgr0 = new ResurgenceLocManager(LocEffectEnum.Blue, 0, new List<string>(){"补血点回血符"});
		BlueResurgenceLocMgr0.locationName = "蓝方0号补血点位";
		BlueResurgenceLocMgr1 = new ResurgenceLocManager(LocEffectEnum.Blue, 1, new List<string>(){"补血点回血符"});
		BlueResurgenceLocMgr1.locationName = "蓝方1号补血点位";
		BlueResurgenceLocMgr2 = new ResurgenceLocManager(LocEffectEnum.Blue, 2, new List<string>(){"补血点回血符"});
		BlueResurgenceLocMgr2.locationName = "蓝方2号补血点位";
		// Bridge rfidIds 1 to 4 must match the card ids mapped in HeatCooling_Card and the light
		// cases in BridgeLocManager.Update.
		Bridge1LocMgr = new BridgeLocManager(1, new List<string>(){"加速冷却符"});
		Bridge1LocMgr.locationName = "红方桥头点位";
		Bridge2LocMgr = new BridgeLocManager(2, new List<string>(){"加速冷却符"});
		Bridge2LocMgr.locationName = "红方关口点位";
		Bridge3LocMgr = new BridgeLocManager(3, new List<string>(){"加速冷却符"});
		Bridge3LocMgr.locationName = "蓝方桥头点位";
		Bridge4LocMgr = new BridgeLocManager(4, new List<string>(){"加速冷却符"});
		Bridge4LocMgr.locationName = "蓝方关口点位";
		// Both bunkers share one locationName. Their rfidIds 1 and 2 tell them apart in logs and
		// pick their ground lights.
		Blockhouse1LocMgr = new BlockHouseLocManager(1, new List<string>(){"加速冷却符","碉堡防御符"});
		Blockhouse1LocMgr.locationName = "碉堡点位";
		Blockhouse2LocMgr = new BlockHouseLocManager(2, new List<string>(){"加速冷却符","碉堡防御符"});
		Blockhouse2LocMgr.locationName = "碉堡点位";
		ResourceIslandLocMgr = new ResourceIslandLocManager(0, new List<string>(){"资源岛防御符"});
		ResourceIslandLocMgr.locationName = "资源岛";

		RedSapperOfferedLocMgr = new SapperOfferedLocManager(LocEffectEnum.Red, 0, new List<string>(){"工程车提供回血符"});
        RedSapperOfferedLocMgr.locationName = "红方工程车提供回血符";
		BlueSapperOfferedLocMgr = new SapperOfferedLocManager(LocEffectEnum.Blue, 0, new List<string>(){"工程车提供回血符"});
        BlueSapperOfferedLocMgr.locationName = "蓝方工程车提供回血符";

		RedEnergyLocMgr = new EnergyLocManager(LocEffectEnum.Red,0,new List<string>(){});
        RedEnergyLocMgr.locationName = "红方能量机关激活点位";
		BlueEnergyLocMgr = new EnergyLocManager(LocEffectEnum.Blue,0,new List<string>(){});
        BlueEnergyLocMgr.locationName = "蓝方能量机关激活点位";

	}

	private void OnNotifyGameProgress(NotifyGameProgressEvent ev)
	{
		// Clearing forgets which robots stand on each point but does not remove the buffs they
		// hold. Bunker and bridge points then revert to no team on their next Update, because no
		// slot is set.
		if (ev.progress == (int)GameProgressEnum.GP_PREPARE ||
			ev.progress == (int)GameProgressEnum.GP_AUTO ||
			ev.progress == (int)GameProgressEnum.GP_MATCHEND ||
			ev.progress == (int)GameProgressEnum.GP_FIVE_MIN_ADDITION)
		{
			RedResurgenceLocMgr0.Clear();
			RedResurgenceLocMgr1.Clear();
			RedResurgenceLocMgr2.Clear();

			BlueResurgenceLocMgr0.Clear();
			BlueResurgenceLocMgr1.Clear();
			BlueResurgenceLocMgr2.Clear();

			Bridge1LocMgr.Clear();
			Bridge2LocMgr.Clear();

			Bridge3LocMgr.Clear();
			Bridge4LocMgr.Clear();

			Blockhouse1LocMgr.Clear();
			Blockhouse2LocMgr.Clear();

			ResourceIslandLocMgr.Clear();

			RedSapperOfferedLocMgr.Clear();
			BlueSapperOfferedLocMgr.Clear();

			RedEnergyLocMgr.Clear();
			BlueEnergyLocMgr.Clear();
		}
	}

	public override void Update()
	{

	}

	void OnRfidReq(RecvProtoEvent ev)
	{
		RobotRfidData data = (RobotRfidData)ev.proto;

		if(data.ifOffocoal != (int)RfidOfficalEnum.Official)
		{
			Shell.LogError_Game(LogType.Log_GameProc, 0, "非官方RFID卡,不做处理");
			return;
		}

		// The branch is chosen by card type and, for RoleRelated cards, by the first data byte.
		// Those cards, and any card forwarded at match end, therefore need at least one data byte.
		if(data.type == (int)RefidTypeEnum.RoleRelated && data.data[0] == (int)RoleRelated.EnergyPosition)
		{
			//能量机关点位卡
			EnergyPosition_Card(data.effect, data.data, ev.userid);
		}
		else if(data.type == (int)RefidTypeEnum.RoleRelated && data.data[0] == (int)RoleRelated.RecoveryPosition)
		{
			//复活点位
			RecoveryPosition_Card(data.effect, (int)data.CardId, data.data, ev.userid);
		}
		else if(data.type == (int)RefidTypeEnum.RoleRelated && data.data[0] == (int)RoleRelated.BlockHousePosition)
		{
			//碉堡点位
			BlockHousePosition_Card(data.effect, (int)data.CardId, data.data, ev.userid);
		}
		else if(data.type == (int)RefidTypeEnum.RoleRelated && data.data[0] == (int)RoleRelated.DefendPct_)
		{
			//资源岛点位
			DefendPct_Card(data.effect, data.data, ev.userid);
		}
		else if(data.type == (int)RefidTypeEnum.RoleAtt_)
		{
			//桥头点位
			HeatCooling_Card(data.effect, (int)data.CardId, data.data, ev.userid);
		}
		else if(data.type == (int)RefidTypeEnum.SapperOffered)
		{
			//工程车点位
			HpRecoverBySapperPct_Card(data.effect, data.data, ev.userid);
		}
		else if (data.type == (int)RefidTypeEnum.RoleRelated && data.data[0] == (int)RoleAttIndexEnum.SettingWIFI)
		{
			// WIFI setup cards only log here, but they still reach the match-end forwarding below.
			Shell.LogSuc_Game(LogType.Log_GameProc, 0, "Robot[{0}] 正在刷RFID赛场WIFI启动卡...", ev.userid);
		}
		else
		{
			// Unrecognised cards leave here, so only handled cards are forwarded.
			return;
		}

		// Forwarding happens only while progress is GP_MATCHEND. The packet copies the card fields
		// plus the robot's stored position and compass heading from DataManager.
		if (m_data.progress == (int)GameProgressEnum.GP_MATCHEND)
		{
			// 发送rfid卡信息
			UWBPosData pkg = new UWBPosData();
			pkg.passTime = m_data.passTime;
			pkg.gameId = m_data.game_id;
			// The cast to byte keeps only the low 8 bits of the id.
			pkg.robotId = (byte)ev.userid;
			pkg.effect = data.effect;
			pkg.rfidType = data.type;
			pkg.subType = data.data[0];
			pkg.cardId = (byte)data.CardId;
			RobotData robotData = m_data.robots[ev.userid];
			pkg.x = robotData.x;
			pkg.y = robotData.y;
			pkg.z = robotData.z;
			pkg.yaw = robotData.compass;

			UWBPosDataNotifyEvent nEvent = new UWBPosDataNotifyEvent();
			nEvent.uwbdata = pkg;
			SendEvent(nEvent);
		}
		
	}

	void EnergyPosition_Card(byte effect, byte[] data, int userid)
	{
		// The card's effect byte, not the robot's id, picks which team's energy point receives the
		// read.
		switch (effect)
		{
			case (int)LocEffectEnum.Red:
				RedEnergyLocMgr.Accept(userid);
				break;
			case (int)LocEffectEnum.Blue:
				BlueEnergyLocMgr.Accept(userid);
				break;
			default:
				Shell.LogError_Game(LogType.Log_GameProc, 0, "能量机关激活点位的RFID卡中Effect：{0}类型错误:", effect);
				break;
		}
	}

	void RecoveryPosition_Card(byte effect, int CardId, byte[] data, int userid)
	{
		switch (effect)
		{
			// The card's effect selects the team and CardId selects the point.
			// ResurgenceLocManager.Accept then refuses robots of the other team.
			case (int)LocEffectEnum.Red:
				SetRedResurgenceLoc(CardId, userid);
				break;
			case (int)LocEffectEnum.Blue:
				SetBlueResurgenceLoc(CardId, userid);
				break;
			default:
				Shell.LogError_Game(LogType.Log_GameProc, 0, "复活点位的RFID卡中Effect：{0}类型错误:", effect);
				break;
		}
	}

	void SetRedResurgenceLoc(int CardId, int userid)
	{
		switch (CardId)
		{
			case 0:
				RedResurgenceLocMgr0.Accept(userid);
				break;
			case 1:
				RedResurgenceLocMgr1.Accept(userid);
				break;
			case 2:
				RedResurgenceLocMgr2.Accept(userid);
				break;
			// Unknown card ids fall back to point 0 instead of being rejected.
			default:
				RedResurgenceLocMgr0.Accept(userid);
				break;
		}
	}

	void SetBlueResurgenceLoc(int CardId, int userid)
	{
		switch (CardId)
		{
			case 0:
				BlueResurgenceLocMgr0.Accept(userid);
				break;
			case 1:
				BlueResurgenceLocMgr1.Accept(userid);
				break;
			case 2:
				BlueResurgenceLocMgr2.Accept(userid);
				break;
			// Unknown card ids fall back to point 0, the same as on the red side.
			default:
				BlueResurgenceLocMgr0.Accept(userid);
				break;
		}
	}

	void BlockHousePosition_Card(byte effect, int cardId, byte[] data, int userid)
	{
		// Bunker cards must carry effect None, and any other card is dropped without a log. The
		// team is decided later by the first robot that Accept sees.
		if(effect != (int)LocEffectEnum.None)
			return;
		switch (cardId)
		{
			case 1:
				Blockhouse1LocMgr.Accept(userid);
				break;
			case 2:
				Blockhouse2LocMgr.Accept(userid);
				break;
			default:
				Shell.LogError_Game(LogType.Log_GameProc, 0, "碉堡点位的RFID卡中cardId：{0}类型错误:", cardId);
				break;
		}
	}

	void DefendPct_Card(byte effect, byte[] data, int userid)
	{
		// The same None-effect rule applies here. The resource island has a single manager, so the
		// card id is not consulted.
		if(effect != (int)LocEffectEnum.None)
			return;
		ResourceIslandLocMgr.Accept(userid);
	}

	void HeatCooling_Card(byte effect, int cardId, byte[] data, int userid)
	{
		// Bridge cards likewise need effect None. Card ids 1 to 4 map to the four bridge and pass
		// managers created in InitLocationManager.
		if(effect != (int)LocEffectEnum.None)
			return;
		switch (cardId)
		{
			case 1:
				Bridge1LocMgr.Accept(userid);
				break;
			case 2:
				Bridge2LocMgr.Accept(userid);
				break;
			case 3:
				Bridge3LocMgr.Accept(userid);
				break;
			case 4:
				Bridge4LocMgr.Accept(userid);
				break;
			default:
				Shell.LogError_Game(LogType.Log_GameProc, 0, "桥头点位的RFID卡中cardId：{0}类型错误:", cardId);
				break;
		}
	}

	void HpRecoverBySapperPct_Card(byte effect, byte[] data, int userid)
	{
		// The team comes from the robot id range rather than the card's effect, and ids outside
		// both ranges are ignored. For example, a red robot id always reaches the red manager,
		// whose Accept then matches its team.
		if(userid >= (int)RobotIdsEnum.RedHero && userid <= (int)RobotIdsEnum.RedSentry)
			RedSapperOfferedLocMgr.Accept(userid);
		else if(userid >= (int)RobotIdsEnum.BlueHero && userid <= (int)RobotIdsEnum.BlueSentry)
			BlueSapperOfferedLocMgr.Accept(userid);
	}

}
