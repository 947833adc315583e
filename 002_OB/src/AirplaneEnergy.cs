/// <summary>
/// Tracks the energy of a robot's aircraft and switches its power on and off. Energy builds while
/// Update sees port state 2 (PlaneOnPort), one point per configured interval, and also when an
/// opposing robot dies (OnBenefitEnergy). Once energy reaches the limit, a matching control request
/// (OnPowerOn) restores HP, zeroes energy and sends the power-on command. While powered,
/// ShootUpdate adds elapsed time to powerOnTime, and each fire event adds a count and, for
/// over-speed shots, a time penalty. The aircraft powers off when the shoot window or the bullet
/// count runs out. Whenever the robot has not joined or the game progress is not 5, all state is
/// cleared, and a status message goes to all clients at most about every 0.1 seconds.
/// </summary>
public class AirplaneEnergy : GameServiceObject
{
    #region cur Energy Info
    public float m_curEnergy = 0;
    /// <summary>
    /// Seconds of charging time per energy point while PlaneOnPort is charging.
    /// </summary>
    private float m_interval = AirPlaneEnergyConfig.Time;
    private float m_energyLimit = AirPlaneEnergyConfig.EnergyLimit;
    private float m_multiple = AirPlaneEnergyConfig.ManyTimes;
    /// <summary>
    /// Charging-time accumulator; it keeps the remainder past each interval, so short frames still
    /// add up to whole points.
    /// </summary>
    private float time = 0;
    /// <summary>
    /// Throttle accumulator for PlaneDataSync.
    /// </summary>
    private float protoTime = 0;
    private Robot parent;
    /// <summary>
    /// Set in Start from the parent's data; it stays 0 until then. It is used for port selection,
    /// team checks, request matching and the status message.
    /// </summary>
    private int robotID = 0;

    #region Plane Behaviour
    public AirplaneStatus curStatus;
    public float m_shootTime = AirPlaneEnergyConfig.ShootTime;
    private float m_speedLimit = AirPlaneEnergyConfig.SpeedLimit;
    private float m_countLimit = AirPlaneEnergyConfig.BulletCount;
    #endregion
    private DataManager m_data = DataManager.Instance;
    #endregion

    public AirplaneEnergy (Robot _parent)
    {
        Shell.LogErrorOnConsole("飞机能量对象初始化");
        parent = _parent;
        curStatus = AirplaneStatus.Off;
        AddEvent(EventDef.Robotdeath, OnBenefitEnergy);
        AddEvent(ProtoDef.AirplaneCtrlReq, OnPowerOn);
        AddEvent(ProtoDef.WeaponFireReq, OnWeaponFire);
        AddEvent(EventDef.NotifyGameProgress, OnGameProgressChange);
    }

    public override void Start()
    {
        robotID = parent.m_rdata.id;
    }

    public override void Update()
    {
        // Update indexes robots by the parent's userid, while the protocol handlers index by
        // robotID. When this gate fails, all state is reset every frame, but the status is still
        // synced.
        if (!m_data.robots[parent.m_rdata.userid].m_robotStateMachine.JOINSTATE || m_data.progress != 5)
        {
            ClearData();
            PlaneDataSync();
            return;
        }
        // Only robots 6 and 16 read a real port state. Any other robotID keeps 0 and goes through
        // PlaneOutPort every frame.
        byte portState = 0;
        if (this.robotID == 6)
            portState = EnvManager.Instance.airPort1.State;
        if (this.robotID == 16)
            portState = EnvManager.Instance.airPort2.State;

        if (portState == 0)
            PlaneOutPort();
        if (portState == 2)
            PlaneOnPort();

        ShootUpdate();
        PlaneDataSync();
    }

    #region private function

