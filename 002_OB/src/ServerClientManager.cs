/// <summary>
/// Keeps game clients informed on login and status changes. Start must run before any event, since
/// it caches DataManager.Instance and subscribes both handlers. A login marks the client online and
/// broadcasts that to the server UIs. It then sends the new client a FirstSync snapshot, triggers
/// rune and fire-point syncs, and sends a ServerBaseSync with per-robot stats. Client ids 41–46 and
/// 51–56 live at clientStatusData[id - 40], and robot ids 1–8 and 11–18 pack into array slots 0–7
/// and 8–15.
/// </summary>
class ServerClientManager : GameServiceObject
{
    private DataManager m_data = null;

    // 静态实例
    private static ServerClientManager m_instance = null;
    public static ServerClientManager Instance
    { 
        get 
        {
            if (m_instance == null)
            {
                m_instance = new ServerClientManager();
            }
            return m_instance;
        }
    }

    public override void Start()
    {
        m_data = DataManager.Instance;

        AddEvent(EventDef.ClientLoginInit, OnClientLoginInit);
        AddEvent(EventDef.ClientStatusNotify, OnClientStatusNotify);
    }

    void OnClientLoginInit(ClientLoginInitEvent ev)
    {
        int clientID = ev.userid;

        //刷新游戏控制端连接状态
        if (ev.userid >= 41 && ev.userid <= 46)
        {
            // Example: client 43 lands in clientStatusData[3].
            m_data.clientStatusData[ev.userid - 40] = (byte)ClientStatus.Online;
        }

        if (ev.userid >= 51 && ev.userid <= 56)
        {
            // Example: client 53 lands in clientStatusData[13].
            m_data.clientStatusData[ev.userid - 40] = (byte)ClientStatus.Online;
        }

        // This check accepts the whole 41–56 range, so ids 47–50 are announced online without a
        // slot being set above.
        UpdateClientConnectStatus(ev);

        // 处理第一次同步数据
        SendFirstSyncData(clientID);

        // 处理符文点同步数据
        EnvManager.Instance.SyncRuneStatus();

        // 处理烽火台同步数据
        EnvManager.Instance.SyncFirePointStatus();

        // 处理基本数据的同步
        SendServerBaseSyncData(clientID);
    }

    void OnClientStatusNotify(ClientStatusNotifyEvent ev)
    {
        // Logged for every notification, before the range check and whatever the status value.
        Shell.LogWarning_Game(LogType.Log_GameProc, 0, "客户端[{0}]离线", ev.clientID);

        if (ev.clientID < 41 || ev.clientID > 56) return;

        //更新记录
        m_data.clientStatusData[ev.clientID - 40] = ev.status;

        // 状态通知
        ClientStatusSync ack = new ClientStatusSync(); ;
        ack.clientID = ev.clientID;
        ack.status = ev.status;
        // Broadcast to all server UIs, not only to the reporting client.
        PostProto(ProtoDef.ClientStatus, ack, UserID.SERVERUI_ALL);
    }

