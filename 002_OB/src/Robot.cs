/*
 * Models one robot on the match server. Construction binds it to the shared RobotData record in
 * DataManager for its id, gives it eight buff slots and a set of per-robot modules, and from then
 * on hits, rule violations, heals, experience and revival become HP, level and state-machine
 * changes on that record. Damage and heals go through ChangeBlood, which clamps HP and returns the
 * real delta; the Proc_ methods pass that delta on to death handling, match records and client hit
 * notifications. Update runs once per frame and, in a fixed order, accrues timed experience,
 * enforces the session and offline timeouts, refreshes the state-machine flags, expires ID
 * conflicts and syncs the rune aura buffs.
 */
using DotNetty.Transport.Channels;
using GProtocol;
using System;
using static Team;
using static GameCommon;
using static Shell;

public class Robot : GameServiceObject
{
    /// <summary>
    /// Singletons cached in the constructor; m_rbMgr is also where Resurgence installs the
    /// replacement robot and where the aura checks add and remove keyed buffs.
    /// </summary>
    public DataManager m_data;
    protected RobotManager m_rbMgr;
    AuraManager m_auraMgr;

    /// <summary>
    /// Per-id record taken from DataManager.robots. It is reused rather than replaced when one
    /// already exists, so values such as curhp, level and exp survive from one Robot instance to
    /// the next with the same id.
    /// </summary>
    public RobotData m_rdata;

    public BuffModule buffModule;
    public ControlModule controlModule;
    public DeviceModule deviceModule;
    public OverLimitModule overlimitModule;
    public WifiModule wifiModule;
    /// <summary>
    /// Fixed eight-entry buff table. Null marks a free slot, and AddBuff fills the first free one.
    /// Every lookup below returns the first match in slot order.
    /// </summary>
    public BattleRobotBuff[] buffSlots;
    public BuffMaskModule buffMaskModule;

    /// <summary>
    /// Seconds alive since the last timed experience grant, counted only while progress is 5 and
    /// the game is not paused. CheckUpgrade zeroes it while HP is 0.
    /// </summary>
    float m_uprgadeTime = 0;

    /// <summary>
    /// Seconds added every frame by CheckSessionTime. If it reaches 2 while the robot is connected,
    /// the robot is kicked and the value resets.
    /// </summary>
    public float m_sessionTime = 0;
    /// <summary>
    /// Seconds spent disconnected while still joined, counted only during progress 5 or 6. At 20
    /// the robot takes a full-HP WIFI-offline loss.
    /// </summary>
    public float robotOfflineTime = 0;
    public float m_time = 0;
    /// <summary>
    /// Seconds the ID-conflict flag has been set. CheckIDConflict clears the flag and this timer at
    /// 2.
    /// </summary>
    float m_idConflictTime = 0;

    /// <summary>
    /// Last aura presence seen by each rune check. A check adds or removes its buff only when the
    /// current aura presence differs from this value, so each change is handled once instead of
    /// every frame.
    /// </summary>
    bool bMyBigRuneAchieved = false;
    bool bEnemyBigRuneAchieved = false;
    bool bMySmallRuneAchieved = false;
    bool bEnemySmallRuneAchieved = false;

    public int BuckleBloodByModuleOffline(int val, int offlinecount, string offlineModule)
    {
        // val is expected to be negative here. The returned value is the clamped change, so it can
        // be smaller in size than val when HP would go below 0.
        int hp = ChangeBlood(val, HpChangeType.HpChangeType_RobotOffline);
        LogInfo_Game(LogType.Log_Robot, m_rdata.userid, "R[{0}] 扣血值：{1}，扣血类型：{2}， 离线数量：{3}， 剩余血量值：{4}，具体模块:{5}", m_rdata.userid, hp, HpChangeType.HpChangeDescription[(int)HpChangeType.HpChangeType_RobotOffline], offlinecount, m_rdata.curhp, offlineModule);
        return hp;
    }

    //击打扣血
    public int BuckleBloodByHit(int val, int hitType, int strikeId, float pressure)
    {
        // hitType is both the HpChangeType passed to ChangeBlood and the index into
        // HpChangeDescription, so it must be a valid index into that table.
        int hp = ChangeBlood(val, hitType);
        LogInfo_Game(LogType.Log_Robot, m_rdata.userid, "R[{0}] 扣血值：{1}，扣血类型：{2}， 装甲ID：{3}, 压力值：{4}， 剩余血量值：{5}, 位置:({6:0.00},{7:0.00})", m_rdata.userid, hp, HpChangeType.HpChangeDescription[hitType], strikeId, pressure, m_rdata.curhp, m_rdata.x, m_rdata.y);
        return hp;
    }
    //功率超限
    public int BuckleBloodByOverPower(int val, float curpower)
    {
        int hp = ChangeBlood(val, HpChangeType.HpChangeType_Overpower);
        LogInfo_Game(LogType.Log_Robot, m_rdata.userid, "R[{0}] 扣血值：{1}，扣血类型：{2}， 功率为：{3}W， 剩余血量值：{4}", m_rdata.userid, hp, HpChangeType.HpChangeDescription[(int)HpChangeType.HpChangeType_Overpower], curpower, m_rdata.curhp);
        return hp;
    }
    //热量超限
    public int BuckleBloodByOverHeat(int val, float curheat, int bullettype)
    {
        int hp = ChangeBlood(val, HpChangeType.HpChangeType_Overheat);
        LogInfo_Game(LogType.Log_Robot, m_rdata.userid, "R[{0}] 扣血值：{1}，扣血类型：{2}， 热量为：{3}J， 剩余血量值：{4}", m_rdata.userid, hp, HpChangeType.HpChangeDescription[(int)HpChangeType.HpChangeType_Overheat], curheat, m_rdata.curhp);
        return hp;
    }
    //射速超限
    public int BuckleBloodByOverShootSpeed(int val, float curspeed, int bullettype)
    {
        int hp = ChangeBlood(val, HpChangeType.HpChangeType_Overspeed);
        LogInfo_Game(LogType.Log_Robot, m_rdata.userid, "R[{0}] 扣血值：{1}，扣血类型：{2}， 射速为：{3}m/s， 剩余血量值：{4}", m_rdata.userid, hp, HpChangeType.HpChangeDescription[(int)HpChangeType.HpChangeType_Overspeed], curspeed, m_rdata.curhp);
        return hp;
    }
    //发射频率超限
    public int BuckleBloodByOverFreq(int val, float curfreq, int bullettype)
    {
        int hp = ChangeBlood(val, HpChangeType.HpChangeType_Overfreq);
        LogInfo_Game(LogType.Log_Robot, m_rdata.userid, "R[{0}] 扣血值：{1}，扣血类型：{2}， 频率为：{3}Hz， 剩余血量值：{4}", m_rdata.userid, hp, HpChangeType.HpChangeDescription[(int)HpChangeType.HpChangeType_Overfreq], curfreq, m_rdata.curhp);
        return hp;
    }
    //WIFI 掉线后经过20S 掉线扣血
    public int BuckleBloodByWIFIOffline(int val, float offtime)
    {
        // Proc_WifiOfflineOverTime passes -fixHp with offtime 20, which empties HP from any level.
        int hp = ChangeBlood(val, HpChangeType.HpChangeType_WIFIOffline);
        LogInfo_Game(LogType.Log_Robot, m_rdata.userid, "R[{0}] 扣血值：{1}，扣血类型：{2}， 离线时间：{3}s， 剩余血量值：{4}", m_rdata.userid, hp, HpChangeType.HpChangeDescription[(int)HpChangeType.HpChangeType_WIFIOffline], offtime, m_rdata.curhp);
        return hp;
    }
    //直接扣血
    public int BuckleBloodByServer(int val)
    {
        int hp = ChangeBlood(val, HpChangeType.HpChangeType_Server);
        LogInfo_Game(LogType.Log_Robot, m_rdata.userid, "R[{0}] 扣血值：{1}，扣血类型：{2}， 剩余血量值：{3}", m_rdata.userid, hp, HpChangeType.HpChangeDescription[(int)HpChangeType.HpChangeType_Server], m_rdata.curhp);
        return hp;

    }
    //警告扣血
    public int BuckleBloodByWarning(int val)
    {
        int hp = ChangeBlood(val, HpChangeType.HpChangeType_Warning);
        // A zero change, for example when HP is already 0, returns without a log line.
        if (hp == 0) { return 0; }
        LogInfo_Game(LogType.Log_Robot, m_rdata.userid, "R[{0}] 扣血值：{1}，扣血类型：{2}， 剩余血量值：{3}", m_rdata.userid, hp, HpChangeType.HpChangeDescription[(int)HpChangeType.HpChangeType_Warning], m_rdata.curhp);
        return hp;
    }

