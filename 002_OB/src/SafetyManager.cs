/// <summary>
/// Coordinates each team's two lifts and one flycat safety device. SafetyManager passes every lift
/// or flycat report to the device object for the sender's user ID, and once a second it posts each
/// team's device states to the server UI. It also turns server control commands and game-progress
/// events into lift and flycat commands. A recycle runs as a RecycleAction: creating one raises the
/// team's lifts, and SafetyManager.Update then polls it each frame until an error, or a completed
/// flycat recycle, makes it clear its own slot. Safety_Flycat's Update marks the unit offline after
/// more than three seconds without a report, and this discards the stored report.
/// </summary>
public class RecycleAction//控制回收
{
    private TeamID userTeam;
    public RecycleAction(TeamID team)
    {
        userTeam = team;                    //1、关联TEAM
        SafetyManager.UpLift(team);         //2、升起升降梯
    }

    //用update的方式，检测什么时候升降梯升起来了，然后进入下一股人
    public void Update()
    {
        // States are read fresh on every poll. A device with no stored report reads as Error, so a
        // unit that has gone offline ends the recycle at once.
        LiftState lift1 = SafetyManager.GetLift1CurrentState(userTeam);
        LiftState lift2 = SafetyManager.GetLift2CurrentState(userTeam);
        FlycatState cat = SafetyManager.GetFlycatCurrentState(userTeam);//3、等待所有东西上升到各自最高的位置

        if (lift1 == LiftState.Error || lift2 == LiftState.Error || cat == FlycatState.Error)//4、如果出错了，摧毁自己
        {
            // This only clears the team's slot in SafetyManager, which allows a new recycle for
            // that team to start. The lifts are left in whatever state they are in.
            SafetyManager.DestoryRecycle(this);//4、--------
        }

        else if (lift1 == LiftState.Up && lift2 == LiftState.Up && cat != FlycatState.None)//5、当所有东西都升起上去了时
        {
            // This branch is reached only after both lifts report Up and the flycat reports a
            // state other than None. Until then the action does nothing and waits for the next
            // poll.
            if (cat == FlycatState.Recycled)//7、如果飞猫已经回旋完成了，就代表这阵地处理完成
            {
                // A successful recycle leaves the team's lifts lowered. The error path above does
                // not lower them.
                SafetyManager.DownLift(userTeam);//7、下放升降梯
                SafetyManager.DestoryRecycle(this);//7、
            }
            else
            {
                // This request is sent again on every poll until the flycat reports Recycled,
                // because nothing records that it has already been sent.
                SafetyManager.RecycleFlycat(userTeam);//6、请求飞猫进行回收管理
            }
        }
    }
}

public class SafetyManager : GameServiceObject
{
    private static SafetyManager m_ins;
    /// <summary>
    /// Created on first access. The static helpers below all go through this instance.
    /// </summary>
    public static SafetyManager Instance
    {
        get
        {
            if (m_ins == null)
                m_ins = new SafetyManager();
            return m_ins;
        }
    }


    /// <summary>
    /// Red devices use user IDs 26, 27 and 36, and blue devices use 30, 31 and 37. Each is null
    /// until Start creates it, and the handlers and static helpers use them without null checks, so
    /// Start must run before any of those are called.
    /// </summary>
    Safety_Lift redlist1 = null;
    Safety_Lift redlist2 = null;
    Safety_Flycat redcat = null;

    Safety_Lift bluelist1 = null;
    Safety_Lift bluelist2 = null;
    Safety_Flycat bluecat = null;


    /// <summary>
    /// At most one recycle runs per team. RecycleEnv fills these slots, and DestoryRecycle clears
    /// them.
    /// </summary>
    RecycleAction redcycle = null;
    public RecycleAction bluecycle = null;

    private SafetyManager()
    {

    }

    public override void Start()
    {
        // The numbers are the units' user IDs. The report handlers below route incoming reports by
        // the same numbers.
        redlist1 = new Safety_Lift(26);
        redlist2 = new Safety_Lift(27);
        redcat = new Safety_Flycat(36);

        bluelist1 = new Safety_Lift(30);
        bluelist2 = new Safety_Lift(31);
        bluecat = new Safety_Flycat(37);


        // Server control requests and game-progress events drive commands. Lift and flycat reports
        // update the stored device states.
        AddEvent(ProtoDef.SafetyCtrl, OnServerControlReq);
        AddEvent(EventDef.NotifyGameProgress, OnGameProgress);

        AddEvent(ProtoDef.Safety_LiftReport, OnLiftReport);
        AddEvent(ProtoDef.Safety_FlycatReport, OnFlycatReport);
    }


