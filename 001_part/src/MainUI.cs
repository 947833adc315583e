/*
 * Acts as the scene's hub for match data: on startup it loads the buff table and subscribes
 * handlers on ThreadPool.MainLoop for 26 server protocol messages and two local events. Each
 * handler copies its payload into the shared DataManager, where other UI reads it. The two
 * full-roster syncs map a 16-entry payload onto robot slots 1–8 and 11–18, while the small device
 * syncs shift two-entry payloads into slots 1 and 2. Every frame, Update runs a three-second
 * watchdog that ServerSync messages reset, and samples robot power into bounded queues every 0.1
 * s. Some handlers also create or destroy widgets for pause timing, judge number keys, the GM
 * panel and the result screen.
 */
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Singleton-style MonoBehaviour whose handlers all write into DataManager through the m_dataMgr
/// reference cached in Start.
/// </summary>
public class MainUI : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so if more than one MainUI exists the one awakened last wins; it is null until
    /// the first Awake runs.
    /// </summary>
    private static MainUI m_instance;

    /// <summary>
    /// Holds the GM widget while it is open; OnGMEvent checks this for null to decide whether to
    /// open or close it.
    /// </summary>
    [HideInInspector]
    public GameObject m_gmWidget;
    /// <summary>
    /// The judge widget shown for the currently held number key, or null; OnNumberKey keeps at most
    /// one alive.
    /// </summary>
    [HideInInspector]
    public JudgeWidget m_judgeWidget;

    /// <summary>
    /// Every handler dereferences this, and it is safe to do so only because registration also
    /// happens in Start, after this is assigned.
    /// </summary>
    private DataManager m_dataMgr;
    private RobotManager m_robotMgr;
    [SerializeField]
    public TextMeshPro version;
    /// <summary>
    /// Widget shown while the match is paused; it is replaced on each paused progress message and
    /// destroyed on an unpaused one.
    /// </summary>
    private GameObject timingWidget;

    /// <summary>
    /// Seconds since the last ServerSync: OnServerSync zeroes it, and CheckServerUIOffline adds
    /// frame time while logged in, closing the connection once the total passes 3.
    /// </summary>
    public float ServerOverTime;

    public static MainUI Instance
    {
        get
        {
            return m_instance;
        }
    }

    /// <summary>
    /// Unity runs Awake on scene objects before any Start, so other components can read
    /// MainUI.Instance from their own Start.
    /// </summary>
    void Awake()
    {
        m_instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        m_dataMgr = DataManager.Instance;
        // These four lines run before any registration, so an exception from any of them (for
        // example an unassigned version text) ends Start and leaves every handler unregistered.
        version.text = m_dataMgr.Version;
        m_robotMgr = RobotManager.Instance;
        UIWidgetFactory.Instance.CreateMainUI();
        // Loads the buff table from Config/BuffConfig.csv under StreamingAssets; Path.Combine
        // supplies the platform's separator.
        BuffConfig.LoadConfig(Path.Combine(Application.streamingAssetsPath, "Config/BuffConfig.csv"));
        // Each registration pairs a protocol id with a handler that casts ev.proto to the expected
        // type. A hard cast of the wrong type throws InvalidCastException. An as-cast yields null,
        // which throws NullReferenceException as soon as a field is read.
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.HitNotify, OnHitNotify);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.WarningAck, OnWarningAck);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.CurGameProgressAck, OnCurGamePorgressNotify);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.ServerSyncAck, OnServerSync);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.TeamNameAndLogoAck, OnTeamData);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.BuffNotify, OnBuffNotify);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.ServerBaseSyncAck, OnServerBaseSync);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.FirstSyncAck, OnFirstSyncAck);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.RuneSyncAck, OnRuneSync);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.MagazineSyncAck, OnMagazineSync);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.FirePointSyncAck, OnFirePointSync);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.BaseRobotDevSyncAck, OnBaseRobotDevSync);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.GroundLightNotify, OnGroundLightSync);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.GameModeAck, OnGameModeSync);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.RobotConnectStatus, OnRobotConnectStatusSync);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.ClientStatus, OnClientStatus);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.AllClientStatus, OnAllClientStatus);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.ServerLogNotify, OnServerLogNotify);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.ResultDataAck, OnGameValidate);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.RobotDeathNotify, OnRobotDeathAck);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.RobotStatusNotifiy, OnRobotStatusNotify);

        // These five handlers store whole message objects into DataManager slots chosen by an id
        // in the message, rather than copying fields one by one.
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.SupplySync, OnSupplySync);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.RuneSync, OnRuneInfoSync);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.ElevatorSync, OnElevatorSync);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.AirportSync, OnAirportSync);
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.SafetySync, OnSafetySync);


        // These two are typed local events rather than protocol messages, so their handlers take
        // GMEventNotify and NumberKeyEvent directly.
        ThreadPool.MainLoop.RegisterMessage(EventDef.GMEventNotify, OnGMEvent);
        ThreadPool.MainLoop.RegisterMessage(EventDef.NumberKey, OnNumberKey);
    }

    void OnGameValidate(RecvProtoEvent ev)
    {
        // ResultInfo is assigned before the result panel is created, and the log list is cleared
        // only after the panel exists.
        m_dataMgr.ResultInfo = ev.proto as ResultDataInfo;
        PannelManager.JustForCreateResultPannel("Prefabs/ResultPanel/ResultPanelWidget");
        LogManager.Instance.ClearLogs();
    }

    void OnRobotDeathAck(RecvProtoEvent ev)
    {
        RobotDeathNotify msg = ev.proto as RobotDeathNotify;
    }

    private void OnRobotStatusNotify(RecvProtoEvent ev)
    {
        // This is a hard cast, so a payload of another type throws InvalidCastException instead of
        // yielding null.
        RobotStatusNotify msg = (RobotStatusNotify)ev.proto;
        // robotUserId is used directly as the key into robots, which is the same keying
        // OnFirstSyncAck uses for its status entries.
        RobotStatus robotStatus = m_dataMgr.robots[msg.robotUserId].robotStatus;
        robotStatus.connState = msg.connState;
        robotStatus.joinState = msg.joinState;
        robotStatus.survivalState = msg.survivalState;
        robotStatus.deathSubState = msg.deathSubState;
        robotStatus.idConflict = msg.idConflict;
        robotStatus.moduleOnline = msg.moduleOnline;
        robotStatus.batteryLow = msg.batteryLow;
        robotStatus.wifiWeak = msg.wifiWeak;
    }

    private void OnServerLogNotify(RecvProtoEvent ev)
    {
        ServerLogNotify msg = ev.proto as ServerLogNotify;
        // The log arrives as raw bytes and is decoded as UTF-8 before it is filed under the Server
        // log type.
        string str = Encoding.UTF8.GetString(msg.log);
        LogManager.AddInfoLog(str, LogType.Server);
    }

    private void OnServerUIState(RecvProtoEvent ev)
    {
        ServerUIState msg = (ServerUIState)ev.proto;
    }

    // Update is called once per frame
    void Update()
    {
        // The watchdog runs first and then the power sampler. The sampler takes readings whatever
        // the login status is.
        CheckServerUIOffline();
        RecordRobotPowerData();
    }

    /// <summary>
    /// 获取现在进程
    /// </summary>
    /// <param name="ev"></param>
    void OnCurGamePorgressNotify(RecvProtoEvent ev)
    {
        // A null payload is ignored, so progress, pause state and the timing widget stay as they
        // were.
        if (ev.proto == null) return;
        CurrentProgress msg = (CurrentProgress)ev.proto;
        m_dataMgr.progress = msg.curProgress;
        m_dataMgr.isPaused = msg.isPaused;
        // The stored state is re-broadcast on MainLoop as a GameProgressNotify, the same message
        // OnFirstSyncAck sends after connecting.
        GameProgressNotify res = new GameProgressNotify();
        res.curProgress = m_dataMgr.progress;
        res.isPause = m_dataMgr.isPaused;
        ThreadPool.MainLoop.SendMessage<GameProgressNotify>(res);

        // When paused, any existing timing widget is destroyed before a new one is created, so a
        // repeated pause message restarts the widget instead of stacking a second copy. When
        // unpaused, the widget is only destroyed and the field keeps the reference; Unity's
        // overloaded null check reports it as null once destruction completes.
        if (msg.isPaused)
        {
            if (timingWidget != null)
                Destroy(timingWidget);
            timingWidget = UIWidgetFactory.CreateTimingWidget();
        }
        else
        {
            if (timingWidget != null)
                Destroy(timingWidget);
        }
    }

    /// <summary>
    /// Press and release drive a single judge widget. A press removes the current widget and
    /// creates one for the new number. A release removes the widget only if it shows the released
    /// number. Example: press 3, press 5, release 3 leaves the 5 widget up until 5 is released.
    /// </summary>
    void OnNumberKey(NumberKeyEvent ev)
    {
        if (ev.isPressed)
        {
            if (m_judgeWidget != null)
            {
                Destroy(m_judgeWidget.gameObject);
                m_judgeWidget = null;
            }
            GameObject go = UIWidgetFactory.Instance.CreateJudgeWidget(ev.number);
            // If the factory returns null for this number, m_judgeWidget stays null, so the
            // matching release does nothing.
            if (go == null) return;
            m_judgeWidget = go.GetComponent<JudgeWidget>();
            m_judgeWidget.ChangeText(ev.number);
        }
        else
        {
            if (m_judgeWidget != null && m_judgeWidget.GetNum() == ev.number)
            {
                Destroy(m_judgeWidget.gameObject);
                m_judgeWidget = null;
            }
        }
    }

    #region 比赛进程相关事件

    /// <summary>
    /// 命中通知
    /// </summary>
    /// <param name="ev"></param>
    void OnHitNotify(RecvProtoEvent ev)
    {
        if (ev.proto == null) return;
        HitNotify msg = ev.proto as HitNotify;
    }

    /// <summary>
    /// 一血通知
    /// </summary>
    /// <param name="ev"></param>
    void OnFirstBlood(RecvProtoEvent ev)
    {
        if (ev.proto == null) return;
        first_blood msg = ev.proto as first_blood;
    }

    /// <summary>
    /// 警告通知
    /// </summary>
    /// <param name="ev"></param>
    void OnWarningAck(RecvProtoEvent ev)
    {
        if (ev.proto == null) return;
        WarningNotify msg = (WarningNotify)ev.proto;
    }

    /// <summary>
    /// 超功率通知
    /// </summary>
    /// <param name="ev"></param>
    void OnOverLimit(RecvProtoEvent ev)
    {
        if (ev.proto == null) return;
        OverLimitNotify msg = ev.proto as OverLimitNotify;
    }

    /// <summary>
    /// 获取进程时间信息,以及机器人状态信息
    /// </summary>
    /// <param name="ev"></param>
    public void OnServerSync(RecvProtoEvent ev)
    {
        // Each sync resets the offline watchdog, so the connection is closed only after more than
        // 3 seconds pass with no ServerSync while logged in.
        ServerOverTime = 0;
        ServerSync serverSync = ev.proto as ServerSync;
        m_dataMgr.passTime = serverSync.passTime;
        m_dataMgr.leftTime = serverSync.leftTime;

        //得到两队数据
        for (int i = 0; i < 2; i++)
        {
            // teaminfo must hold at least two entries, and indices 0 and 1 map to the same indices
            // in teamInfos. HP values are cast to int, while warning counts and total hurt are
            // copied as they are.
            m_dataMgr.teamInfos[i].totalHP = (int)serverSync.teaminfo[i].TotalHP;
            m_dataMgr.teamInfos[i].currentHP = (int)serverSync.teaminfo[i].CurrentHP;
            m_dataMgr.teamInfos[i].warning1Count = serverSync.teaminfo[i].Warning1Count;
            m_dataMgr.teamInfos[i].warning2Count = serverSync.teaminfo[i].Warning2Count;
            m_dataMgr.teamInfos[i].warning3Count = serverSync.teaminfo[i].Warning3Count;
            m_dataMgr.teamInfos[i].totalHurt = serverSync.teaminfo[i].TotalHurt;
        }

        //得到蓝方机器人数据
        for (int i = 0; i <= 7; ++i)
        {
            // Payload entries 0–7 fill robot slots 1–8 (i + 1). The next loop maps entries 8–15 to
            // slots 11–18, so slots 9 and 10 are never written here and the payload needs at least
            // 16 entries.
            int robotId = i + 1;

            m_dataMgr.robots[robotId].userid = serverSync.robotsSyncData[i].userid;
            m_dataMgr.robots[robotId].curhp = serverSync.robotsSyncData[i].curhp;
            m_dataMgr.robots[robotId].voltage = serverSync.robotsSyncData[i].voltage;
            m_dataMgr.robots[robotId].current = serverSync.robotsSyncData[i].current;
            m_dataMgr.robots[robotId].rssi = serverSync.robotsSyncData[i].rssi;
            m_dataMgr.robots[robotId].curPower = serverSync.robotsSyncData[i].curPower;
            m_dataMgr.robots[robotId].cachePower = serverSync.robotsSyncData[i].cachePower;
            m_dataMgr.robots[robotId].curSmallSpeed = serverSync.robotsSyncData[i].curSmallSpeed;
            m_dataMgr.robots[robotId].curSmallFreq = serverSync.robotsSyncData[i].curSmallFreq;
            m_dataMgr.robots[robotId].curSmallHeatEnergy = serverSync.robotsSyncData[i].curSmallHeatEnergy;
            m_dataMgr.robots[robotId].curSmallHeatEnergyCoolRate = serverSync.robotsSyncData[i].curSmallHeatEnergyCoolRate;
            m_dataMgr.robots[robotId].curBigSpeed = serverSync.robotsSyncData[i].curBigSpeed;
            m_dataMgr.robots[robotId].curBigFreq = serverSync.robotsSyncData[i].curBigFreq;
            m_dataMgr.robots[robotId].curBigHeatEnergy = serverSync.robotsSyncData[i].curBigHeatEnergy;
            m_dataMgr.robots[robotId].curBigHeatEnergyCoolRate = serverSync.robotsSyncData[i].curBigHeatEnergyCoolRate;
            m_dataMgr.robots[robotId].curExp = serverSync.robotsSyncData[i].curExp;
            m_dataMgr.robots[robotId].wifiModule = serverSync.robotsSyncData[i].power;   //此处power应该为wifiModule
            m_dataMgr.robots[robotId].rfidNum = serverSync.robotsSyncData[i].rfidNum;
            m_dataMgr.robots[robotId].rfid0 = serverSync.robotsSyncData[i].rfid0;
            m_dataMgr.robots[robotId].rfid1 = serverSync.robotsSyncData[i].rfid1;
            m_dataMgr.robots[robotId].bloodNum = serverSync.robotsSyncData[i].bloodNum;
            m_dataMgr.robots[robotId].blood0 = serverSync.robotsSyncData[i].blood0;
            m_dataMgr.robots[robotId].blood1 = serverSync.robotsSyncData[i].blood1;
            m_dataMgr.robots[robotId].blood2 = serverSync.robotsSyncData[i].blood2;
            m_dataMgr.robots[robotId].shooterDetectNum = serverSync.robotsSyncData[i].shooterDetectNum;
            m_dataMgr.robots[robotId].shooterDetect0 = serverSync.robotsSyncData[i].shooterDetect0;
            m_dataMgr.robots[robotId].shooterDetect1 = serverSync.robotsSyncData[i].shooterDetect1;
            m_dataMgr.robots[robotId].shooterDetect2 = serverSync.robotsSyncData[i].shooterDetect2;
            m_dataMgr.robots[robotId].uwb = serverSync.robotsSyncData[i].uwb;
            m_dataMgr.robots[robotId].uwbNum = serverSync.robotsSyncData[i].uwbNum;
            m_dataMgr.robots[robotId].strikeNum = serverSync.robotsSyncData[i].strikeNum;
            m_dataMgr.robots[robotId].strike0 = serverSync.robotsSyncData[i].strike0;
            m_dataMgr.robots[robotId].strike1 = serverSync.robotsSyncData[i].strike1;
            m_dataMgr.robots[robotId].strike2 = serverSync.robotsSyncData[i].strike2;
            m_dataMgr.robots[robotId].strike3 = serverSync.robotsSyncData[i].strike3;
            m_dataMgr.robots[robotId].strike4 = serverSync.robotsSyncData[i].strike4;
            m_dataMgr.robots[robotId].strike5 = serverSync.robotsSyncData[i].strike5;
            m_dataMgr.robots[robotId].strike6 = serverSync.robotsSyncData[i].strike6;
            m_dataMgr.robots[robotId].strike7 = serverSync.robotsSyncData[i].strike7;
            m_dataMgr.robots[robotId].strike8 = serverSync.robotsSyncData[i].strike8;
            m_dataMgr.robots[robotId].strike9 = serverSync.robotsSyncData[i].strike9;
            m_dataMgr.robots[robotId].cameraNum = serverSync.robotsSyncData[i].cameraNum;
            m_dataMgr.robots[robotId].camera = serverSync.robotsSyncData[i].camera;
            m_dataMgr.robots[robotId].RebornRFID = serverSync.robotsSyncData[i].RebornRFID;
            m_dataMgr.robots[robotId].x = serverSync.robotsSyncData[i].x;
            m_dataMgr.robots[robotId].y = serverSync.robotsSyncData[i].y;
            m_dataMgr.robots[robotId].z = serverSync.robotsSyncData[i].z;
            m_dataMgr.robots[robotId].compass = serverSync.robotsSyncData[i].compass;
            m_dataMgr.robots[robotId].byAttackTotal = serverSync.robotsSyncData[i].byAttackTotal;
            m_dataMgr.robots[robotId].murderId = serverSync.robotsSyncData[i].murderId;
            m_dataMgr.robots[robotId].RTSHpChangeVal = serverSync.robotsSyncData[i].rtsDmgData;
            m_dataMgr.robots[robotId].buffSlots = serverSync.robotsSyncData[i].buffSlot.buffArray;
            m_dataMgr.robots[robotId].warningCredit = serverSync.robotsSyncData[i].warningCredit;
            m_dataMgr.robots[robotId].remaindReviveTime = serverSync.robotsSyncData[i].remaindReviveTime;
        }

        //得到红方机器人数据
        for (int i = 8; i <= 15; ++i)
        {
            // i + 3 maps entry 8 to slot 11 and entry 15 to slot 18. The field list mirrors the
            // first loop, so a field added to one loop also has to be added to the other.
            int robotId = i + 3;

            m_dataMgr.robots[robotId].userid = serverSync.robotsSyncData[i].userid;
            m_dataMgr.robots[robotId].curhp = serverSync.robotsSyncData[i].curhp;
            m_dataMgr.robots[robotId].voltage = serverSync.robotsSyncData[i].voltage;
            m_dataMgr.robots[robotId].current = serverSync.robotsSyncData[i].current;
            m_dataMgr.robots[robotId].rssi = serverSync.robotsSyncData[i].rssi;
            m_dataMgr.robots[robotId].curPower = serverSync.robotsSyncData[i].curPower;
            m_dataMgr.robots[robotId].cachePower = serverSync.robotsSyncData[i].cachePower;
            m_dataMgr.robots[robotId].curSmallSpeed = serverSync.robotsSyncData[i].curSmallSpeed;
            m_dataMgr.robots[robotId].curSmallFreq = serverSync.robotsSyncData[i].curSmallFreq;
            m_dataMgr.robots[robotId].curSmallHeatEnergy = serverSync.robotsSyncData[i].curSmallHeatEnergy;
            m_dataMgr.robots[robotId].curSmallHeatEnergyCoolRate = serverSync.robotsSyncData[i].curSmallHeatEnergyCoolRate;
            m_dataMgr.robots[robotId].curBigSpeed = serverSync.robotsSyncData[i].curBigSpeed;
            m_dataMgr.robots[robotId].curBigFreq = serverSync.robotsSyncData[i].curBigFreq;
            m_dataMgr.robots[robotId].curBigHeatEnergy = serverSync.robotsSyncData[i].curBigHeatEnergy;
            m_dataMgr.robots[robotId].curBigHeatEnergyCoolRate = serverSync.robotsSyncData[i].curBigHeatEnergyCoolRate;
            m_dataMgr.robots[robotId].curExp = serverSync.robotsSyncData[i].curExp;
            m_dataMgr.robots[robotId].wifiModule = serverSync.robotsSyncData[i].power;
            m_dataMgr.robots[robotId].rfidNum = serverSync.robotsSyncData[i].rfidNum;
            m_dataMgr.robots[robotId].rfid0 = serverSync.robotsSyncData[i].rfid0;
            m_dataMgr.robots[robotId].rfid1 = serverSync.robotsSyncData[i].rfid1;
            m_dataMgr.robots[robotId].bloodNum = serverSync.robotsSyncData[i].bloodNum;
            m_dataMgr.robots[robotId].blood0 = serverSync.robotsSyncData[i].blood0;
            m_dataMgr.robots[robotId].blood1 = serverSync.robotsSyncData[i].blood1;
            m_dataMgr.robots[robotId].blood2 = serverSync.robotsSyncData[i].blood2;
            m_dataMgr.robots[robotId].shooterDetectNum = serverSync.robotsSyncData[i].shooterDetectNum;
            m_dataMgr.robots[robotId].shooterDetect0 = serverSync.robotsSyncData[i].shooterDetect0;
            m_dataMgr.robots[robotId].shooterDetect1 = serverSync.robotsSyncData[i].shooterDetect1;
            m_dataMgr.robots[robotId].shooterDetect2 = serverSync.robotsSyncData[i].shooterDetect2;
            m_dataMgr.robots[robotId].uwbNum = serverSync.robotsSyncData[i].uwbNum;
            m_dataMgr.robots[robotId].uwb = serverSync.robotsSyncData[i].uwb;
            m_dataMgr.robots[robotId].strikeNum = serverSync.robotsSyncData[i].strikeNum;
            m_dataMgr.robots[robotId].strike0 = serverSync.robotsSyncData[i].strike0;
            m_dataMgr.robots[robotId].strike1 = serverSync.robotsSyncData[i].strike1;
            m_dataMgr.robots[robotId].strike2 = serverSync.robotsSyncData[i].strike2;
            m_dataMgr.robots[robotId].strike3 = serverSync.robotsSyncData[i].strike3;
            m_dataMgr.robots[robotId].strike4 = serverSync.robotsSyncData[i].strike4;
            m_dataMgr.robots[robotId].strike5 = serverSync.robotsSyncData[i].strike5;
            m_dataMgr.robots[robotId].strike6 = serverSync.robotsSyncData[i].strike6;
            m_dataMgr.robots[robotId].strike7 = serverSync.robotsSyncData[i].strike7;
            m_dataMgr.robots[robotId].strike8 = serverSync.robotsSyncData[i].strike8;
            m_dataMgr.robots[robotId].strike9 = serverSync.robotsSyncData[i].strike9;
            m_dataMgr.robots[robotId].cameraNum = serverSync.robotsSyncData[i].cameraNum;
            m_dataMgr.robots[robotId].camera = serverSync.robotsSyncData[i].camera;
            m_dataMgr.robots[robotId].RebornRFID = serverSync.robotsSyncData[i].RebornRFID;
            m_dataMgr.robots[robotId].x = serverSync.robotsSyncData[i].x;
            m_dataMgr.robots[robotId].y = serverSync.robotsSyncData[i].y;
            m_dataMgr.robots[robotId].z = serverSync.robotsSyncData[i].z;
            m_dataMgr.robots[robotId].compass = serverSync.robotsSyncData[i].compass;
            m_dataMgr.robots[robotId].byAttackTotal = serverSync.robotsSyncData[i].byAttackTotal;
            m_dataMgr.robots[robotId].murderId = serverSync.robotsSyncData[i].murderId;
            m_dataMgr.robots[robotId].RTSHpChangeVal = serverSync.robotsSyncData[i].rtsDmgData;
            m_dataMgr.robots[robotId].buffSlots = serverSync.robotsSyncData[i].buffSlot.buffArray;
            m_dataMgr.robots[robotId].warningCredit = serverSync.robotsSyncData[i].warningCredit;
            m_dataMgr.robots[robotId].remaindReviveTime = serverSync.robotsSyncData[i].remaindReviveTime;
        }
    }

    void OnTeamData(RecvProtoEvent ev)
    {
        TeamNameAndLogos teamDatas = (TeamNameAndLogos)ev.proto;
        // Round counters, win records and both teams' metadata all come from this one message.
        m_dataMgr.totalRound = teamDatas.totalRound;
        m_dataMgr.currentRound = teamDatas.currentRound;
        for (int i = 0; i < 7; i++)
        {
            // Records are copied up to the first zero, at most 7 of them, and entries after that
            // zero keep the values they held before. Example: records 5, 9, 0, 4 copy only 5 and 9
            // into indices 0 and 1.
            if (teamDatas.records[i] != 0)
            {
                m_dataMgr.records[i] = teamDatas.records[i];
            }
            else
                break;
        }
        for (int i = 0; i < 2; ++i)
        {
            m_dataMgr.teamInfos[i].team_id = teamDatas.teamsInfo[i].team_id;
            // Name, draw, emblem and college fields arrive as byte arrays and are decoded as UTF-8
            // strings.
            m_dataMgr.teamInfos[i].team_name = Encoding.UTF8.GetString(teamDatas.teamsInfo[i].team_name);
            m_dataMgr.teamInfos[i].team_draw = Encoding.UTF8.GetString(teamDatas.teamsInfo[i].team_draw);
            m_dataMgr.teamInfos[i].emblem = Encoding.UTF8.GetString(teamDatas.teamsInfo[i].emblem);
            m_dataMgr.teamInfos[i].college_name = Encoding.UTF8.GetString(teamDatas.teamsInfo[i].college_name);
            m_dataMgr.teamInfos[i].college_logo = Encoding.UTF8.GetString(teamDatas.teamsInfo[i].college_logo);
            m_dataMgr.teamInfos[i].score = teamDatas.teamsInfo[i].score;
        }
    }
    void OnBuffNotify(RecvProtoEvent ev)
    {
    }
    /// <summary>
    /// Works as a toggle. The first GM event opens the widget. The next one closes it through
    /// ReturnEvent, unless its animation is still playing, in which case the event is dropped and
    /// the widget stays open.
    /// </summary>
    void OnGMEvent(GMEventNotify ev)
    {
        if (m_gmWidget == null)
        {
            m_gmWidget = UIWidgetFactory.Instance.CreateGMWidget();
            return;
        }
        else
        {
            GMWidget gmWidget = m_gmWidget.GetComponent<GMWidget>();
            if (gmWidget.isPlayingAnimation) return;
            gmWidget.ReturnEvent();
            // The reference is dropped here without calling Destroy, so the next GM event builds a
            // fresh widget through the factory.
            m_gmWidget = null;
        }
    }

    void OnServerBaseSync(RecvProtoEvent ev)
    {
        // Writes the id, type, level and the fix and rate values, which are kept separate from the
        // fields OnServerSync writes. It uses the same mapping from entries 0–7 and 8–15 to robot
        // slots 1–8 and 11–18.
        ServerBaseSync serverBaseSync = ev.proto as ServerBaseSync;
        //得到蓝方机器人数据
        for (int i = 0; i <= 7; ++i)
        {
            int robotId = i + 1;

            m_dataMgr.robots[robotId].id = serverBaseSync.robotsBaseSyncData[i].id;
            m_dataMgr.robots[robotId].type = serverBaseSync.robotsBaseSyncData[i].type;
            m_dataMgr.robots[robotId].level = serverBaseSync.robotsBaseSyncData[i].level;
            m_dataMgr.robots[robotId].fixHp = serverBaseSync.robotsBaseSyncData[i].fixHp;
            m_dataMgr.robots[robotId].cpuID = serverBaseSync.robotsBaseSyncData[i].cpuID;
            m_dataMgr.robots[robotId].fixPower = serverBaseSync.robotsBaseSyncData[i].fixPower;
            m_dataMgr.robots[robotId].fixSmallSpeed = serverBaseSync.robotsBaseSyncData[i].fixSmallSpeed;
            m_dataMgr.robots[robotId].fixSmallFreq = serverBaseSync.robotsBaseSyncData[i].fixSmallFreq;
            m_dataMgr.robots[robotId].fixSmallHeatEnergy = serverBaseSync.robotsBaseSyncData[i].fixSmallHeatEnergy;
            m_dataMgr.robots[robotId].fixSmallHeatEnergyCoolRate = serverBaseSync.robotsBaseSyncData[i].fixSmallHeatEnergyCoolRate;
            m_dataMgr.robots[robotId].fixBigSpeed = serverBaseSync.robotsBaseSyncData[i].fixBigSpeed;
            m_dataMgr.robots[robotId].fixBigFreq = serverBaseSync.robotsBaseSyncData[i].fixBigFreq;
            m_dataMgr.robots[robotId].fixBigHeatEnergy = serverBaseSync.robotsBaseSyncData[i].fixBigHeatEnergy;
            m_dataMgr.robots[robotId].fixBigHeatEnergyCoolRate = serverBaseSync.robotsBaseSyncData[i].fixBigHeatEnergyCoolRate;
            m_dataMgr.robots[robotId].expOffer = serverBaseSync.robotsBaseSyncData[i].expOffer;
            m_dataMgr.robots[robotId].fixExpUpgradeNeed = serverBaseSync.robotsBaseSyncData[i].fixExpUpgradeNeed;
            m_dataMgr.robots[robotId].fixExpAddRate = serverBaseSync.robotsBaseSyncData[i].fixExpAddRate;
            m_dataMgr.robots[robotId].curExpAddRate = serverBaseSync.robotsBaseSyncData[i].curExpAddRate;
            m_dataMgr.robots[robotId].fixRebornCD = serverBaseSync.robotsBaseSyncData[i].fixRebornCD;
            m_dataMgr.robots[robotId].curRebornCD = serverBaseSync.robotsBaseSyncData[i].curRebornCD;
        }
        //得到红方机器人数据
        for (int i = 8; i <= 15; ++i)
        {
            int robotId = i + 3;

            m_dataMgr.robots[robotId].id = serverBaseSync.robotsBaseSyncData[i].id;
            m_dataMgr.robots[robotId].type = serverBaseSync.robotsBaseSyncData[i].type;
            m_dataMgr.robots[robotId].level = serverBaseSync.robotsBaseSyncData[i].level;
            m_dataMgr.robots[robotId].fixHp = serverBaseSync.robotsBaseSyncData[i].fixHp;
            m_dataMgr.robots[robotId].cpuID = serverBaseSync.robotsBaseSyncData[i].cpuID;
            m_dataMgr.robots[robotId].fixPower = serverBaseSync.robotsBaseSyncData[i].fixPower;
            m_dataMgr.robots[robotId].fixSmallSpeed = serverBaseSync.robotsBaseSyncData[i].fixSmallSpeed;
            m_dataMgr.robots[robotId].fixSmallFreq = serverBaseSync.robotsBaseSyncData[i].fixSmallFreq;
            m_dataMgr.robots[robotId].fixSmallHeatEnergy = serverBaseSync.robotsBaseSyncData[i].fixSmallHeatEnergy;
            m_dataMgr.robots[robotId].fixSmallHeatEnergyCoolRate = serverBaseSync.robotsBaseSyncData[i].fixSmallHeatEnergyCoolRate;
            m_dataMgr.robots[robotId].fixBigSpeed = serverBaseSync.robotsBaseSyncData[i].fixBigSpeed;
            m_dataMgr.robots[robotId].fixBigFreq = serverBaseSync.robotsBaseSyncData[i].fixBigFreq;
            m_dataMgr.robots[robotId].fixBigHeatEnergy = serverBaseSync.robotsBaseSyncData[i].fixBigHeatEnergy;
            m_dataMgr.robots[robotId].fixBigHeatEnergyCoolRate = serverBaseSync.robotsBaseSyncData[i].fixBigHeatEnergyCoolRate;
            m_dataMgr.robots[robotId].expOffer = serverBaseSync.robotsBaseSyncData[i].expOffer;
            m_dataMgr.robots[robotId].fixExpUpgradeNeed = serverBaseSync.robotsBaseSyncData[i].fixExpUpgradeNeed;
            m_dataMgr.robots[robotId].fixExpAddRate = serverBaseSync.robotsBaseSyncData[i].fixExpAddRate;
            m_dataMgr.robots[robotId].curExpAddRate = serverBaseSync.robotsBaseSyncData[i].curExpAddRate;
            m_dataMgr.robots[robotId].fixRebornCD = serverBaseSync.robotsBaseSyncData[i].fixRebornCD;
            m_dataMgr.robots[robotId].curRebornCD = serverBaseSync.robotsBaseSyncData[i].curRebornCD;
        }
    }

    void OnFirstSyncAck(RecvProtoEvent ev)
    {
        FirstSync data = (FirstSync)ev.proto;
        // The first sync after connecting seeds game mode, progress, pause state, robot status
        // flags and client status in a single step.
        m_dataMgr.GameMode = data.gameMode;
        m_dataMgr.progress = data.battleFirstData.progress;
        m_dataMgr.isPaused = data.battleFirstData.isPaused;

        for (int i = 0; i < 16; ++i)
        {
            // Robot slots are keyed by the robotUserId inside each of the 16 entries rather than
            // by position in the array, so the order of the entries does not decide which robot is
            // updated.
            int id = data.robotstatus[i].robotUserId;
            m_dataMgr.robots[id].robotStatus.connState = data.robotstatus[i].connState;
            m_dataMgr.robots[id].robotStatus.joinState = data.robotstatus[i].joinState;
            m_dataMgr.robots[id].robotStatus.survivalState = data.robotstatus[i].survivalState;
            m_dataMgr.robots[id].robotStatus.deathSubState = data.robotstatus[i].deathSubState;
            m_dataMgr.robots[id].robotStatus.idConflict = data.robotstatus[i].idConflict;
            m_dataMgr.robots[id].robotStatus.moduleOnline = data.robotstatus[i].moduleOnline;
            m_dataMgr.robots[id].robotStatus.wifiWeak = data.robotstatus[i].wifiWeak;
            m_dataMgr.robots[id].robotStatus.batteryLow = data.robotstatus[i].batteryLow;
        }
        // Client status fills slots 1–6 from entries 0–5 and slots 11–16 from entries 6–11 (i −
        // 5), the same layout OnAllClientStatus uses.
        for (int i = 1; i <= 6; ++i)
        {
            m_dataMgr.clientStatusData[i] = data.clinetStatus[i - 1];
        }
        for (int i = 11; i <= 16; ++i)
        {
            m_dataMgr.clientStatusData[i] = data.clinetStatus[i - 5];
        }

        // The connection message is logged only after all the state above is copied. Progress is
        // then sent once, so listeners get it without waiting for a separate progress message.
        LogManager.AddSucLog("已连接至服务器", LogType.System);

        //发送一次当前进度
        GameProgressNotify res = new GameProgressNotify();
        res.curProgress = m_dataMgr.progress;
        res.isPause = m_dataMgr.isPaused;
        ThreadPool.MainLoop.SendMessage<GameProgressNotify>(res);
    }

    void OnRuneSync(RecvProtoEvent ev)
    {
        AttackRuneStatusSyncData data = (AttackRuneStatusSyncData)ev.proto;
        for (int i = 0; i < 2; ++i)
        {
            // The two-entry payload is shifted up by one, so entry 0 fills slot 1 and entry 1
            // fills slot 2. The magazine, base device and fire point handlers use the same shift.
            m_dataMgr.attackRuneStatus[i + 1].status = data.attackRuneStatus[i].status;
            m_dataMgr.attackRuneStatus[i + 1].online = data.attackRuneStatus[i].online;
            m_dataMgr.attackRuneStatus[i + 1].robotID = data.attackRuneStatus[i].robotID;
            m_dataMgr.attackRuneStatus[i + 1].teamid = data.attackRuneStatus[i].teamid;
            m_dataMgr.attackRuneStatus[i + 1].round = data.attackRuneStatus[i].round;
            m_dataMgr.attackRuneStatus[i + 1].remainTime = data.attackRuneStatus[i].remainTime;
        }
    }
    void OnMagazineSync(RecvProtoEvent ev)
    {
        MagazineStatusSyncData data = (MagazineStatusSyncData)ev.proto;
        for (int i = 0; i < 2; ++i)
        {
            m_dataMgr.magazineStatus[i + 1].status = data.magazineStatus[i].status;
            m_dataMgr.magazineStatus[i + 1].online = data.magazineStatus[i].online;
            m_dataMgr.magazineStatus[i + 1].curBullet = data.magazineStatus[i].curBullet;
            m_dataMgr.magazineStatus[i + 1].TotalBullet = data.magazineStatus[i].TotalBullet;
            m_dataMgr.magazineStatus[i + 1].priErrorCode = data.magazineStatus[i].priErrorCode;
            m_dataMgr.magazineStatus[i + 1].subErrorCode = data.magazineStatus[i].subErrorCode;
        }
    }

    void OnBaseRobotDevSync(RecvProtoEvent ev)
    {
        BaseRobotDevStatusSyncData data = (BaseRobotDevStatusSyncData)ev.proto;
        for (int i = 0; i < 2; ++i)
        {
            m_dataMgr.baseRobotDevStatus[i + 1].status = data.baseRobotDevStatus[i].status;
            m_dataMgr.baseRobotDevStatus[i + 1].online = data.baseRobotDevStatus[i].online;
            m_dataMgr.baseRobotDevStatus[i + 1].base_moto_one_status = data.baseRobotDevStatus[i].base_moto_one_status;
            m_dataMgr.baseRobotDevStatus[i + 1].base_moto_one_block_status = data.baseRobotDevStatus[i].base_moto_one_block_status;
            m_dataMgr.baseRobotDevStatus[i + 1].base_moto_one_online_status = data.baseRobotDevStatus[i].base_moto_one_online_status;
            m_dataMgr.baseRobotDevStatus[i + 1].base_moto_two_status = data.baseRobotDevStatus[i].base_moto_two_status;
            m_dataMgr.baseRobotDevStatus[i + 1].base_moto_two_block_status = data.baseRobotDevStatus[i].base_moto_two_block_status;
            m_dataMgr.baseRobotDevStatus[i + 1].base_moto_two_online_status = data.baseRobotDevStatus[i].base_moto_two_online_status;
            m_dataMgr.baseRobotDevStatus[i + 1].base_moto_three_status = data.baseRobotDevStatus[i].base_moto_three_status;
            m_dataMgr.baseRobotDevStatus[i + 1].base_moto_three_block_status = data.baseRobotDevStatus[i].base_moto_three_block_status;
            m_dataMgr.baseRobotDevStatus[i + 1].base_moto_three_online_status = data.baseRobotDevStatus[i].base_moto_three_online_status;
        }
    }

    void OnGroundLightSync(RecvProtoEvent ev)
    {
        GroundLightStatusSyncData data = (GroundLightStatusSyncData)ev.proto;
        for (int i = 0; i < 10; ++i)
        {
            // Unlike the two-entry device syncs, ground lights keep the payload index: 10 entries
            // are copied to indices 0–9 one for one.
            m_dataMgr.groundLightStatus[i] = data.groundLightStatus[i];
        }
    }

    void OnGameModeSync(RecvProtoEvent ev)
    {
        // A null payload is ignored, so the previously stored game mode stays in effect.
        if (ev.proto == null) return;
        GameModeSync data = (GameModeSync)ev.proto;
        m_dataMgr.GameMode = data.GameMode;
    }

    void OnFirePointSync(RecvProtoEvent ev)
    {
        FirePointStatusSyncData data = (FirePointStatusSyncData)ev.proto;
        for (int i = 0; i < 2; ++i)
        {
            m_dataMgr.firePointStatus[i + 1].status = data.firePointStatus[i].status;
            m_dataMgr.firePointStatus[i + 1].online = data.firePointStatus[i].online;
            m_dataMgr.firePointStatus[i + 1].currentHp = data.firePointStatus[i].currentHp;
            m_dataMgr.firePointStatus[i + 1].totalHp = data.firePointStatus[i].totalHp;
            m_dataMgr.firePointStatus[i + 1].curRobot = data.firePointStatus[i].curRobot;
            m_dataMgr.firePointStatus[i + 1].errorCode = data.firePointStatus[i].errorCode;
        }
    }

    void OnRobotConnectStatusSync(RecvProtoEvent ev)
    {
        if (ev.proto == null) return;
        RobotConnectStatusSync data = (RobotConnectStatusSync)ev.proto;
        int robotID = data.robotID;
    }

    void OnClientStatus(RecvProtoEvent ev)
    {
        ClientStatusSync data = (ClientStatusSync)ev.proto;
        // clientID is offset by 40 to find the slot, so clientID 41 writes slot 1 and clientID 56
        // writes slot 16.
        m_dataMgr.clientStatusData[data.clientID - 40] = data.status;
    }

    void OnAllClientStatus(RecvProtoEvent ev)
    {
        AllClientStatusSync data = (AllClientStatusSync)ev.proto;
        for (int i = 1; i <= 6; ++i)
        {
            m_dataMgr.clientStatusData[i] = data.status[i - 1];
        }
        for (int i = 11; i <= 16; ++i)
        {
            // i − 11 + 6 maps slot 11 to entry 6 and slot 16 to entry 11, so status needs at least
            // 12 entries.
            m_dataMgr.clientStatusData[i] = data.status[i - 11 + 6];
        }
    }

    void CheckServerUIOffline()
    {
        // Time is counted only while LoginStatus is 1. Example at 60 fps: about 180 frames without
        // a ServerSync push the total past 3 seconds, the connection is closed and the counter
        // restarts from 0.
        if (m_dataMgr.LoginStatus == 1)
        {
            ServerOverTime += Time.deltaTime;
            if (ServerOverTime > 3)
            {
                ServerOverTime = 0;
                NetManager.Instance.CloseConnect();
            }
        }
    }

    /// <summary>
    /// ICRA比赛结果验证
    /// </summary>
    /// <param name="ev"></param>
    void OnICRAResultSync(RecvProtoEvent ev)
    {
        // Copies each result field into DataManager.ICRAResult before the result widget is opened
        // from its prefab path.
        ICRAResultSync data = (ICRAResultSync)ev.proto;
        m_dataMgr.ICRAResult.gameLeftTime = data.gameLeftTime;
        m_dataMgr.ICRAResult.blueTeamDamage = data.blueTeamDamage;
        m_dataMgr.ICRAResult.redTeamDamage = data.redTeamDamage;
        m_dataMgr.ICRAResult.teamName = data.teamName;
        m_dataMgr.ICRAResult.attendRobotNumber = data.attendRobotNumber;
        m_dataMgr.ICRAResult.round = data.round;
        m_dataMgr.ICRAResult.score = data.score;
        PannelManager.CreatePannel("Prefabs/ICRAValidateWidget/ICRAResultWidget");
    }

    /// <summary>
    /// Frame time accumulated for the power sampler between samples.
    /// </summary>
    private float m_powerRecordTime = 0;
    void RecordRobotPowerData()
    {
        m_powerRecordTime += Time.deltaTime;
        // Subtracting 0.1 instead of zeroing keeps the leftover time. Example: with deltaTime
        // 0.016, the total passes 0.1 on the seventh frame at 0.112 and 0.012 remains. Only one
        // sample is taken per frame, so a long frame is caught up over the frames that follow.
        if (m_powerRecordTime > 0.1f)
        {
            ///< 循环0.1秒录入机器人功率数据
            m_powerRecordTime -= 0.1f;
            // Timestamp in seconds within the current hour: a clock reading of 34:56.789 gives
            // 34·60 + 56 + 0.789 = 2096.789. The value drops back near 0 when the hour rolls over.
            float seconds = System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second + System.DateTime.Now.Millisecond * 0.001f;
            Vector2 thresholdPower = new Vector2(seconds, m_dataMgr.powerThreashold);
            // The threshold series keeps the newest 120 samples, about 12 seconds at 10 samples
            // per second. Each robot's series keeps the newest 100, about 10 seconds.
            if (m_dataMgr.powerThreashlodSeries.Count >= 120)
            {
                m_dataMgr.powerThreashlodSeries.Dequeue();
            }
            m_dataMgr.powerThreashlodSeries.Enqueue(thresholdPower);
            // The sampled slots match the sync mapping, 1–8 and 11–18, so robotsPower must hold a
            // queue at each of those indices.
            for (int i = 1; i <= 8; ++i)
            {
                Vector2 power = new Vector2(seconds, m_dataMgr.robots[i].curPower);
                if (m_dataMgr.robotsPower[i].Count >= 100)
                {
                    m_dataMgr.robotsPower[i].Dequeue();
                }
                m_dataMgr.robotsPower[i].Enqueue(power);
            }
            for (int i = 11; i <= 18; ++i)
            {
                Vector2 power = new Vector2(seconds, m_dataMgr.robots[i].curPower);
                if (m_dataMgr.robotsPower[i].Count >= 100)
                {
                    m_dataMgr.robotsPower[i].Dequeue();
                }
                m_dataMgr.robotsPower[i].Enqueue(power);
            }
        }
    }

    void OnSupplySync(RecvProtoEvent ev)
    {
        SupplyStatusSync data = (SupplyStatusSync)ev.proto;
        // Supply ids 32–35 go to slots 1–4, and a message with any other id is ignored.
        if (data.supplyId == 32)
        {
            m_dataMgr.supplyStatus[1] = data;
        }
        else if (data.supplyId == 33)
        {
            m_dataMgr.supplyStatus[2] = data;
        }
        else if (data.supplyId == 34)
        {
            m_dataMgr.supplyStatus[3] = data;
        }
        else if (data.supplyId == 35)
        {
            m_dataMgr.supplyStatus[4] = data;
        }
    }

    void OnRuneInfoSync(RecvProtoEvent ev)
    {
        RuneSync data = (RuneSync)ev.proto;
        // Rune ids 22 and 23 fill slots 1 and 2. Both checks are separate ifs, and any other id is
        // dropped.
        if (data.runeId == 22)
        {
            m_dataMgr.runeInfo[1] = data;
        }
        if (data.runeId == 23)
        {
            m_dataMgr.runeInfo[2] = data;
        }
    }

    void OnElevatorSync(RecvProtoEvent ev)
    {
        // The single elevator message replaces the stored one as a whole.
        m_dataMgr.elevatorInfo = (ElevatorSync)ev.proto;
    }

    void OnAirportSync(RecvProtoEvent ev)
    {
        AirportSync data = (AirportSync)ev.proto;
        // Plane ids 24 and 25 fill slots 1 and 2, and other ids are dropped.
        if (data.planeId == 24)
        {
            m_dataMgr.airportInfo[1] = data;
        }
        if (data.planeId == 25)
        {
            m_dataMgr.airportInfo[2] = data;
        }
    }

    void OnSafetySync(RecvProtoEvent ev)
    {
        SafetySync data = (SafetySync)ev.proto;
        // Safety ids 1 and 2 keep their own number as the slot, and other ids are dropped.
        if (data.id == 1)
        {
            m_dataMgr.safetyInfo[1] = data;
        }
        if (data.id == 2)
        {
            m_dataMgr.safetyInfo[2] = data;
        }
    }
    #endregion
}