    /// <summary>
    /// Both RFID heals and recovery-point heals use change type 14 and are recorded as RfidHeal.
    /// </summary>
    public int HealByHealRFID(int val)
    {
        // A zero result, for example at full HP, skips both the hit record and the log. Records
        // use armor -1 and are never marked as a death.
        int hp = ChangeBlood(val, 14);
        if (hp == 0) { return 0; }

        Proc_HitRecord(-1, hp, HpChangeType.HpChangeType_RfidHeal, false);

        LogInfo_Game(LogType.Log_Robot, m_rdata.userid, "R[{0}] 回血值：{1}，回血类型：{2}， 剩余血量值：{3}", m_rdata.userid, hp, HpChangeType.HpChangeDescription[(int)HpChangeType.HpChangeType_RfidHeal], m_rdata.curhp);
        return hp;
    }
    public int HealByRecoverPoint(int val)
    {
        // The log names the source with its own literal text, while the record type matches
        // HealByHealRFID.
        int hp = ChangeBlood(val, 14);
        if (hp == 0) { return 0; }

        Proc_HitRecord(-1, hp, HpChangeType.HpChangeType_RfidHeal, false);

        LogInfo_Game(LogType.Log_Robot, m_rdata.userid, "R[{0}] 回血值：{1}，回血类型：{2}， 剩余血量值：{3}", m_rdata.userid, hp, "补血点恢复", m_rdata.curhp);
        return hp;
    }

    public int HealByGuardKill(int val)
    {
        // Same flow as the other heals, but both the change type and the record type are
        // GuardKill, and the log uses a literal description.
        int hp = ChangeBlood(val, HpChangeType.HpChangeType_GuardKill);
        if (hp == 0) { return 0; }

        Proc_HitRecord(-1, hp, HpChangeType.HpChangeType_GuardKill, false);

        LogInfo_Game(LogType.Log_Robot, m_rdata.userid, "R[{0}] 回血值：{1}，回血类型：{2}， 剩余血量值：{3}", m_rdata.userid, hp, "哨兵击杀回血", m_rdata.curhp);
        return hp;
    }
    public int HealBySapperSelf(int val)
    {
        // Same flow as the other heals, using the SapperSelfAdd type for the change, the record
        // and the log description.
        int hp = ChangeBlood(val, HpChangeType.HpChangeType_SapperSelfAdd);
        if (hp == 0) { return 0; }

        Proc_HitRecord(-1, hp, HpChangeType.HpChangeType_SapperSelfAdd, false);

        LogInfo_Game(LogType.Log_Robot, m_rdata.userid, "R[{0}] 回血值：{1}，回血类型：{2}， 剩余血量值：{3}", m_rdata.userid, hp, HpChangeType.HpChangeDescription[(int)HpChangeType.HpChangeType_SapperSelfAdd], m_rdata.curhp);
        return hp;
    }

    public Robot(int id,int type, int level) : base()
    {
        m_data = DataManager.Instance;
        m_rbMgr = RobotManager.Instance;
        m_auraMgr = AuraManager.Instance;

        // Eight slots; a ninth concurrent buff is refused by AddBuff with an error log.
        buffSlots = new BattleRobotBuff[8];

        // The record must be bound before the modules below are built, because each module
        // receives this robot.
        InitRobotData(id, type, level);

		buffModule = new BuffModule(this);
        controlModule = new ControlModule(this);
        deviceModule = new DeviceModule(this);
		// Sentry robots get no OverLimitModule, so overlimitModule stays null for them; OnDestroy
		// null-checks every module for that reason.
		if (type != (int)Robot_Type.Robot_Sentry)
		{
			overlimitModule = new OverLimitModule(this);
		}
        wifiModule = new WifiModule(this);
        buffMaskModule = new BuffMaskModule(this);
    }

    void InitRobotData(int id,int type, int level)
    {
        // Creates the shared record only on first use for this id. Later instances for the same id
        // reuse it, including its state machine.
        if(m_data.robots[id] == null)
        {
            m_data.robots[id] = new RobotData();
        }

        m_rdata = m_data.robots[id];
        m_rdata.id = id;
        m_rdata.userid = id;
        m_rdata.type = type;
        m_rdata.level = level;

        if(m_rdata.m_robotStateMachine == null)
            m_rdata.m_robotStateMachine = new RobotStatusMachine(m_rdata);

        #region 队伍信息
        // Team comes from the id range. Ids 1 to 8 are red, 11 to 18 are blue, and anything else,
        // such as 9 or 20, is middle; the aura checks give middle robots no aura.
        if (m_rdata.userid >= 1 && m_rdata.userid <= 8)
            m_rdata.teamId = (int)TeamType.TeamRed;
        else if (m_rdata.userid >= 11 && m_rdata.userid <= 18)
            m_rdata.teamId = (int)TeamType.TeamBlue;
        else
            m_rdata.teamId = (int)TeamType.TeamMiddle;
        #endregion
        // Damage statistics, total damage taken and murderId restart with each new instance, even
        // though the rest of the reused record is kept.
        m_rdata.rtsData = new RTSData();
        m_rdata.byAttackTotal = 0;
        m_rdata.murderId = 0;
    }

    #region 生命周期函数

