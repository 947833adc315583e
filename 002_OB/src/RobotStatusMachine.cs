/// <summary>
/// 【机器人到位状态机】
/// 说明：
/// 机器人的到位状态包含两个纬度：
///      1 链接状态：是否登入服务器
///      2 加入状态：是否放置到位（包括图片识别，人工操作等）
/// </summary>
public class RobotStatusMachine : GameServiceObject
{
    // Death sub-states by RobotDeathType: retracted by a server kill, or waiting to be reborn.
    public enum DeathSubState
    {
        /// <summary>
        /// These members take their numeric values from RobotDeathType, so the int stored in
        /// deathSubState can be compared with (int)DeathSubState members.
        /// </summary>
        Retract = RobotDeathType.DeathByServerKill,
        WaitingForReborn = RobotDeathType.Reliving,
    }
    /// <summary>
    /// This robot's record: userid tags every notification and light event, and curhp is reset here
    /// and by SetRobotSurvivalState.
    /// </summary>
    RobotData robotDrData;
    DataManager m_Data;
    //===============================
    // 状态标记
    //===============================

    // 1 链接状态：是否登入服务器（包含到位时刻检测）
    bool connState;
    public bool CONNCETSTATE
    {
        get { return connState; }
    }


    // 2 加入状态： 是否放置到位 
    // （包括：在登录前 图片识别， 登录后人工操作 两种情况，且手动操作时能恢复图片识别）
    // 下面这组变量能够避免连接成功后再进行图片识别导致的写入到位状态出错
    bool joinState;
    public bool JOINSTATE
    {
        get { return joinState; }
    }


    bool survivalState;
    public bool SURVIVALSTATE
    {
        get { return survivalState; }        
    }
    /// <summary>
    /// A plain int. SetRobotSurvivalState resets it to 0 on revival, and SetSubStateInDeath changes
    /// it only while the robot is dead. The public setter below skips both checks and sends no
    /// notification.
    /// </summary>
    int  deathSubState;
    public int DEATHSUBSTATE
    {
        get { return deathSubState; }
        set { deathSubState = value; }
    }

    //===========
    bool wifiWeak;
    public bool WIFIWeak
    {
        get { return wifiWeak; }
        set { wifiWeak = value; }
    }

    bool moduleOnline;
    public bool MODULEONLINE
    {
        get { return moduleOnline; }
        set { moduleOnline = value; }
    }
    
    bool batteryLow;
    public bool BATTERYLOW
    {
        get { return batteryLow; }
        set { batteryLow = value; }
    }
    
    bool idConflict;
    public bool IDCONFLICT
    {
        get { return idConflict; }
    }
    /// <summary>
    /// Only stores references; all state flags are first reset when Start calls InitialState.
    /// </summary>
    public RobotStatusMachine(RobotData _robotdata)
    {
        robotDrData = _robotdata;//机器人id(颜色)

        m_Data = DataManager.Instance;//通过构造函数将实例传入

    }

    public override void Start()
    {
        InitialState();
    }

    /// <summary>
    /// 服务器负责 初始化机器人内存数据
    /// 客户端负责 负责（虚拟、真实）通讯模块连接视图元素
    /// </summary>
    void InitialState()
    {
        // 1 链接状态
        connState = false;
        // 2 加入状态,设备是否在识别区
        joinState = false;
        //3 生存状态
        survivalState = false;
        //hp
        robotDrData.curhp = 0;
    }
    /// <summary>
    /// 当游戏状态转为 UIProgress.CHECKING 或 [UIProgress.INGAME - FASTSTART] 时，
    /// 将 connState 的值赋给joinState，但 SetConnectionState 中忽略了更新isJoin的时刻
    /// </summary>
    public void ManualUpdateRtMachineByGameProgress()
    {
        // During GAME or GAME_END this does nothing. At other times, if the two states differ, it
        // copies connState into joinState. For example, a robot that connects during battle has
        // connState true and joinState false; the first call after the battle copies true and
        // sends one notification.
        bool isBattle = false;
        // 在比赛阶段忽略该操作，在Battle中通过OnComingRobot识别到位状态
        if (m_Data.progress == GameState.GAME || m_Data.progress == GameState.GAME_END)
            isBattle = true;

        if (!isBattle && connState != joinState)
        {
            joinState = connState;
            
            // On going offline the robot-reported flags are cleared so the notification carries no
            // stale values; idConflict and deathSubState are kept.
            if (!joinState)
            {
                // 下线失去机器人这几个状态
                wifiWeak = false;
                moduleOnline = false;
                batteryLow = false;
                survivalState = false;
            }
            UpdateRobotStatus();
        }
    }


     // 自动到位（通讯状态：通讯成功）
    public void SetConnectionState(bool isConnected)
    {
        // Repeated reports of the same value return early and send no notification.
        if (connState == isConnected)
        {
            return;
        }
        connState = isConnected;

        bool isBattle = false;
        //比赛阶段期间网络状态变化不引起识别状态变化。只能通过机器人识别识别变化
        if ((m_Data.progress == GameState.GAME || m_Data.progress == GameState.GAME_END))
        {
            isBattle = true;
        }


        if (isBattle)
        {
            Shell.LogWarning_Game(LogType.Log_GameProc, 0, "InBattle");
        }
        else
        {
            joinState = connState;
        }


        // This check runs in both branches. In battle joinState keeps its old value, so a
        // disconnect in battle clears the flags only if the robot was already not joined.
        if (!joinState)
        {
            // 下线失去机器人这几个状态
            wifiWeak = false;
            moduleOnline = false;
            batteryLow = false;
            survivalState = false;
        }

        UpdateRobotStatus();
    }