    /// <summary>
    /// Builds the snapshot a newly connected client starts from: game mode, progress, pause flag,
    /// 12 client statuses, 16 robot state entries and the court yaw offset.
    /// </summary>
    public void SendFirstSyncData(int userID)
    {
        FirstSync ack = new FirstSync();

        //服务器状态
        ack.gameMode = (byte)m_data.GameMode;
        ack.battleFirstData.progress = (byte)m_data.progress;
        ack.battleFirstData.isPaused = m_data.isPaused;

        //[1~16]控制端id 客户端需要解析为[0~15]
        ack.robotsFirstData = new RobotFirstData[16];

        ack.clinetStatus = new byte[12];
        //红蓝方游戏控制端 1-6
        for (int i = 1; i <= 6; ++i)
        {
            // Slots 1–6 fill positions 0–5, e.g. slot 3 goes to position 2.
            ack.clinetStatus[i - 1] = (byte)m_data.clientStatusData[i];
        }
        //红蓝方游戏控制端 11-16
        for (int i = 11; i <= 16; ++i)
        {
            // Slots 11–16 fill positions 6–11, e.g. slot 11 goes to 6 and slot 16 to 11.
            ack.clinetStatus[i - 11 + 6] = (byte)m_data.clientStatusData[i];
        }

        ack.robotstatus = new RobotStatusNotify[16];

        //机器人在线状态
        //1~8
        for (int robotId = 1; robotId <= 8; robotId++)
        {
            ack.robotstatus[robotId - 1] = new RobotStatusNotify();
            ack.robotstatus[robotId - 1].robotUserId = (byte)robotId;
            // Reads RobotManager.Instance.robots by robot id with no null check, so ids 1–8 and
            // 11–18 must all have entries there.
            ack.robotstatus[robotId - 1].connState = RobotManager.Instance.robots[robotId].m_rdata.m_robotStateMachine.CONNCETSTATE;
            ack.robotstatus[robotId - 1].joinState = RobotManager.Instance.robots[robotId].m_rdata.m_robotStateMachine.JOINSTATE;
            ack.robotstatus[robotId - 1].survivalState = RobotManager.Instance.robots[robotId].m_rdata.m_robotStateMachine.SURVIVALSTATE;
            ack.robotstatus[robotId - 1].deathSubState = RobotManager.Instance.robots[robotId].m_rdata.m_robotStateMachine.DEATHSUBSTATE;
            ack.robotstatus[robotId - 1].moduleOnline = RobotManager.Instance.robots[robotId].m_rdata.m_robotStateMachine.MODULEONLINE;
            ack.robotstatus[robotId - 1].batteryLow = RobotManager.Instance.robots[robotId].m_rdata.m_robotStateMachine.BATTERYLOW;
            ack.robotstatus[robotId - 1].wifiWeak = RobotManager.Instance.robots[robotId].m_rdata.m_robotStateMachine.WIFIWeak;
            ack.robotstatus[robotId - 1].idConflict = RobotManager.Instance.robots[robotId].m_rdata.m_robotStateMachine.IDCONFLICT;
        }

        //11~18
        for (int robotId = 11; robotId <= 18; robotId++)
        {
            // Robot 11 goes to slot 8 and robot 18 to slot 15, right after the eight entries for
            // 1–8.
            int index = robotId - 3;
            ack.robotstatus[index] = new RobotStatusNotify();
            ack.robotstatus[index].robotUserId = (byte)robotId;
            ack.robotstatus[index].connState = RobotManager.Instance.robots[robotId].m_rdata.m_robotStateMachine.CONNCETSTATE;
            ack.robotstatus[index].joinState = RobotManager.Instance.robots[robotId].m_rdata.m_robotStateMachine.JOINSTATE;
            ack.robotstatus[index].survivalState = RobotManager.Instance.robots[robotId].m_rdata.m_robotStateMachine.SURVIVALSTATE;
            ack.robotstatus[index].deathSubState = RobotManager.Instance.robots[robotId].m_rdata.m_robotStateMachine.DEATHSUBSTATE;
            ack.robotstatus[index].moduleOnline = RobotManager.Instance.robots[robotId].m_rdata.m_robotStateMachine.MODULEONLINE;
            ack.robotstatus[index].batteryLow = RobotManager.Instance.robots[robotId].m_rdata.m_robotStateMachine.BATTERYLOW;
            ack.robotstatus[index].wifiWeak = RobotManager.Instance.robots[robotId].m_rdata.m_robotStateMachine.WIFIWeak;
            ack.robotstatus[index].idConflict = RobotManager.Instance.robots[robotId].m_rdata.m_robotStateMachine.IDCONFLICT;
        }

        // Refreshes the shared DataManager value from MapOffsetConfig on every call before sending
        // it.
        m_data.CourtYawOffset = MapOffsetConfig.MapOffsetAngle;
        ack.courtYawOffset = m_data.CourtYawOffset;

        PostProto(ProtoDef.FirstSyncAck, ack, userID);
    }