    /// <summary>
    /// Order matters here. UpdateRobotMachine sets the survival flag from curhp before
    /// CheckRobotOfflineTime reads SURVIVALSTATE in the same frame.
    /// </summary>
    public override void Update()
    {
        CheckUpgrade();
        CheckSessionTime();
        UpdateRobotMachine();
        CheckRobotOfflineTime();
        CheckIDConflict();
        UpdateAura();
    }

    public override void OnDestroy()
    {
        // Buffs are cleared first. RemoveAllBuff reports the empty slot table to StudentInterface
        // before the modules are torn down.
        RemoveAllBuff();
        if(buffModule != null)
            Destroy(buffModule);
        if(controlModule != null)
            Destroy(controlModule);
        if (deviceModule != null)
            Destroy(deviceModule);
        if (overlimitModule != null)
            Destroy(overlimitModule);
        if (wifiModule != null)
            Destroy(wifiModule);
        if(buffMaskModule != null)
            buffMaskModule = null;
    }

    #endregion


    private void CheckSessionTime()
    {
        m_sessionTime += GameService.deltaTime;
        // Time accrues on every frame whether connected or not. A kick happens on the first frame
        // where the total is at least 2 seconds and the robot is connected, for example at the
        // 41st frame of 0.05 s.
        if(m_sessionTime >= 2f && m_rdata.m_robotStateMachine.CONNCETSTATE)
        {
            m_sessionTime = 0;
            Kick();
        }
    }

    private void CheckRobotOfflineTime()
    {
        // The timeout only applies when progress is 5 or 6. In other phases the counter is neither
        // advanced nor reset.
        if (m_data.progress != 5&&m_data.progress!=6)
            return;

        if(m_rdata.m_robotStateMachine.CONNCETSTATE == false && m_rdata.m_robotStateMachine.JOINSTATE == true)
        {
            robotOfflineTime += GameService.deltaTime;
            // At 20 seconds the counter resets before the survival check, so a dead robot just
            // starts a new 20-second window without losing HP.
            if(robotOfflineTime >= 20f)
            {
                robotOfflineTime = 0;
                if (m_rdata.m_robotStateMachine.SURVIVALSTATE == false)
                    return;
                Proc_WifiOfflineOverTime();
            }
        }
    }

    private void UpdateRobotMachine()
    {
        // Survival is recomputed from HP every frame, so HP changes made elsewhere reach the state
        // machine within one update.
        if (m_rdata.curhp <= 0)
            m_rdata.m_robotStateMachine.SetRobotSurvivalState(false);
        else
            m_rdata.m_robotStateMachine.SetRobotSurvivalState(true);

        bool bModulesOnlineFlag = CheckModulesOnline();
        m_rdata.m_robotStateMachine.SetRobotModuleOnline(bModulesOnlineFlag);

        // The same local variable is reused for the battery and wifi results; each value goes to
        // its own setter.
        bModulesOnlineFlag = CheckBattery();
        m_rdata.m_robotStateMachine.SetRobotBatteryLow(bModulesOnlineFlag);

        bModulesOnlineFlag = CheckWifiWeak();
        m_rdata.m_robotStateMachine.SetRobotWifiWeak(bModulesOnlineFlag);
    }

    private bool CheckModulesOnline()
    {
        // The && chain stops at the first failed group, so later checks are skipped once one group
        // reports offline.
        bool isOnline = CheckStrikes() && CheckShooters() && CheckRFIDs() && CheckUWB() && CheckCamera() && CheckLightBar();
        return isOnline;
    }

    private bool CheckStrikes()
    {
        bool isOnline = true;
        int nLine = 0;
        if (m_rdata.strike0)
            nLine++;
        if (m_rdata.strike1)
            nLine++;
        if (m_rdata.strike2)
            nLine++;
        if (m_rdata.strike3)
            nLine++;
        if (m_rdata.strike4)
            nLine++;
        if (m_rdata.strike5)
            nLine++;
        if (m_rdata.strike6)
            nLine++;
        if (m_rdata.strike7)
            nLine++;
        if (m_rdata.strike8)
            nLine++;
        if (m_rdata.strike9)
            nLine++;
        // Online means at least amorNum of the ten strike flags are set. For example, amorNum 4
        // with three flags set gives offline. An amorNum of 0 always passes.
        if (nLine < m_rdata.amorNum)
        {
            isOnline = false;
        }
        return isOnline;
    }

    private bool CheckShooters()
    {
        bool isOnline = true;
        // A shooter flag only matters when the robot has at least one shooter of that size
        // configured.
        if (m_rdata.smallShooterNum > 0 && !m_rdata.smallShooterOnline)
        {
            isOnline = false;
        }
        if (m_rdata.bigShooterNum > 0 && !m_rdata.bigShooterOnline)
        {
            isOnline = false;
        }
        return isOnline;
    }

    private bool CheckRFIDs()
    {
        bool isOnline = true;
        int nLine = 0;
        if (m_rdata.rfid0)
            nLine++;
        if (m_rdata.rfid1)
            nLine++;
        // Same counting rule as the strikes: two RFID flags compared against the required rfidNum.
        if (nLine < m_rdata.rfidNum)
        {
            isOnline = false;
        }
        return isOnline;
    }

    private bool CheckUWB()
    {
        bool isOnline = true;
        int nLine = 0;
        // With a single flag, this fails only when uwbNum is at least 1 and the flag is clear.
        if (m_rdata.uwb)
            nLine++;
        if (nLine < m_rdata.uwbNum)
        {
            isOnline = false;
        }
        return isOnline;
    }

    private bool CheckCamera()
    {
        bool isOnline = true;
        int nLine = 0;
        if (m_rdata.camera)
            nLine++;
        // Fails only when cameraTxNum is at least 1 and the camera flag is clear.
        if (nLine < m_rdata.cameraTxNum)
        {
            isOnline = false;
        }
        return isOnline;
    }

    private bool CheckLightBar()
    {
        bool isOnline = true;
        int nLine = 0;
        if (m_rdata.blood0)
            nLine++;

        // Only blood0 is counted, so a ledbarNum above 1 can never be met.
        if (nLine < m_rdata.ledbarNum)
        {
            isOnline = false;
        }
        return isOnline;
    }


    private bool CheckBattery()
    {
        bool isBatteryLow = false;

        return isBatteryLow;
    }

    private bool CheckWifiWeak()
    {
        bool isWifiWeak = false;

        byte weakRssi = 23;
        // rssi values strictly below 23 count as weak, so 23 itself is not weak.
        if (m_rdata.rssi < weakRssi)
            isWifiWeak = true;

        return isWifiWeak;
    }

    public int GetRobotType()
    {
        return m_rdata.type;
    }

    public void Kick()
    {
        // Session removal is posted to the session thread; this thread only flips the connection
        // flag and logs.
        RemoveRobotSessionEvent argv = new RemoveRobotSessionEvent(m_rdata.userid);
        PostEvent((int)EventCenter.Td.Session, argv);

        m_rdata.m_robotStateMachine.SetConnectionState(false);

        LogInfo_Game(LogType.Log_Robot, m_rdata.userid, "{0}{1}离线", Utility.GetRobotID(m_rdata.userid), Utility.GetRobotNameByRobotID(m_rdata.type));
    }