    // 机器人返回机库
    private void PlaneOnPort()
    {
        // Entering charging from Off restarts the timer, so no leftover time from an earlier
        // session counts toward the first point.
        if(curStatus == AirplaneStatus.Off)
        {
            time = 0;
            curStatus = AirplaneStatus.AddEnery;
        }
        if(curStatus == AirplaneStatus.AddEnery)
        {
            time += GameService.deltaTime;
            if(time >= m_interval)
            {
                // Subtracting the interval instead of zeroing keeps the overshoot. For example,
                // with an interval of 1 and an accumulated time of 1.03, 0.03 carries into the
                // next point.
                time -= m_interval;
                m_curEnergy++;
                if(m_curEnergy >= m_energyLimit)
                {
                    time = 0;
                    // Kill rewards can add fractional energy, so the cap is truncated to a whole
                    // number here.
                    m_curEnergy = (int)m_energyLimit;
                    curStatus = AirplaneStatus.FillEnery;
                }
            }
        }
    }

    // 机器人离开机库
    private void PlaneOutPort()
    {
        // Only leaving while still charging turns the status Off. A full (FillEnery) or powered
        // aircraft keeps its status when it leaves.
        if(curStatus == AirplaneStatus.AddEnery)
        {
            curStatus = AirplaneStatus.Off;
            SetPowerOff();
        }
    }

    // 清除数据
    private void ClearData()
    {
        // The power-off command is sent only on a real transition. Otherwise ClearData, which runs
        // every frame outside a joined match, would resend it continuously.
        if (bPowerOn != 0)
        {
            bPowerOn = 0;
            SendAirplaneControl(false);
        }
        powerOnTime = 0;
        curBulletNum = 0;
        m_curEnergy = 0;
        curStatus = AirplaneStatus.Off;
    }

    // 飞机数据同步
    private void PlaneDataSync()
    {
        protoTime += GameService.deltaTime;
        // Limits status messages to roughly ten per second, however often Update runs.
        if(protoTime > 0.1f)
        {
            protoTime = 0;
            SendAirplaneProto();
        }
    }

    private void OnGameProgressChange(NotifyGameProgressEvent ev)
    {
        ClearData();
    }

    #endregion

    #region ui function

	public override void OnDestroy() {
        RemoveEvent(EventDef.Robotdeath, OnBenefitEnergy);
        RemoveEvent(ProtoDef.AirplaneCtrlReq, OnPowerOn);
        RemoveEvent(ProtoDef.WeaponFireReq, OnWeaponFire);
        RemoveEvent(EventDef.NotifyGameProgress, OnGameProgressChange);
    }

    /// <summary>
    /// 摧毁其他机器人，加能量逻辑
    /// </summary>
    public void OnBenefitEnergy(RobotDeathEvent ev)
    {
        if (!m_data.robots[parent.m_rdata.userid].m_robotStateMachine.JOINSTATE)
            return;
        int deathID = ev.userid;
        // Ids 1–8 and 11–18 are treated as two sides. A death on the aircraft's own side gives no
        // energy.
        if (robotID >= 1 && robotID <= 8 && deathID >= 1 && deathID <= 8)
            return;
        if (robotID >= 11 && robotID <= 18 && deathID >= 11 && deathID <= 18)
            return;

        // The reward is the dead robot's expOffer scaled by the configured multiple. For example,
        // an expOffer of 100 with a multiple of 0.1 gives 10 energy.
        float benefit = this.m_data.robots[deathID].expOffer * this.m_multiple;
        this.m_curEnergy += benefit;
        // Clamps to the limit and marks the aircraft as full, even if that one kill pushed the
        // energy past the limit.
        if (m_curEnergy >= m_energyLimit)
        {
            m_curEnergy = m_energyLimit;
            curStatus = AirplaneStatus.FillEnery;
        }
    }

    public void OnPowerOn(RecvProtoEvent ev)
    {
        AirplaneCtrlReq proto = (AirplaneCtrlReq)ev.proto;
        if (proto.robotid != robotID)
            return;
        if (!m_data.robots[robotID].m_robotStateMachine.JOINSTATE)
            return;
        if (!m_data.robots[robotID].m_robotStateMachine.SURVIVALSTATE)
            return;
        // Power-on is accepted only with full energy. Other requests are silently ignored.
        if (m_curEnergy < m_energyLimit)
            return;
        SetPowerOn();
        Shell.LogErrorOnConsole("收到客户端请求上电协议");
    }
    