    public void SetRobotSurvivalState(bool isSurvival)
    {
        //只有是链接机器人处理存活状态
        if (joinState)
        {
            if (survivalState == isSurvival)
            {
                return;
            }

            survivalState = isSurvival;
            // On revival the death sub-state is reset to 0 before the light events and the
            // notification, so the snapshot sent shows no leftover sub-state.
            if (survivalState)
                deathSubState = 0;
            SetLightMaskBySurvivalState(survivalState);

            UpdateRobotStatus();
        }
        else
        {
            if(robotDrData.curhp>0)
            {
                robotDrData.curhp = 0;
            }
        }
    }

    void SetLightMaskBySurvivalState(bool _survivalstate)
    {
        // Revival switches off all three death-related light effects for this userid. It then
        // posts a resurgence-location event with recoverType 0x02.
        if (_survivalstate)
        {
            //复活
            //复活：“自由人”从死亡状态变为存活
            PostEvent((int)SrvEntityTyp.EVENT, new LightEffectEvent(robotDrData.userid, LightEffetEnum.DeathAlready, false));
            PostEvent((int)SrvEntityTyp.EVENT, new LightEffectEvent(robotDrData.userid, LightEffetEnum.DeathByServer, false));
            PostEvent((int)SrvEntityTyp.EVENT, new LightEffectEvent(robotDrData.userid, LightEffetEnum.RtReliving, false));

            ResurgenceLocEvent resurgenceLocEvent = new ResurgenceLocEvent();

            resurgenceLocEvent.recoverType = 0x02;    // 2显示 （0x00 消除功能区显示  0x01:消除合法重生区显示  0x02 :显示功能区和重生区显示）

            resurgenceLocEvent.occupied = (int)ResurgenceLoc.ROBOTEXER;// 0x02
            resurgenceLocEvent.robotID = (byte)robotDrData.userid;
            PostEvent((int)SrvEntityTyp.EVENT, resurgenceLocEvent);
        }
        else
        {
            //被击毁
            //死亡， “自由人”从存活状态变为死亡， 状态展现，关闭马达， 
            // 0, 1    患者： 已死亡患者（对应于已死亡,  被打死）
            PostEvent((int)SrvEntityTyp.EVENT, new LightEffectEvent(robotDrData.userid,LightEffetEnum.DeathAlready, true));

            // Every robot type gets the DeathAlready effect; only hero and infantry also get
            // DeathByServer.
            if (robotDrData.type == (int)robottype.HERO ||
                robotDrData.type == (int)robottype.INFANTRY)
            {
                //2 患者： 被击毁患者（对应于被击毁）
                PostEvent((int)SrvEntityTyp.EVENT, new LightEffectEvent(robotDrData.userid, LightEffetEnum.DeathByServer, true));
            }
        }
    }

    public void SetSubStateInDeath(int substate)
    {
        // Ignored while alive, so a sub-state can only be set after SetRobotSurvivalState(false)
        // has been called.
        if (survivalState)
            return;
        if (substate != deathSubState) // int32
        {
            deathSubState = substate;
            UpdateRobotStatus();
        }
    }



    // 0510新增：WIFI弱信状态标志位
    public void SetRobotWifiWeak(bool isWeak)
    {
        // Like the other flag setters, this sends a notification only when the value actually
        // changes.
        if (wifiWeak != isWeak)
        {
            wifiWeak = isWeak;
            //视图交给client
            UpdateRobotStatus();
        }
    }
    // 0510新增：模组状态标志位
    public void SetRobotModuleOnline(bool bOnline)
    {
        if (moduleOnline != bOnline)
        {
            moduleOnline = bOnline;
            //视图交给client
            UpdateRobotStatus();
        }
    }

    // 0510新增：电量过低标志位
    public void SetRobotBatteryLow(bool isLow)
    {
        if (batteryLow != isLow)
        {
            batteryLow = isLow;
            //视图交给client
            UpdateRobotStatus();
        }
    }

    public void SetRobotIdConflict(bool isConflict)
    {
        // No other method, including InitialState and disconnect handling, changes idConflict, so
        // this setter is the only way to clear it.
        if (idConflict != isConflict)
        {
            idConflict = isConflict;
            UpdateRobotStatus();
        }
    }





    /// <summary>
    /// 客户端通过服务器缓存状态http接口获取再刷新视图
    /// 1、针对断线重连变化状态，
    /// 2、主体控制端修改状态，机器需响应
    /// </summary>
    public void UpdateRobotStatus()
    {
        // Every state change ends here. The whole status snapshot is sent each time, not just the
        // field that changed.
        SendRobotStatusProto();
    }



    void SendRobotStatusProto()
    {
        // The snapshot copies all eight state fields plus the robot's userid. Receivers therefore
        // get the complete current state from any single RobotStatusNotifiy message.
        RobotStatusNotify robotStateNotify = new RobotStatusNotify();

        robotStateNotify.robotUserId = robotDrData.userid;
        robotStateNotify.connState = connState;
        robotStateNotify.joinState = joinState;
        robotStateNotify.moduleOnline = moduleOnline;
        robotStateNotify.survivalState = survivalState;
        robotStateNotify.deathSubState = deathSubState;
        robotStateNotify.idConflict = idConflict;
        robotStateNotify.batteryLow = batteryLow;
        robotStateNotify.wifiWeak = wifiWeak;
        PostProto(ProtoDef.RobotStatusNotifiy, robotStateNotify);
    }

}