    public void AddBuff(BattleRobotBuff buff)
    {
        // Takes the first free slot. If all eight are full, the loop ends without a return and the
        // error below is logged, and the buff is not stored.
        for (int i = 0; i < buffSlots.Length; i++)
        {
            if (buffSlots[i] == null)
            {
                buffSlots[i] = buff;

                // Record events and StudentInterface updates happen only when progress is 5. In
                // other phases the buff is stored silently.
                if (m_data.progress == 5)
                {
                    BuffToRecordEvent recordBuffBase = new BuffToRecordEvent(0);
                    recordBuffBase.recordBuffInfo = new RecordBuffInfo();
                    recordBuffBase.recordBuffInfo.gameID = m_data.game_id;
                    recordBuffBase.recordBuffInfo.robot_id = m_rdata.id;
                    recordBuffBase.recordBuffInfo.buff_key = buff.buffKey;
                    recordBuffBase.recordBuffInfo.time = m_data.passTime;
                    recordBuffBase.recordBuffInfo.isAdd = 1;
                    SendEvent(recordBuffBase);


                    StudentInterface.SendRobotBuff(m_rdata.id);
                    // Robots with userid 8 and 18 also send a SendEnvEvent, each with its own
                    // fixed code.
                    if (m_rdata.userid == 8)
                    {
                        StudentInterface.SendEnvEvent(192);
                    }
                    if (m_rdata.userid == 18)
                    {
                        StudentInterface.SendEnvEvent(193);
                    }
                }
                return;
            }
        }

        LogError_Game(LogType.Log_Robot, m_rdata.userid, "BUFF过多,BUFF槽溢出");
    }

    public void RemoveBuff(BattleRobotBuff buff)
    {
        int index = -1;
        for (int i = 0; i < buffSlots.Length; i++)
        {
            // Matching is by reference, so only the exact instance that was added is removed.
            if (buffSlots[i] == buff)
            {
                index = i;
                break;
            }
        }
        if (index != -1)
        {

            if(m_data.progress == 5)
            {
                // The record is built while the slot still holds the buff, before Destroy and
                // clearing below.
                BuffToRecordEvent recordBuffBase = new BuffToRecordEvent(0);
                recordBuffBase.recordBuffInfo = new RecordBuffInfo();
                recordBuffBase.recordBuffInfo.gameID = m_data.game_id;
                recordBuffBase.recordBuffInfo.robot_id = m_rdata.id;
                recordBuffBase.recordBuffInfo.buff_key = buff.buffKey;
                recordBuffBase.recordBuffInfo.time = m_data.passTime;
                recordBuffBase.recordBuffInfo.isAdd = 0;
                SendEvent(recordBuffBase);


                StudentInterface.SendRobotBuff(m_rdata.id);
                if (m_rdata.userid == 8)
                {
                    StudentInterface.SendEnvEvent(192);
                }
                if (m_rdata.userid == 18)
                {
                    StudentInterface.SendEnvEvent(193);
                }
            }




            // The slot is cleared after Destroy, so the instance is torn down before its slot can
            // be reused.
            Destroy(buffSlots[index]);
            buffSlots[index] = null;
        }
    }

    public void RemoveBuffByID(int buffid)
    {
        int index = -1;
        for (int i = 0; i < buffSlots.Length; i++)
        {
            if (buffSlots[i] == null)
            {
                continue;
            }
            if (buffSlots[i].buffid == buffid)
            {
                index = i;
                break;
            }
        }
        // Unlike RemoveBuff and RemoveBuffByKey, this path sends no record event and notifies
        // StudentInterface whatever the progress.
        if (index != -1)
        {
            Destroy(buffSlots[index]);
            buffSlots[index] = null;

            StudentInterface.SendRobotBuff(m_rdata.id);
            if (m_rdata.userid == 8)
            {
                StudentInterface.SendEnvEvent(192);
            }
            if (m_rdata.userid == 18)
            {
                StudentInterface.SendEnvEvent(193);
            }
        }
    }

    public void RemoveBuffByKey(string buffKey)
    {
        int index = -1;
        for (int i = 0; i < buffSlots.Length; i++)
        {
            if (buffSlots[i] == null)
            {
                continue;
            }
            // Only the first slot with this key is removed. A duplicate key in a later slot stays.
            if (buffSlots[i].buffKey == buffKey)
            {
                index = i;
                break;
            }
        }
        if (index != -1)
        {
            if(m_data.progress == 5)
            {
                BuffToRecordEvent recordBuffBase = new BuffToRecordEvent(0);
                recordBuffBase.recordBuffInfo = new RecordBuffInfo();
                recordBuffBase.recordBuffInfo.gameID = m_data.game_id;
                recordBuffBase.recordBuffInfo.robot_id = m_rdata.id;
                recordBuffBase.recordBuffInfo.buff_key = buffSlots[index].buffKey;
                recordBuffBase.recordBuffInfo.time = m_data.passTime;
                recordBuffBase.recordBuffInfo.isAdd = 0;
                SendEvent(recordBuffBase);


                StudentInterface.SendRobotBuff(m_rdata.id);
                if (m_rdata.userid == 8)
                {
                    StudentInterface.SendEnvEvent(192);
                }
                if (m_rdata.userid == 18)
                {
                    StudentInterface.SendEnvEvent(193);
                }
            }

            Destroy(buffSlots[index]);
            buffSlots[index] = null;
        }
    }

    public void RemoveAllBuff()
    {
        for (int i = 0; i < buffSlots.Length; i++)
        {
            if (buffSlots[i] == null)
            {
                continue;
            }
            Destroy(buffSlots[i]);
            buffSlots[i] = null;
        }

        // Notifies StudentInterface even when no slot was occupied.
        StudentInterface.SendRobotBuff(m_rdata.id);
        if (m_rdata.userid == 8)
        {
            StudentInterface.SendEnvEvent(192);
        }
        if (m_rdata.userid == 18)
        {
            StudentInterface.SendEnvEvent(193);
        }
    }

    public void ResetBuffCD(string buffkey)
    {
        // Only the first buff with this key has its time reset.
        foreach (var buff in buffSlots)
        {
            if (buff == null)
            {
                continue;
            }
            if (buff.buffKey == buffkey)
            {
                buff.ResetTime();
                break;
            }
        }
    }

    public bool CheckBuffExist(string buffkey)
    {
        bool exist = false;
        foreach (var buff in buffSlots)
        {
            if (buff == null)
            {
                continue;
            }
            if (buff.buffKey == buffkey)
            {
                exist = true;
                break;
            }
        }
        return exist;
    }

    public BattleRobotBuff FindBuff(string buffkey)
    {
        BattleRobotBuff buff = null;
        foreach (var item in buffSlots)
        {
            if (item == null)
            {
                continue;
            }
            if (item.buffKey == buffkey)
            {
                buff = item;
                break;
            }
        }


        return buff;
    }