    /// <summary>
    /// A 0/1 flag for whether the aircraft is powered. ShootUpdate does nothing while it is 0.
    /// </summary>
    private int bPowerOn = 0;
    /// <summary>
    /// Seconds used of the shoot window. It can start above 0, because SetPowerOff carries over any
    /// overshoot past m_shootTime.
    /// </summary>
    public float powerOnTime = 0;
    private void ShootUpdate()
    {
        if (bPowerOn == 0)
            return;
        else
            powerOnTime += GameService.deltaTime;

        // Checked after the time is added, so powering off happens in the same frame the window
        // runs out.
        if(powerOnTime >= m_shootTime)
        {
                SetPowerOff();
        }
    }

    private int curBulletNum = 0;
    private void OnWeaponFire(RecvProtoEvent ev)
    {
        if (!m_data.robots[robotID].m_robotStateMachine.JOINSTATE)
            return;
        if (ev.userid != robotID)
            return;
        weapon_fire_event_t proto = (weapon_fire_event_t)ev.proto;
        float speed = proto.speed;
        // Every fire event from this robot counts, and reaching the cap powers off at once. The
        // speed penalty below is still added after that.
        curBulletNum++;
        if (curBulletNum >= m_countLimit)
        {
            SetPowerOff();
        }

        if (speed > m_speedLimit)
        {
            // The penalty grows with the square of the excess speed. For example, with a limit of
            // 30 and a speed of 32, 0.5 × 2 × 2 = 2 seconds are added to powerOnTime.
            float deliverTime = 0.5f * (speed - m_speedLimit) * (speed - m_speedLimit);
            powerOnTime += deliverTime;
            string log = string.Format("扣除发射时间：{0}， 剩余发射时间：{1}", deliverTime, powerOnTime- m_shootTime);
            Shell.LogErrorOnConsole(log);
        }
    }

    private void SetPowerOn()
    {
        // HP is reset to fixHp both here and in SetPowerOff.
        parent.m_rdata.curhp = parent.m_rdata.fixHp;
        bPowerOn = 1;
        curBulletNum = 0;
        m_curEnergy = 0;
        curStatus = AirplaneStatus.PowerOn;
        SendAirplaneProto();
        SendAirplaneControl(true);
    }

    private void SetPowerOff()
    {
        parent.m_rdata.curhp = parent.m_rdata.fixHp;
        bPowerOn = 0;
        // Any time spent past the window carries forward. For example, with a window of 30 and
        // powerOnTime at 32, 2 remains; a penalty-free early stop at 10 becomes 0 after clamping.
        powerOnTime -= m_shootTime;
        if (powerOnTime < 0)
            powerOnTime = 0;
        curStatus = AirplaneStatus.Off;
        SendAirplaneControl(false);
        SendAirplaneProto();
    }

    private void SendAirplaneProto()
    {
        AirplaneStatusNotify notify = new AirplaneStatusNotify();
        notify.curEnery = (int)m_curEnergy;
        notify.curStatus = (byte)curStatus;
        notify.curAttackBullets = curBulletNum;
        // Energy, shoot time and the fixed window are truncated to ints for the message.
        notify.curShoorTime = (int)powerOnTime;
        notify.robotid = (byte)robotID;
        notify.fixShootTime = (int)m_shootTime;
        this.PostProto(ProtoDef.AirplaneStatusInfo, notify, UserID.CLIENTS_ALL);
    }

    private void SendAirplaneControl(bool bPowerOn)
    {
        // The bool maps inversely: true sends 0, and false sends 0xffff.
        ushort powerState = 0;
        if (bPowerOn == true)
            powerState = 0;
        else
            powerState = 0xffff;
        CONTROL_CMD_T pCmd = new CONTROL_CMD_T();
        pCmd.opt_code = 0x04;
        pCmd.data = powerState;
        // Sent reliably over UDP to the parent robot's userid, not to robotID.
        this.PostUDPReliableProto(ProtoDef.RobotControlAck, pCmd, parent.m_rdata.userid);
    }
    #endregion
}