    /// <summary>
    /// Seconds since the last sync. SyncEnv sends once this value exceeds one second, then restarts
    /// from 0.
    /// </summary>
    float m_syncTiming = 0f;
    public override void Update()
    {
        SyncEnv();

        // Either action may clear its own slot during its Update. Each slot is checked again
        // before it is used.
        if (redcycle != null) redcycle.Update();
        if (bluecycle != null) bluecycle.Update();
    }

    #region 安全系统同步
    void SyncEnv()                                  //把机器人会自动上报的安全系统情况，同步给resourceServer
    {
        m_syncTiming += GameService.deltaTime;
        // Resetting to 0 drops any overshoot. With 0.3 s frames the count reaches 0.3, 0.6, 0.9
        // and 1.2, so the sync fires on the fourth frame and the next count starts again from
        // zero.
        if (m_syncTiming > 1.00f)
        {
            m_syncTiming = 0f;

            SafetySync sr = new SafetySync();
            SafetySync sb = new SafetySync();

            // id 1 marks the red snapshot and id 2 the blue one. They are posted as two separate
            // messages.
            sr.id = 1;
            sb.id = 2;

            // A device with no stored report is sent as not connected (0), and its state and error
            // fields are left unset. Otherwise the latest report's state and error are copied.
            if (redlist1.report == null)
                sr.lift1Connect = 0;
            else
            {
                sr.lift1Connect = 1;
                sr.lift1State = redlist1.report.state;
                sr.lift1Error = redlist1.report.error;
            }

            if (redlist2.report == null)
                sr.lift2Connect = 0;
            else
            {
                sr.lift2Connect = 1;
                sr.lift2State = redlist2.report.state;
                sr.lift2Error = redlist2.report.error;
            }

            if (redcat.report == null)
                sr.flycatConnect = 0;
            else
            {
                sr.flycatConnect = 1;
                sr.flycatState = redcat.report.state;
                sr.catError = redcat.report.error;
            }


            // The blue team's three devices are filled in exactly as the red team's are above.
            if (bluelist1.report == null)
                sb.lift1Connect = 0;
            else
            {
                sb.lift1Connect = 1;
                sb.lift1State = bluelist1.report.state;
                sb.lift1Error = bluelist1.report.error;
            }

            if (bluelist2.report == null)
                sb.lift2Connect = 0;
            else
            {
                sb.lift2Connect = 1;
                sb.lift2State = bluelist2.report.state;
                sb.lift2Error = bluelist2.report.error;
            }

            if (bluecat.report == null)
                sb.flycatConnect = 0;
            else
            {
                sb.flycatConnect = 1;
                sb.flycatState = bluecat.report.state;
                sb.catError = bluecat.report.error;
            }

            PostProto(ProtoDef.SafetySync, sr, UserID.ServerUI);//红方的状态
            PostProto(ProtoDef.SafetySync, sb, UserID.ServerUI);//蓝方的状态
        }
    }
    #endregion



    void OnGameProgress(NotifyGameProgressEvent ev)
    {
        // Progress values 3, 4 and 5 each lower every lift and reset both flycats. Any other value
        // is ignored.
        if (ev.progress == 5 || ev.progress == 3 || ev.progress == 4)
        {
            ResetEnv(TeamID.All);
        }
    }


    #region 安全系统汇报

    /// <summary>
    /// Reports are routed by sender user ID, and a lift report from any other ID is dropped. Each
    /// accepted report replaces the device's stored report and marks the device online.
    /// </summary>
    void OnLiftReport(RecvProtoEvent ev)
    {
        ProtoV1Header header = (ProtoV1Header)ev.header;
        LiftReport rep = (LiftReport)ev.proto;

        if (ev.userid == 26) redlist1.SetOnline(true, rep);
        if (ev.userid == 27) redlist2.SetOnline(true, rep);

        if (ev.userid == 30) bluelist1.SetOnline(true, rep);
        if (ev.userid == 31) bluelist2.SetOnline(true, rep);
    }

    void OnFlycatReport(RecvProtoEvent ev)
    {
        ProtoV1Header header = (ProtoV1Header)ev.header;
        FlycatReport rep = (FlycatReport)ev.proto;

        // Only IDs 36 and 37 are accepted. A report from either one keeps that flycat's offline
        // timer from running out.
        if (ev.userid == 36) redcat.SetOnline(true, rep);
        if (ev.userid == 37) bluecat.SetOnline(true, rep);
    }
    #endregion