    /// <summary>
    /// 改变血量值
    /// </summary>
    /// <param name="val"></param>
    /// <returns>返回血量差值，负为掉血，正为回血，0为没变化</returns>
    int ChangeBlood(int val, int hpChangeType, int pram = 0)
    {
        int retValue = 0;
        int hp = m_rdata.curhp;
        int tmphp = m_rdata.curhp;
        tmphp += val;
        if (tmphp > m_rdata.fixHp)
            tmphp = m_rdata.fixHp;
        else if (tmphp < 0)
            tmphp = 0;
        m_rdata.curhp = tmphp;
        retValue = tmphp - hp;

        if (retValue < 0)
        {
            OnWound(retValue, hpChangeType);
        }

        return retValue;
    }

    /// <summary>
    /// val arrives negative. Every wound goes into the rtsData statistics, but only the listed
    /// attack-like types add to byAttackTotal.
    /// </summary>
    public virtual void OnWound(int val, int hpChangeType)
    {
        m_rdata.rtsData.StatisticData(val, hpChangeType);
        if (hpChangeType == HpChangeType.HpChangeType_Golfhit ||
            hpChangeType == HpChangeType.HpChangeType_Gun ||
            hpChangeType == HpChangeType.HpChangeType_Warning ||
            hpChangeType == HpChangeType.HpChangeType_Bullet ||
            hpChangeType == HpChangeType.HpChangeType_Server)
        {
            m_rdata.byAttackTotal += Math.Abs(val);
            if (m_data.progress == 5)
            {
                // Resurgence indexes the robot's own team with GetTeamId - 1. Here, 2 - GetTeamId
                // picks the other entry for team ids 1 and 2, so the damage is added to the
                // opposing team's totalHurt.
                m_data.teamInfo[2 - RobotManager.GetTeamId(m_rdata.id)].totalHurt += Math.Abs(val);
            }
        }
    }

    public virtual void Proc_OnHit(int hittype, int amornumber, float pressure)
    {
        // Hits on a robot that already has no HP change nothing and send no record or
        // notification.
        if (m_rdata.curhp <= 0)
            return;

        int val = 0;
        // Base damage is negative by hit type; any type not listed starts at 0 before the buffs
        // run.
        if (hittype == HpChangeType.HpChangeType_Golfhit)
            val = -m_rdata.hurtGolf;
        else if (hittype == HpChangeType.HpChangeType_Gun)
            val = -m_rdata.hurtGolf;
        else if (hittype == HpChangeType.HpChangeType_Bullet)
            val = -m_rdata.hurtBullet;
        else if (hittype == HpChangeType.HpChangeType_Crash)
            val = -m_rdata.hurtCrash;

        // Buffs transform the damage in slot order, and the result is rounded after each buff. For
        // example, -10 through a 1.25 multiplier gives -12.5, which rounds to -12 (banker's
        // rounding) before the next buff.
        foreach (var buff in buffSlots)
        {
            if (buff != null)
            {
                val = (int)Math.Round(buff.CalculateDamage(val, hittype));
            }
        }

        // From here val holds the clamped change actually applied, which is what gets recorded.
        val = BuckleBloodByHit(val, hittype, amornumber, pressure);

        bool revValue = Proc_OnDeath(hittype);

        Proc_HitRecord(amornumber, val, hittype, revValue);

        PostClientsHitNotify(amornumber, hittype);
    }

    public virtual void Proc_ServerKill()
    {
        // -fixHp always empties HP, whatever the current value.
        int val = -m_rdata.fixHp;

        val = BuckleBloodByServer(val);

        bool revValue = Proc_OnDeath(HpChangeType.HpChangeType_Server);

        Proc_HitRecord(-1, val, HpChangeType.HpChangeType_Server, revValue);

        PostClientsHitNotify(-1, HpChangeType.HpChangeType_Server);
    }

    public virtual void Proc_WifiOfflineOverTime()
    {
        int val = -m_rdata.fixHp;

        // The 20 passed here only appears in the log as the offline time.
        val = BuckleBloodByWIFIOffline(val,20);

        bool revValue = Proc_OnDeath(HpChangeType.HpChangeType_WIFIOffline);

        Proc_HitRecord(-1, val, HpChangeType.HpChangeType_WIFIOffline, revValue);

        PostClientsHitNotify(-1, HpChangeType.HpChangeType_WIFIOffline);
    }

    public virtual void PostClientsHitNotify(int amornumber, int hitType)
    {
        HitNotify hitNotify = new HitNotify();
        hitNotify.robotId = (byte)(m_rdata.userid);
        // In C#'s default unchecked context, the armor number -1 used by the non-hit paths becomes
        // 255 in this byte field.
        hitNotify.armorNumber = (byte)amornumber;
        hitNotify.onHitType = (byte)hitType;

        PostProto(ProtoDef.HitNotify, hitNotify, (int)EventCenter.Td.Server);
    }

