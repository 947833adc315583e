/// <summary>
/// Simulated base station that keeps its own robot entry in RobotManager online and reports base
/// state to the area service. Start sets the shell to Fold and posts a login if the robot entry
/// exists but is disconnected. Each Update first runs the ResvcObject sync. It then either retries
/// login every 2 s while the entry is missing or disconnected, or sends a base-status and a
/// robot-status heartbeat every 100 ms. Finally it recomputes the HP fraction. BaseStationCtrl and
/// OnRemoteEvent apply shell commands and armor hits that arrive from outside.
/// </summary>
public class BaseStationDevResvcObject : ResvcObject
{
    public bool curOnline;                              //当前是否在线                       
    /// <summary>
    /// Accumulates deltaTime while connected. The 100 ms step is subtracted so the remainder
    /// carries over, and the value is left untouched while disconnected.
    /// </summary>
    public float heartTickTime;                         //心跳计时
    /// <summary>
    /// Accumulates deltaTime while disconnected, and is reset to 0 after each login attempt, so
    /// retries are at least 2 s apart.
    /// </summary>
    public float reconnectTime;                         //重连时间

    //构造
    public BaseStationDevResvcObject(int uid) : base(uid)
    {
        rdata = new SvcBaseStationNetData();
        ObjectType = (int)NetObjectType_Def.BaseStation;
    }

    public SvcBaseStationNetData RtData
    {
        get
        {
            return (SvcBaseStationNetData)rdata;
        }
        set
        {
            rdata = value;
        }
    }

    //开始
    public override  void Start()
    {
        base.Start();
        //初始化Rtdata
        RtData.baseStatus = BaseStationShellControl.Fold;
        //登录请求
        if(RobotManager.Instance.robots[userid] != null)
        {
            if(!RobotManager.Instance.robots[userid].m_rdata.m_robotStateMachine.CONNCETSTATE)
            {
                //基站上线
                BaseRobotLogin();
            }
        }
    }

    //销毁
    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    //更新
    public override void Update()
    {
        base.Update();
        //掉线重连检测
        if (RobotManager.Instance.robots[userid] == null || !RobotManager.Instance.robots[userid].m_rdata.m_robotStateMachine.CONNCETSTATE)
        {
            reconnectTime += GameService.deltaTime;
            if (reconnectTime >= 2f)
            {
                BaseRobotLogin();
                reconnectTime = 0;
            }
        }
        else
        {
            heartTickTime += GameService.deltaTime;
            if (heartTickTime >= 0.1f)     //100毫秒发送基站心跳
            {
                heartTickTime -= 0.1f;
                BaseStationHeartTick();
                BaseRobotHeartTick();
            }
        }

        //更新当前血量百分比
        if (RobotManager.Instance.robots[userid] == null || RobotManager.Instance.robots[userid].m_rdata == null || RobotManager.Instance.robots[userid].m_rdata.fixHp <= 0)
        {
            // A fixHp of zero or less would divide by zero, so the fraction is forced to 0.
            // Otherwise, for example, curhp 300 of fixHp 600 gives 0.5.
            RtData.baseHpPercent = 0;
        }
        else
        {
            RtData.baseHpPercent = ((float)RobotManager.Instance.robots[userid].m_rdata.curhp / RobotManager.Instance.robots[userid].m_rdata.fixHp);
        }
    }

    //基站命令    
    //初始化基地状态、阻挡基地、取消阻挡基地
    public void BaseStationCtrl(baseShellControl ev)
    {
        // Only stores the control value; the next heartbeat turns it into the reported Open or
        // Closed status.
        RtData.baseStatus = ev.base_shell_control;
    }

    //基站上线心跳
    public void BaseStationHeartTick()
    {
        //基站心跳上报
        baseShellStatus t_status = new baseShellStatus();
        // Control values other than Fold and Unfold leave base_status at its default.
        if(RtData.baseStatus == BaseStationShellControl.Fold)
        {
            t_status.base_status = BaseStatus.Closed;
        }
        else if (RtData.baseStatus == BaseStationShellControl.Unfold)
        {
            t_status.base_status = BaseStatus.Open;
        }
        //发送事件
        RecvProtoEvent recvEv = new RecvProtoEvent(ProtoDef.BaseRobotDevReq, userid);
        recvEv.proto = t_status;
        PostEvent(ServiceObjectType.SVC_AREA, recvEv);
    }

    //基站登录
    public void BaseRobotLogin()
    {
        RobotLoginInitEvent ev = new RobotLoginInitEvent(userid);
        ev.type = (int)RobotType.baseDev;
        PostEvent(ServiceObjectType.SVC_AREA, ev);
    }

    //机器人心跳包，用于机器人连接起来
    public void BaseRobotHeartTick()
    {
        //机器人状态上报
        pkg_robot_status_t ev_status = new pkg_robot_status_t();
        ev_status.status = new robot_status_t();
        ev_status.status.status = new system_status_t();
        ev_status.status.powerBuffer = 60f;
        RecvProtoEvent evHeart = new RecvProtoEvent(ProtoDef.RobotStatusReq, userid);
        evHeart.proto = ev_status;
        PostEvent(ServiceObjectType.SVC_AREA, evHeart);
    }

    //用户服务向模拟器下发事件
    public override void OnRemoteEvent(SimulatorClientProto.RemoteEvent re)
    {
        if(re.EventId == RemoteEventDef.RE_BaseStataionArmorHit)
        {
            Shell.LogWarning_Game(LogType.Log_All, 0, "基地[{0}]收到RemoteEvent[{1}] -- 打击事件", userid, re.EventId);
            RecvProtoEvent recvEv = new RecvProtoEvent(ProtoDef.OnHitReq, userid);
            // The remote payload is decoded from byte 0 as an on_hit_event_t and re-posted as an
            // OnHitReq from this base. Any other event id is ignored without a log.
            recvEv.proto = ProtoManager.BytesToStruct(re.Paras.ToByteArray(), 0, typeof(on_hit_event_t));
            PostEvent(ServiceObjectType.SVC_AREA, recvEv);
        }

    }

}