    /// <summary>
    /// Sends per-robot stats from DataManager to one client, mostly the fixed values plus current
    /// exp rate and reborn CD.
    /// </summary>
    public void SendServerBaseSyncData(int userID)
    {
        ServerBaseSync ack = new ServerBaseSync();
        // The code sets fields on elements it never constructs, which works when RobotBaseDataSync
        // is a value type; slots for absent robots keep default values.
        ack.robotsBaseSyncData = new RobotBaseDataSync[16];

        for (int i = 1; i <= 8; ++i)
        {
            int index = i - 1;

            // A robot missing from DataManager leaves its slot at the default, unlike
            // SendFirstSyncData, which reads RobotManager without such a check.
            if (m_data.robots[i] == null)
            {
                continue;
            }

            ack.robotsBaseSyncData[index].id = (byte)m_data.robots[i].id;
            ack.robotsBaseSyncData[index].type = (byte)m_data.robots[i].type;
            ack.robotsBaseSyncData[index].level = (byte)m_data.robots[i].level;
            ack.robotsBaseSyncData[index].curExpAddRate = m_data.robots[i].curExpAddRate;
            ack.robotsBaseSyncData[index].curRebornCD = m_data.robots[i].curRebornCD;

            ack.robotsBaseSyncData[index].fixHp = m_data.robots[i].fixHp;
            ack.robotsBaseSyncData[index].cpuID = m_data.robots[i].cpuID;
            ack.robotsBaseSyncData[index].fixPower = m_data.robots[i].fixPower;
            ack.robotsBaseSyncData[index].fixSmallSpeed = m_data.robots[i].fixSmallSpeed;
            ack.robotsBaseSyncData[index].fixSmallFreq = m_data.robots[i].fixSmallFreq;
            ack.robotsBaseSyncData[index].fixSmallHeatEnergy = m_data.robots[i].fixSmallHeatEnergy;
            ack.robotsBaseSyncData[index].fixSmallHeatEnergyCoolRate = m_data.robots[i].fixSmallHeatEnergyCoolRate;
            ack.robotsBaseSyncData[index].fixBigSpeed = m_data.robots[i].fixBigSpeed;
            ack.robotsBaseSyncData[index].fixBigFreq = m_data.robots[i].fixBigFreq;
            ack.robotsBaseSyncData[index].fixBigHeatEnergy = m_data.robots[i].fixBigHeatEnergy;
            ack.robotsBaseSyncData[index].fixBigHeatEnergyCoolRate = m_data.robots[i].fixBigHeatEnergyCoolRate;
            ack.robotsBaseSyncData[index].expOffer = m_data.robots[i].expOffer;
            ack.robotsBaseSyncData[index].fixExpUpgradeNeed = m_data.robots[i].fixExpUpgradeNeed;
            ack.robotsBaseSyncData[index].fixExpAddRate = m_data.robots[i].fixExpAddRate;
            ack.robotsBaseSyncData[index].fixRebornCD = m_data.robots[i].fixRebornCD;
        }
        for (int i = 11; i <= 18; ++i)
        {
            // Same packing as above: robot 11 fills slot 8 and robot 18 fills slot 15.
            int index = i - 3;

            if (m_data.robots[i] == null)
            {
                continue;
            }

            ack.robotsBaseSyncData[index].id = (byte)m_data.robots[i].id;
            ack.robotsBaseSyncData[index].type = (byte)m_data.robots[i].type;
            ack.robotsBaseSyncData[index].level = (byte)m_data.robots[i].level;
            ack.robotsBaseSyncData[index].curExpAddRate = m_data.robots[i].curExpAddRate;
            ack.robotsBaseSyncData[index].curRebornCD = m_data.robots[i].curRebornCD;

            ack.robotsBaseSyncData[index].fixHp = m_data.robots[i].fixHp;
            ack.robotsBaseSyncData[index].cpuID = m_data.robots[i].cpuID;
            ack.robotsBaseSyncData[index].fixPower = m_data.robots[i].fixPower;
            ack.robotsBaseSyncData[index].fixSmallSpeed = m_data.robots[i].fixSmallSpeed;
            ack.robotsBaseSyncData[index].fixSmallFreq = m_data.robots[i].fixSmallFreq;
            ack.robotsBaseSyncData[index].fixSmallHeatEnergy = m_data.robots[i].fixSmallHeatEnergy;
            ack.robotsBaseSyncData[index].fixSmallHeatEnergyCoolRate = m_data.robots[i].fixSmallHeatEnergyCoolRate;
            ack.robotsBaseSyncData[index].fixBigSpeed = m_data.robots[i].fixBigSpeed;
            ack.robotsBaseSyncData[index].fixBigFreq = m_data.robots[i].fixBigFreq;
            ack.robotsBaseSyncData[index].fixBigHeatEnergy = m_data.robots[i].fixBigHeatEnergy;
            ack.robotsBaseSyncData[index].fixBigHeatEnergyCoolRate = m_data.robots[i].fixBigHeatEnergyCoolRate;
            ack.robotsBaseSyncData[index].expOffer = m_data.robots[i].expOffer;
            ack.robotsBaseSyncData[index].fixExpUpgradeNeed = m_data.robots[i].fixExpUpgradeNeed;
            ack.robotsBaseSyncData[index].fixExpAddRate = m_data.robots[i].fixExpAddRate;
            ack.robotsBaseSyncData[index].fixRebornCD = m_data.robots[i].fixRebornCD;
        }
        PostProto(ProtoDef.ServerBaseSyncAck, ack, userID);
    }

    void UpdateClientConnectStatus(ClientLoginInitEvent ev)
    {
        // Ids outside 41–56 get no broadcast, and the status sent is always Online.
        if (ev.userid < 41 || ev.userid > 56) return;

        ClientStatusSync ack = new ClientStatusSync();
        ack.clientID = ev.userid;
        ack.status = (byte)ClientStatus.Online;

        PostProto(ProtoDef.ClientStatus, ack, UserID.SERVERUI_ALL);
    }
}