    public virtual bool Proc_OnDeath(int deathType)
    {
        // A server kill is applied unconditionally, even if HP is above 0 or the robot is already
        // marked dead.
        if (deathType == HpChangeType.HpChangeType_Server)
        {
            RemoveAllBuff();
            m_rdata.m_robotStateMachine.SetRobotSurvivalState(false);
            PostEvent((int)EventCenter.Td.Scene, new LightEffectEvent(m_rdata.userid, LightEffetEnum.DeathByServer, true));

            m_rdata.m_robotStateMachine.SetSubStateInDeath((int)RobotStatusMachine.DeathSubState.Retract);
        }
        else
        {
            // These two early returns stop a second death from being processed. Only the hit that
            // first takes a living robot to 0 HP continues.
            if (m_rdata.curhp > 0)
            {
                return false;
            }

            if (m_rdata.m_robotStateMachine.SURVIVALSTATE == false)
            {
                return false;
            }

            RemoveAllBuff();
            m_rdata.m_robotStateMachine.SetRobotSurvivalState(false);
            // Both branches enter WaitingForReborn. Only a curRebornCD other than -1 also adds the
            // "死亡符" buff.
            if (m_rdata.curRebornCD != -1)
            {
                RobotManager.Instance.AddBuffInTop(m_rdata.userid, "死亡符");
                m_rdata.m_robotStateMachine.SetSubStateInDeath((int)RobotStatusMachine.DeathSubState.WaitingForReborn);
            }
            else if (m_rdata.curRebornCD == -1)
            {
                m_rdata.m_robotStateMachine.SetSubStateInDeath((int)RobotStatusMachine.DeathSubState.WaitingForReborn);
            }
        }

        // From here on both death paths share the same bookkeeping. The death reason and time are
        // stored before they are copied into the dead-report event.
        m_rbMgr.FirstRobotDeathMechanism.Setter(m_rdata.userid, deathType);
        m_rdata.deadReason = deathType;
        m_rdata.deadTime = m_data.passTime;

        RobotDeadReqEvent robotDeadReqEvent = new RobotDeadReqEvent(0);
        robotDeadReqEvent.robotDeadInfoData = new RobotRobotDeadInfo();
        robotDeadReqEvent.robotDeadInfoData.gameID = m_data.game_id;
        robotDeadReqEvent.robotDeadInfoData.gametime = m_data.passTime;
        robotDeadReqEvent.robotDeadInfoData.userId = m_rdata.id;
        robotDeadReqEvent.robotDeadInfoData.isFirstBlood = 0;
        robotDeadReqEvent.robotDeadInfoData.deadReason = m_rdata.deadReason;
        robotDeadReqEvent.robotDeadInfoData.byattack = m_rdata.rtsData.detail.byattack;
        robotDeadReqEvent.robotDeadInfoData.byoverspeed = m_rdata.rtsData.detail.byoverspeed;
        robotDeadReqEvent.robotDeadInfoData.byoverfreq = m_rdata.rtsData.detail.byoverfreq;
        robotDeadReqEvent.robotDeadInfoData.byoverpower = m_rdata.rtsData.detail.byoverpower;
        robotDeadReqEvent.robotDeadInfoData.byoverheat = m_rdata.rtsData.detail.byoverheat;
        robotDeadReqEvent.robotDeadInfoData.bymoduleoffline = m_rdata.rtsData.detail.bymoduleoffline;
        robotDeadReqEvent.robotDeadInfoData.bypunish = m_rdata.rtsData.detail.bypunish;
        robotDeadReqEvent.robotDeadInfoData.bykill = m_rdata.rtsData.detail.bykill;
        robotDeadReqEvent.robotDeadInfoData.bycrash = m_rdata.rtsData.detail.bycrash;
        robotDeadReqEvent.robotDeadInfoData.bywifioffline = m_rdata.rtsData.detail.bywifioffline;
        robotDeadReqEvent.robotDeadInfoData.all = m_rdata.rtsData.detail.all;
        PostEvent((int)EventCenter.Td.Scene, robotDeadReqEvent);


        RobotDeathEvent argv = new RobotDeathEvent(m_rdata.userid);

        PostEvent((int)EventCenter.Td.Scene, argv);

        LogError_Game(LogType.Log_Robot, m_rdata.id, "Robot[{0}]死亡,原因：{1}", m_rdata.userid, HpChangeType.HpChangeDescription[deathType]);

        return true;
    }

    /// <summary>
    /// Writes one HP-change record, only when progress is 5. bDeath selects a death record instead
    /// of a plain HP record.
    /// </summary>
    public virtual void Proc_HitRecord(int amornumber, int hitVal, int hitType, bool bDeath)
    {
        if (m_data.progress != 5)
            return;

        HPChangedRecordEvent argv = null;

        if (bDeath)
        {
            argv = new RecordDeathEvent(m_rdata.userid);
        }
        else
        {
            argv = new RecordHpEvent(m_rdata.userid);
        }

        argv.gameID = m_data.game_id;
        // The shared counter is pre-incremented, so each record across all robots gets the next id
        // after the last one used.
        argv.hpChangeID = ++m_data.damangeSourceID;
        argv.hpchangeType = hitType;
        argv.hpchange = hitVal;
        argv.hpChangeTime = m_data.passTime;
        argv.dir = amornumber;
        argv.remainHP = m_rdata.curhp;
        GPS gps = new GPS();
        gps.x = m_rdata.x;
        gps.y = m_rdata.y;
        gps.z = m_rdata.z;
        gps.yaw = m_rdata.compass;
        argv.gps = gps;

        SendEvent(argv);
    }

    public void CheckUpgrade()
    {
        // Timed experience only accrues when progress is 5 and the game is not paused.
        if (m_data.progress != 5 || m_data.isPaused)
        {
            return;
        }

        if (m_rdata.curhp <= 0)
        {
            // A robot with no HP loses its partial minute, so after revival it needs a full 60
            // seconds again.
            m_uprgadeTime = 0;
            return;
        }
        m_uprgadeTime += GameService.deltaTime;

        if (m_uprgadeTime > 60)
        {
            // Subtracting 60 keeps the overshoot. For example, 60.03 becomes 0.03, so frame jitter
            // does not drift the schedule. The test is > 60, so exactly 60 waits another frame.
            m_uprgadeTime -= 60;
            AddExp(m_rdata.curExpAddRate);
        }
    }

    public void AddExp(float _exp)
    {
        // Only infantry and hero robots gain experience, and only while alive with HP above 0.
        if (m_rdata.type != (int)Robot_Type.Robot_Infantry && m_rdata.type != (int)Robot_Type.Robot_Hero)
            return;
        if (m_rdata.m_robotStateMachine.SURVIVALSTATE == false)
            return;
        if (m_rdata.curhp <= 0)
            return;
        m_rdata.curExp += _exp;

        Proc_OnUpgrade(_exp);
    }

    public void AddExp(Robot robot)
    {
        float tmpExp = 0;


        // The experience granted is the other robot's expOffer, which Proc_OnUpgrade reloads from
        // config at each level.
        tmpExp = robot.m_rdata.expOffer;

        AddExp(tmpExp);
    }