    #region 安全系统获取自身信息
    /// <summary>
    /// Returns Error when the team is neither Red nor Blue, and also when no report is stored.
    /// Error therefore covers a lift that has never reported or has gone offline. Otherwise the
    /// report's raw state is cast to LiftState.
    /// </summary>
    public static LiftState GetLift1CurrentState(TeamID team)
    {
        if (team == TeamID.Red)
        {
            if (Instance.redlist1.report == null) return LiftState.Error;
            else return (LiftState)Instance.redlist1.report.state;
        }
        else if (team == TeamID.Blue)
        {
            if (Instance.bluelist1.report == null) return LiftState.Error;
            else return (LiftState)Instance.bluelist1.report.state;
        }
        else
            return LiftState.Error;
    }

    public static LiftState GetLift2CurrentState(TeamID team)
    {
        if (team == TeamID.Red)
        {
            if (Instance.redlist2.report == null) return LiftState.Error;
            else return (LiftState)Instance.redlist2.report.state;
        }
        else if (team == TeamID.Blue)
        {
            if (Instance.bluelist2.report == null) return LiftState.Error;
            else return (LiftState)Instance.bluelist2.report.state;
        }
        else
            return LiftState.Error;
    }

    /// <summary>
    /// Follows the same rules as the lift getters: a missing report or a team other than Red or
    /// Blue gives Error.
    /// </summary>
    public static FlycatState GetFlycatCurrentState(TeamID team)
    {
        if (team == TeamID.Red)
        {
            if (Instance.redcat.report == null) return FlycatState.Error;
            else return (FlycatState)Instance.redcat.report.state;
        }
        else if (team == TeamID.Blue)
        {
            if (Instance.bluecat.report == null) return FlycatState.Error;
            else return (FlycatState)Instance.bluecat.report.state;
        }
        else
            return FlycatState.Error;
    }

    #endregion

    /// <summary>
    /// Checks both slots, so the caller need not say which team the action belongs to.
    /// RecycleAction does not override Equals, so this compares references. An action found in
    /// neither slot changes nothing.
    /// </summary>
    public static void DestoryRecycle(RecycleAction acion)
    {
        if (Instance.redcycle != null && Instance.redcycle.Equals(acion))
            Instance.redcycle = null;
        if (Instance.bluecycle != null && Instance.bluecycle.Equals(acion))
            Instance.bluecycle = null;
    }

    #region 安全系统请求控制
    /// <summary>
    /// Command numbers 0 to 5 map to raise, lower, flycat reset, flycat recycle, environment reset
    /// and environment recycle. Any other value does nothing. req.id is cast directly to TeamID.
    /// </summary>
    void OnServerControlReq(RecvProtoEvent ev)
    {
        SafetyControlReq req = (SafetyControlReq)ev.proto;
        if (req.cmd == 0) UpLift((TeamID)req.id);
        if (req.cmd == 1) DownLift((TeamID)req.id);
        if (req.cmd == 2) ResetFlycat((TeamID)req.id);
        if (req.cmd == 3) RecycleFlycat((TeamID)req.id);
        if (req.cmd == 4) ResetEnv((TeamID)req.id);
        if (req.cmd == 5) RecycleEnv((TeamID)req.id);
    }

    /// <summary>
    /// A team that already has a recycle running is left alone, so a repeated request does not
    /// restart it. For All, each team is started only if its own slot is empty. Any other TeamID
    /// value does nothing.
    /// </summary>
    public static void RecycleEnv(TeamID team)//回收TEAM
    {
        if (team == TeamID.Red)
        {
            if (Instance.redcycle != null) return;
            Instance.redcycle = new RecycleAction(TeamID.Red);
        }

        if (team == TeamID.Blue)
        {
            if (Instance.bluecycle != null) return;
            Instance.bluecycle = new RecycleAction(TeamID.Blue);
        }

        if (team == TeamID.All)
        {
            if (Instance.redcycle == null)
                Instance.redcycle = new RecycleAction(TeamID.Red);
            if (Instance.bluecycle == null)
                Instance.bluecycle = new RecycleAction(TeamID.Blue);
        }
    }

    /// <summary>
    /// Lowers the lifts first and then resets the flycat, for one team or for both when given All.
    /// </summary>
    public static void ResetEnv(TeamID team)//重置team
    {
        DownLift(team);
        ResetFlycat(team);
    }

    /// <summary>
    /// Both of a team's lifts get the same command, and All sends it to all four lifts. Any other
    /// TeamID sends nothing.
    /// </summary>
    public static void UpLift(TeamID team)//升起升降梯
    {
        if (team == TeamID.Red)
        {
            Instance.redlist1.ControlLift(LiftCommand.Rise);
            Instance.redlist2.ControlLift(LiftCommand.Rise);
        }
        if (team == TeamID.Blue)
        {
            Instance.bluelist1.ControlLift(LiftCommand.Rise);
            Instance.bluelist2.ControlLift(LiftCommand.Rise);
        }

        if (team == TeamID.All)
        {
            Instance.redlist1.ControlLift(LiftCommand.Rise);
            Instance.redlist2.ControlLift(LiftCommand.Rise);
            Instance.bluelist1.ControlLift(LiftCommand.Rise);
            Instance.bluelist2.ControlLift(LiftCommand.Rise);
        }
    }

