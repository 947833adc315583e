/*
 * Tracks arena devices and a defense point. Safety_Lift records one lift's online status and last
 * report, and sends it commands. ElevatorEnv, a lazily created single instance, turns rise/fall
 * arrays into one bitmask command on progress changes and at 180 s of progress 5. It also forwards
 * control requests, watches heartbeats and syncs to the server UI each second.
 * DefenseBonusLocManager accepts RFID reads while active and grants a team buff after 5 s of
 * occupation with no gap over 2 s.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// Ids 26, 27, 30 and 31 get a label; any other id leaves label null.
/// </summary>
public class Safety_Lift : GameServiceObject
{
    private int userid;
    private bool onlineState;
    private bool m_needShowOnline;
    public LiftReport report;
    private string label;
    private float m_offlineTiming;


    public Safety_Lift(int _userid)
    {
        userid = _userid;
        if (userid == 26) label = "红方飞机安全绳1号升降机";
        if (userid == 27) label = "红方飞机安全绳2号升降机";
        if (userid == 30) label = "蓝方飞机安全绳1号升降机";
        if (userid == 31) label = "蓝方飞机安全绳2号升降机";
    }

    public override void Start()
    {
        onlineState = false;
        m_needShowOnline = true;
    }

    public override void Update()
    {
        // The timeout only runs while online. More than 3 s without SetOnline(true, ...) switches
        // the lift offline.
        if (onlineState)
        {
            m_offlineTiming += GameService.deltaTime;
            if (m_offlineTiming > 3.0f) SetOnline(false);
        }
    }

    public void SetOnline(bool online)
    {
        // The one-argument overload always clears report.
        SetOnline(online, null);
    }

    public void SetOnline(bool online, LiftReport rep)
    {
        // Overwritten on every call, including going offline.
        report = rep;
        onlineState = online;
        if (online)
        {
            m_offlineTiming = 0;
            // The online message is logged once per offline-to-online change, while going offline
            // logs on every call.
            if (m_needShowOnline)
            {
                m_needShowOnline = false;
                Shell.LogSuc_Debug(LogType.Log_All, userid, label + "上线");
            }
        }
        else
        {
            m_offlineTiming = 0;
            m_needShowOnline = true;
            Shell.LogSuc_Debug(LogType.Log_All, userid, label + "下线");
        }
    }

    public void ControlLift(LiftCommand cmd)
    {
        LiftControlReq req = new LiftControlReq();
        // The command value is sent as one byte, reliably, to this lift's userid.
        req.cmd = (byte)cmd;
        PostUDPReliableProto(ProtoDef.Safety_LiftControl, req, userid);
    }

}

/// <summary>
/// 飞机停留停机坪控制类型
/// </summary>
public class AirParkingCtrlType
{
    /// <summary>
    /// auto状态
    /// </summary>
    public const byte auto = 0;
    /// <summary>
    /// 机关控制
    /// </summary>
    public const byte serverCtrl = 1;
}
/// <summary>
/// 飞机停留停机坪错误类型
/// </summary>
public class AirParkErrorType
{
    /// <summary>
    /// 正常
    /// </summary>
    public const byte normal = 0;
    /// <summary>
    /// 警告
    /// </summary>
    public const byte warning = 1;
    /// <summary>
    /// 错误
    /// </summary>
    public const byte error = 2;
}


public class ElevatorEnv : GameServiceObject
{
    private static ElevatorEnv m_ins;
    public static ElevatorEnv Instance
    {
        get
        {
            // Created on first access, and that same instance is returned afterwards.
            if (m_ins == null) m_ins = new ElevatorEnv();
            return m_ins;
        }
    }

    private DataManager m_data;

    private byte[] riseArr;
    private byte[] fallArr;


    public const byte fall = 0;
    public const byte rise = 1;
    private float m_timing;
    private float m_offlineTiming;

    private bool m_needShowOnline;
    private ElevatorReport m_report;
    /// <summary>
    /// Guards the 180 s rise so it fires once per progress notification.
    /// </summary>
    bool b3minuteUp;

    public override void Start()
    {
        b3minuteUp = true;
        m_needShowOnline = true;
        m_data = DataManager.Instance;
        // maxEleLenght is a field initializer (9), so it is already set when Start runs.
        riseArr = new byte[maxEleLenght];
        fallArr = new byte[maxEleLenght];
        for (int i = 0; i < maxEleLenght; i++)
        {
            riseArr[i] = rise;
            fallArr[i] = fall;
        }
        AddEvent(ProtoDef.ElevatorReport, OnElevatorReport);
        AddEvent(ProtoDef.ElevatorSetSingle, OnElevatorEnvControl_Single);
        AddEvent(ProtoDef.ElevatorSetAll, OnElevatorEnvControl);
        AddEvent(EventDef.NotifyGameProgress, OnNotifyGameProgress);
    }


    public override void Update()
    {
        m_timing += GameService.deltaTime;
        if (m_timing > 1.0f) ElevatorSync();
        // The heartbeat timeout only runs while a report is held. After 3 s the report is dropped
        // and the offline message is logged once.
        if (m_report != null)
        {
            m_offlineTiming += GameService.deltaTime;
            if (m_offlineTiming > 3.0f)
            {
                m_report = null;
                m_needShowOnline = true;
                Shell.LogWarning_Debug(LogType.Log_All, 21, "资源岛升降机离线");
            }
        }

        if (m_data.progress == 5)
        {
            // At 180 s into progress 5, all nine rise once. b3minuteUp then blocks repeats until
            // the next progress notification.
            if (m_data.passTime >= 180.0f && b3minuteUp)
            {
                b3minuteUp = false;
                PostRecv(riseArr);
                Shell.LogWarning_Game(LogType.Log_All, 21, "升降机启动");
                ElevatorNotice();
            }
        }
    }

    private void OnElevatorReport(RecvProtoEvent ev)
    {
        ElevatorReport rep = (ElevatorReport)ev.proto;
        m_report = rep;
        m_offlineTiming = 0;
        if (m_needShowOnline)
        {
            m_needShowOnline = false;
            Shell.LogWarning_Debug(LogType.Log_All, 21, "资源岛升降机上线");
        }
    }

    private void OnNotifyGameProgress(NotifyGameProgressEvent ev)
    {
        // Any progress notification re-arms the 180 s trigger.
        b3minuteUp = true;
        if (ev.progress == 5)
        {
            // Entering progress 5 raises positions 0, 4 and 8 and lowers the rest.
            PostRecv(new byte[9] { rise, fall, fall, fall, rise, fall, fall, fall, rise });
            Shell.LogWarning_Game(LogType.Log_All, 21, "升降机启动");
            ElevatorNotice();
        }
        // Progress 3 or 4 lowers all of them, and progress 6 or 2 raises all of them.
        if (ev.progress == 3 || ev.progress == 4)
        {
            PostRecv(fallArr);
            Shell.LogWarning_Game(LogType.Log_All, 21, "升降机降落");
        }
        if (ev.progress == 6 || ev.progress == 2)
        {
            PostRecv(riseArr);
        }
    }

    private void OnElevatorEnvControl(RecvProtoEvent ev)
    {
        ElevatorControl_All proto = (ElevatorControl_All)ev.proto;
        // Forwarded unchanged to device 21 and mirrored to the simulator.
        PostProto(ProtoDef.ElevatorControl_All, proto, 21);
        NetObjectManager.TryNotifySimulatorDev(ProtoDef.ElevatorControl_All, proto, 21);
    }

    private void OnElevatorEnvControl_Single(RecvProtoEvent ev)
    {
        ElevatorControl_Single proto = (ElevatorControl_Single)ev.proto;
        PostProto(ProtoDef.ElevatorControl_Single, proto, 21);
        NetObjectManager.TryNotifySimulatorDev(ProtoDef.ElevatorControl_Single, proto, 21);
    }

    private int maxEleLenght = 9;

    private void PostRecv(byte[] stateArr)
    {
        ushort commandbit = 0x00;
        // Each array index becomes a bit position in a 16-bit word: 0 is written for fall and 1
        // for rise. Entries past index 15 are ignored, and other values leave the bit at its
        // initial 0.
        for (byte i = 0; i < stateArr.Length; i++)
        {
            if (i >= 16)
            {
                break;
            }
            else
            {
                if (stateArr[i] == fall)
                    ProtoManager.SetBitValueFromUInt16(ref commandbit, 0, i, 1);
                if (stateArr[i] == rise)
                    ProtoManager.SetBitValueFromUInt16(ref commandbit, 1, i, 1);
            }
        }
        ElevatorControl_All command = new ElevatorControl_All();
        command.control = commandbit;
        PostProto(ProtoDef.ElevatorControl_All, command, 21);
        NetObjectManager.TryNotifySimulatorDev(ProtoDef.ElevatorControl_All, command, 21);
    }

    private void ElevatorSync()
    {
        m_timing = 0;
        ElevatorSync pro = new ElevatorSync();
        // Reports connect 0 with no report when no heartbeat has been seen in the last 3 s.
        if (m_report == null) pro.connect = 0;
        else
        {
            pro.connect = 1;
            pro.report = m_report;
        }
        PostProto(ProtoDef.ElevatorSync, pro, UserID.ServerUI);
    }

    private void ElevatorNotice()
    {
        ElevatorNotify notify = new ElevatorNotify();
        // The state array is sent as maxEleLenght zero bytes.
        notify.state = new byte[maxEleLenght];
        PostProto(ProtoDef.ElevatorNotify, notify, UserID.CLIENTS_ALL);
    }

}


/// <summary>
/// An RFID filter for a capture point. Accept marks occupation, and Update accumulates occupation
/// time until it either times out or activates the team buff.
/// </summary>
public class DefenseBonusLocManager : BaseLocationManager, IRfidFilter
{
    public enum ICRADefenceLocState
    {
        Inactive,
        Activating,
        Activated,
    }

    public ICRADefenceLocState state;

    public bool bActive = false;

    public DefenseBonusLocManager(LocEffectEnum _effect, int _rfidid, List<string> _buffkeys)
    {
        effect = _effect;
        rfidId = _rfidid;
        buffkeys = _buffkeys;
    }

    public bool bActivating = false;

    public bool Accept(int robotid)
    {
        // Reads are rejected while inactive. Activation sets bActive false, so further reads are
        // rejected until bActive is set true again.
        if (!bActive)
            return false;

        bActivating = true;
        // Each accepted read restarts the 2 s leave window and sends env event 191.
        leavingTime = 0;
        state = ICRADefenceLocState.Activating;
        StudentInterface.SendEnvEvent(191);
        Shell.LogInfo_Debug(LogType.Log_Debug, 0, "ICRA占领中");
        return true;
    }

    public float leavingTime = 0;

    private float activeTime = 0;

    public override void Update()
    {
        if (bActive)
        {
            if (bActivating)
            {
                state = ICRADefenceLocState.Activating;
                activeTime += GameService.deltaTime;
                leavingTime += GameService.deltaTime;
                // More than 2 s without an accepted read counts as leaving. The timers and state
                // reset, and the return skips the activation check.
                if (leavingTime > 2)
                {
                    bActivating = false;
                    leavingTime = 0;
                    activeTime = 0;
                    state = ICRADefenceLocState.Inactive;
                    Shell.LogInfo_Debug(LogType.Log_Debug, 0, "{0}方ICRA已离开", effect);
                    StudentInterface.SendEnvEvent(191);
                    return;
                }
                // 5 s of occupation with no gap over 2 s activates. For example, reads every
                // second activate after 5 s, while a 3 s gap at 4 s restarts from 0.
                if (activeTime >= 5f)
                {
                    bActive = false;
                    activeTime = 0;
                    state = ICRADefenceLocState.Activated;
                    Shell.LogInfo_Debug(LogType.Log_Debug, 0, "{0}方ICRA防御符激活", effect);
                    if (effect == LocEffectEnum.Red)
                    {
                        // Red grants the buff to robot ids 1 to 7 and Blue to ids 11 to 17,
                        // skipping null slots.
                        for (int i = 1; i < 8; i++)
                        {
                            if (RobotManager.Instance.robots[i] != null)
                            {
                                RobotManager.Instance.AddBuffInTop(i, "ICRA小能量正符");
                            }
                        }
                    }
                    else if (effect == LocEffectEnum.Blue)
                    {
                        for (int i = 11; i < 18; i++)
                        {
                            if (RobotManager.Instance.robots[i] != null)
                            {
                                RobotManager.Instance.AddBuffInTop(i, "ICRA小能量正符");
                            }
                        }
                    }

                    StudentInterface.SendEnvEvent(191);
                }
            }
        }
    }
}