    public void Proc_OnUpgrade(float _addExp)
    {
        // A negative requirement clears the experience and stops here, with no level-up or
        // notifications.
        if (m_rdata.fixExpUpgradeNeed < 0)
        {
            m_rdata.curExp = 0;
            LogSuc_Game(LogType.Log_Robot, m_rdata.userid, "机器人[{0}]获得{1}点经验，当前总经验:{2}，已到达{3}级(满级)", m_rdata.userid, _addExp, m_rdata.curExp, m_rdata.level);
            return;
        }
        LogSuc_Game(LogType.Log_Robot, m_rdata.userid, "机器人[{0}]获得{1}点经验，当前总经验:{2}，当前等级:{3}", m_rdata.userid, _addExp, m_rdata.curExp, m_rdata.level);
        if (m_rdata.curExp < m_rdata.fixExpUpgradeNeed)
        {
            return;
        }

        // Several levels can be gained at once. For example, with curExp 250 and need 100, one
        // pass leaves 150, and the loop continues only if the new level's need is at most 150. A
        // non-positive need ends the loop.
        while (m_rdata.curExp >= m_rdata.fixExpUpgradeNeed && m_rdata.fixExpUpgradeNeed > 0)
        {
            m_rdata.level++;
            m_rdata.curExp -= m_rdata.fixExpUpgradeNeed;

            if (m_rdata.type == (int)Robot_Type.Robot_Infantry)
            {
                RobotDataConfigItem item = RobotsConfig.GetInfantaryRobotDataConfig(m_rdata.level);
                m_rdata.fixExpUpgradeNeed = item.upgradeExp;
                m_rdata.expOffer = item.beKilledExp;
                // The max-HP difference is added to curhp, so damage already taken is kept. For
                // example, 150 of 200 with a new max of 250 becomes 200 of 250.
                m_rdata.curhp += item.robotHP - m_rdata.fixHp;
                m_rdata.fixHp = item.robotHP;
                m_rdata.fixPower = item.fixedPower;
                m_rdata.fixSmallSpeed = item.fireSpeedSmallMuzzle;
                m_rdata.fixSmallHeatEnergy = (int)item.kineticEnergySmallMuzzle;
                m_rdata.fixSmallHeatEnergyCoolRate = item.coolDownSmallMuzzle;
                // Current cooling rates are reset to the new fixed rates here, which removes any
                // buff multiplier; the loop after the level-ups applies it again.
                m_rdata.curSmallHeatEnergyCoolRate = m_rdata.fixSmallHeatEnergyCoolRate;
                m_rdata.fixExpAddRate = item.addExpPerMin;
                m_rdata.fixRebornCD = item.resurgenceDuration;
                m_rdata.fixBigSpeed = item.fireSpeedBigMuzzle;
                m_rdata.fixBigHeatEnergy = (int)item.kineticEnergyBigMuzzle;
                m_rdata.fixBigHeatEnergyCoolRate = item.coolDownBigMuzzle;
                m_rdata.curBigHeatEnergyCoolRate = m_rdata.fixBigHeatEnergyCoolRate;
            }
            else if (m_rdata.type == (int)Robot_Type.Robot_Hero)
            {
                RobotDataConfigItem item = RobotsConfig.GetHeroRobotDataConfig(m_rdata.level);
                m_rdata.fixPower = item.fixedPower;
                m_rdata.fixExpUpgradeNeed = item.upgradeExp;
                m_rdata.expOffer = item.beKilledExp;
                m_rdata.curhp += item.robotHP - m_rdata.fixHp;
                m_rdata.fixHp = item.robotHP;
                m_rdata.fixSmallSpeed = item.fireSpeedSmallMuzzle;
                m_rdata.fixSmallHeatEnergy = (int)item.kineticEnergySmallMuzzle;
                m_rdata.fixSmallHeatEnergyCoolRate = item.coolDownSmallMuzzle;
                m_rdata.curSmallHeatEnergyCoolRate = m_rdata.fixSmallHeatEnergyCoolRate;
                m_rdata.fixBigSpeed = item.fireSpeedBigMuzzle;
                m_rdata.fixBigHeatEnergy = (int)item.kineticEnergyBigMuzzle;
                m_rdata.fixBigHeatEnergyCoolRate = item.coolDownBigMuzzle;
                m_rdata.curBigHeatEnergyCoolRate = m_rdata.fixBigHeatEnergyCoolRate;
                m_rdata.fixExpAddRate = item.addExpPerMin;
                m_rdata.fixRebornCD = item.resurgenceDuration;
            }
        }

        // Experience is cleared on reaching level 3.
        if (m_rdata.level == 3)
        {
            m_rdata.curExp = 0;
        }

        // Reapplies AccCoolRatePCTBuff multipliers on top of the new fixed rates. For example, a
        // fixed rate of 40 with param1 1.5 gives a current rate of 60.
        foreach (var buff in buffSlots)
        {
            if (buff == null)
            {
                continue;
            }
            if (buff.GetType() == typeof(AccCoolRatePCTBuff))
            {
                BuffConfigItem item = BuffConfig.GetBuffItemByBuffId(buff.buffid);
                m_rdata.curBigHeatEnergyCoolRate = m_rdata.fixBigHeatEnergyCoolRate * item.param1;
                m_rdata.curSmallHeatEnergyCoolRate = m_rdata.fixSmallHeatEnergyCoolRate * item.param1;
            }
        }

        // These notifications and the sync are sent even when the loop gained no level, for
        // example when a buff-free call arrives with curExp already past a non-positive need.
        RobotUpgradeNotify argv = new RobotUpgradeNotify();
        argv.robotId = (byte)m_rdata.id;
        argv.curLevel = (byte)m_rdata.level;
        PostProto(ProtoDef.RobotUpgradeNotify, argv, (int)EventCenter.Td.Server);
        OBManager.Instance.SendOBEventRobotUpgrade(m_rdata.id, m_rdata.level);

        UpgradeInfoEvent upgradeInfoBase = new UpgradeInfoEvent(0);
        upgradeInfoBase.upgradeInfo = new UpgradeInfo();
        upgradeInfoBase.upgradeInfo.gameID = m_data.game_id;
        upgradeInfoBase.upgradeInfo.robot_id = m_rdata.id;
        upgradeInfoBase.upgradeInfo.time = m_data.passTime;
        upgradeInfoBase.upgradeInfo.current_level = m_rdata.level;
        SendEvent(upgradeInfoBase);

        ServerClientManager.Instance.SendServerBaseSyncData((int)EventCenter.Td.Server);

        LogWarning_Game(LogType.Log_Robot, m_rdata.userid, "机器人[{0}]升至{1}级，当前总经验：{2}", m_rdata.userid, m_rdata.level, m_rdata.curExp);
    }

    /// <summary>
    /// Revives by building a fresh Robot through RobotFactory, placing it in the manager's slot for
    /// this userid, and destroying this instance. It only acts when the survival flag is false.
    /// </summary>
    public void Resurgence()
    {
        if (m_rdata.m_robotStateMachine.SURVIVALSTATE == true)
            return;
        m_rdata.rebornNum += 1;
        m_data.teamInfo[RobotManager.GetTeamId(m_rdata.id) - 1].rebornNum++;
        // These values are captured before the replacement is built and then written onto the new
        // robot's data, so they carry over the revival.
        float nowcurExp = m_rdata.curExp;
        int nowbyAttackTotal = m_rdata.byAttackTotal;
        int nowwarningCredit = m_rdata.warningCredit;
   
        m_rbMgr.robots[m_rdata.userid] = RobotFactory.CreateRobot(m_rdata.id, m_rdata.type, m_rdata.level);

        Robot robot = m_rbMgr.robots[m_rdata.userid];

        // Revived HP is 20% of max, truncated. For example, 155 gives 31.
        robot.m_rdata.curhp = (int)(robot.m_rdata.fixHp*0.2);

        robot.m_rdata.curExp = nowcurExp;
        robot.m_rdata.byAttackTotal = nowbyAttackTotal;
        robot.m_rdata.warningCredit = nowwarningCredit;
        // Each revival raises the next cooldown by 10. For example, fixRebornCD 10 after the
        // second revival gives 30.
        robot.m_rdata.curRebornCD = m_rdata.fixRebornCD + m_rdata.rebornNum* 10;

        string s = string.Format("下次复活时间为{0} 复活次数为{1} 死亡次数为{2} 固定复活时间为{3}", robot.m_rdata.curRebornCD, m_rdata.rebornNum,m_rdata.deadNum, m_rdata.fixRebornCD );
        LogSuc_Game(LogType.Log_Robot, m_rdata.id, s);
		
        // The revival location manager for the robot's current red or blue location effect resets
        // this robot. Other effects leave both managers untouched.
        if (BaseLocationManager.GetRobotEffect(m_rdata.userid) == LocEffectEnum.Red)
        {
            RFIDManager.Instance.RedResurgenceLocMgr0.ResetSomeRobot(m_rdata.userid);
        }
        else if (BaseLocationManager.GetRobotEffect(m_rdata.userid) == LocEffectEnum.Blue)
        {
            RFIDManager.Instance.BlueResurgenceLocMgr0.ResetSomeRobot(m_rdata.userid);
        }

        LogError_Game(LogType.Log_Robot, m_rdata.id, "{0}机器人复活，复活地点GPS:({1},{2},{3})", Utility.GetRobotID(m_rdata.id), m_rdata.x, m_rdata.y, m_rdata.z);

        RobotResurgenceNotify argv = new RobotResurgenceNotify();
        argv.robotId = (byte)m_rdata.id;
        PostProto(ProtoDef.RobotResurgenceNotify, argv, (int)EventCenter.Td.Server);

        ServerClientManager.Instance.SendServerBaseSyncData((int)EventCenter.Td.Server);
        // robots[userid] already holds the new robot at this point. RemoveAllBuff and Destroy then
        // act only on this old instance's slots and modules.
        m_rbMgr.AddBuffInTop(m_rdata.userid, "无敌符");
        RemoveAllBuff();
        Destroy(this);
    }