    public static void DownLift(TeamID team)//降下升降梯
    {
        if (team == TeamID.Red)
        {
            Instance.redlist1.ControlLift(LiftCommand.Fall);
            Instance.redlist2.ControlLift(LiftCommand.Fall);
        }
        if (team == TeamID.Blue)
        {
            Instance.bluelist1.ControlLift(LiftCommand.Fall);
            Instance.bluelist2.ControlLift(LiftCommand.Fall);
        }

        if (team == TeamID.All)
        {
            Instance.redlist1.ControlLift(LiftCommand.Fall);
            Instance.redlist2.ControlLift(LiftCommand.Fall);
            Instance.bluelist1.ControlLift(LiftCommand.Fall);
            Instance.bluelist2.ControlLift(LiftCommand.Fall);
        }
    }

    /// <summary>
    /// Red, Blue or All choose which flycats receive the command. Any other TeamID sends nothing.
    /// </summary>
    public static void ResetFlycat(TeamID team)//重置飞猫
    {
        if (team == TeamID.Red) Instance.redcat.ControlFlycat(FlycatCommand.Reset);
        if (team == TeamID.Blue) Instance.bluecat.ControlFlycat(FlycatCommand.Reset);

        if (team == TeamID.All)
        {
            Instance.redcat.ControlFlycat(FlycatCommand.Reset);
            Instance.bluecat.ControlFlycat(FlycatCommand.Reset);
        }
    }

    public static void RecycleFlycat(TeamID team)//回收飞猫
    {
        if (team == TeamID.Red) Instance.redcat.ControlFlycat(FlycatCommand.Recycle);
        if (team == TeamID.Blue) Instance.bluecat.ControlFlycat(FlycatCommand.Recycle);

        if (team == TeamID.All)
        {
            Instance.redcat.ControlFlycat(FlycatCommand.Recycle);
            Instance.bluecat.ControlFlycat(FlycatCommand.Recycle);
        }
    }
    #endregion

}


/// <summary>
/// Tracks one flycat unit by user ID. It holds the unit's latest report and online flag, logs
/// online and offline changes, and sends control commands to the unit.
/// </summary>
public class Safety_Flycat : GameServiceObject
{
    private int userid;
    /// <summary>
    /// Starts false, so the first report after construction logs nothing. The online message is
    /// logged only when the unit returns after going offline.
    /// </summary>
    private bool m_needShowOnline = false;

    private bool onlineState = false;
    /// <summary>
    /// Seconds since the last report while online. Every SetOnline call resets it.
    /// </summary>
    private float m_offlineTiming = 0f;
    public FlycatReport report;

    string label = "";

    //---------------------------------------------------------

    public Safety_Flycat(int _userid)
    {
        userid = _userid;

        // Only IDs 36 and 37 get a label. Any other ID logs with an empty label.
        if (userid == 36) label = "红方飞机安全绳飞猫";
        if (userid == 37) label = "蓝方飞机安全绳飞猫";
    }

    public override void Update()
    {
        if (onlineState)
        {
            m_offlineTiming += GameService.deltaTime;
            // After more than three seconds without a report, the unit goes offline.
            // SetOnline(false) also clears report to null, so SafetyManager's state queries then
            // return Error.
            if (m_offlineTiming > 3f) SetOnline(false);
        }
    }

    public void SetOnline(bool online) { SetOnline(online, null); }
    public void SetOnline(bool online, FlycatReport rep)
    {
        // The report is replaced on every call, so going offline discards the last report.
        report = rep;
        onlineState = online;

        if (online)
        {
            m_offlineTiming = 0f;
            if (m_needShowOnline)
            {
                m_needShowOnline = false;
                Shell.LogSuc_Debug(LogType.Log_All, userid, label + "上线");
            }
        }
        else
        {
            m_offlineTiming = 0f;
            m_needShowOnline = true;
            // The offline message is logged on every call with false. Once the unit is offline,
            // Update stops calling this, so a drop detected by the timer logs only once.
            Shell.LogSuc_Debug(LogType.Log_All, userid, label + "下线");
        }
    }

    public void ControlFlycat(FlycatCommand cmd)
    {
        FlycatControlReq req = new FlycatControlReq();
        // The command is cast to a byte, so only its low byte is sent.
        req.cmd = (byte)cmd;
        // Sent with the reliable UDP post to the unit's own user ID, the same ID its reports
        // arrive from.
        PostUDPReliableProto(ProtoDef.Safety_FlycatControl, req, userid);
    }

}