    void CheckIDConflict()
    {
        if (m_rdata.m_robotStateMachine.IDCONFLICT)
        {
            m_idConflictTime += GameService.deltaTime;
            // A conflict flag is cleared 2 seconds after it is first seen here. The timer does not
            // run while the flag is clear.
            if (m_idConflictTime >= 2f)
            {
                m_rdata.m_robotStateMachine.SetRobotIdConflict(false);
                m_idConflictTime = 0;
            }
        }
    }

    //更新光环
    private void UpdateAura()
    {
        // Each rune check compares the aura for the robot's own or the opposing team with its
        // last-seen flag.
        CheckSelfBigRuneAura();
        CheckEmemyBigRuneAura();
        CheckMySmallRuneAura();
        CheckEnemySmallRuneAura();
    }
    #region 光环判断
    //大符增益判断
    private void CheckSelfBigRuneAura()
    {
        BaseAura aura = null;
        if (m_rdata.teamId == (int)TeamType.TeamRed)
        {
            aura = m_auraMgr.RedBigRuneAura;
        }
        else if (m_rdata.teamId == (int)TeamType.TeamBlue)
        {
            aura = m_auraMgr.BlueBigRuneAura;
        }

        // Acts only when presence changes. On gain, the manager adds the buff and its CurTime is
        // set to the aura's PassTime so both share the same elapsed time; on loss, the buff is
        // removed through the manager.
        if (bMyBigRuneAchieved != (aura != null))
        {
            bMyBigRuneAchieved = (aura != null);
            if (bMyBigRuneAchieved)
            {
                m_rbMgr.AddBuffInTop(m_rdata.userid, "大能量正符");
                BattleRobotBuff robotBuff = FindBuff("大能量正符");
                // aura is non-null here because the gain branch is only entered when an aura
                // exists.
                if (robotBuff != null)
                    robotBuff.CurTime = aura.PassTime;

            }
            else
                m_rbMgr.RemoveBuffInTop(m_rdata.userid, "大能量正符");
        }
    }

    //大符减益判断
    private void CheckEmemyBigRuneAura()
    {
        BaseAura aura = null;
        if (m_rdata.teamId == (int)TeamType.TeamRed)
        {
            aura = m_auraMgr.BlueBigRuneAura;
        }
        else if (m_rdata.teamId == (int)TeamType.TeamBlue)
        {
            aura = m_auraMgr.RedBigRuneAura;
        }
        // Mirror of the self check, using the opposing team's aura and the "大能量反符" buff.
        if (bEnemyBigRuneAchieved != (aura != null))
        {
            bEnemyBigRuneAchieved = (aura != null);
            if (bEnemyBigRuneAchieved)
            {
                m_rbMgr.AddBuffInTop(m_rdata.userid, "大能量反符");
                BattleRobotBuff robotBuff = FindBuff("大能量反符");
                if (robotBuff != null)
                    robotBuff.CurTime = aura.PassTime;
            }
            else
                m_rbMgr.RemoveBuffInTop(m_rdata.userid, "大能量反符");
        }
    }

    //小符增益判断
    private void CheckMySmallRuneAura()
    {
        BaseAura aura = null;
        if (m_rdata.teamId == (int)TeamType.TeamRed)
        {
            aura = m_auraMgr.RedSmallRuneAura;
        }
        else if (m_rdata.teamId == (int)TeamType.TeamBlue)
        {
            aura = m_auraMgr.BlueSmallRuneAura;
        }
        if (bMySmallRuneAchieved != (aura != null))
        {
            bMySmallRuneAchieved = (aura != null);

            if (bMySmallRuneAchieved)
            {
                //ICRA
                if (m_data.GameMode == 2)
                    m_rbMgr.AddBuffInTop(m_rdata.userid, "ICRA小能量正符");
                else
                {
                    m_rbMgr.AddBuffInTop(m_rdata.userid, "小能量正符");
                    BattleRobotBuff robotBuff = FindBuff("小能量正符");
                    if (robotBuff != null)
                        robotBuff.CurTime = aura.PassTime;
                }
                    
            }
            else
            {
                // Removal uses the same GameMode test, so it picks the key that was added,
                // provided the mode has not changed since.
                if (m_data.GameMode == 2)
                    m_rbMgr.RemoveBuffInTop(m_rdata.userid, "ICRA小能量正符");
                else
                    m_rbMgr.RemoveBuffInTop(m_rdata.userid, "小能量正符");
            }
        }
    }

    //小符减益判断
    private void CheckEnemySmallRuneAura()
    {
        BaseAura aura = null;
        if (m_rdata.teamId == (int)TeamType.TeamRed)
        {
            aura = m_auraMgr.BlueSmallRuneAura;
        }
        else if (m_rdata.teamId == (int)TeamType.TeamBlue)
        {
            aura = m_auraMgr.RedSmallRuneAura;
        }

        // Mirror of the small-rune self check, using the opposing team's aura and the "反符" keys.
        if (bEnemySmallRuneAchieved != (aura != null))
        {
            bEnemySmallRuneAchieved = (aura != null);
            if (bEnemySmallRuneAchieved)
            {
                //ICRA
                if (m_data.GameMode == 2)
                    m_rbMgr.AddBuffInTop(m_rdata.userid, "ICRA小能量反符");
                else
                {
                    m_rbMgr.AddBuffInTop(m_rdata.userid, "小能量反符");
                    BattleRobotBuff robotBuff = FindBuff("小能量反符");
                    if (robotBuff != null)
                        robotBuff.CurTime = aura.PassTime;
                }

            }
            else
            {
                if (m_data.GameMode == 2)
                    m_rbMgr.RemoveBuffInTop(m_rdata.userid, "ICRA小能量反符");
                else
                    m_rbMgr.RemoveBuffInTop(m_rdata.userid, "小能量反符");
            }
        }
    }
    #endregion
}
