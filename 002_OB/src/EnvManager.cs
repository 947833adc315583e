/*
 * Tracks the arena's field devices (two energy runes, two fire points, two magazines, two base
 * devices and ten ground lights), keeps their last reported state and marks each one offline when
 * its reports stop. Start registers the protocol handlers and builds each device object with the
 * id that its handler compares against. Incoming reports copy state into those objects and zero
 * the matching offline timer. Each Update first ages the offline timers, then runs five Sync
 * methods that post snapshots of the cached state on their own accumulators. Start must run before
 * Update, because Update dereferences every device field.
 */
using System;

public class EnvManager : GameServiceObject
{
    static EnvManager m_instance;
    /// <summary>
    /// Created on the first read and returned unchanged afterwards, so every caller shares these
    /// fields. GroundLightEnvBaseDevice also reads baseRoboDev1 and baseRoboDev2 through it.
    /// </summary>
    public static EnvManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new EnvManager();
            }
            return m_instance;
        }
    }

    // 机关环境
    public EnergyRune                   AttackEnergyRune1;          // 能量机关
    public EnergyRune                   AttackEnergyRune2;          // 能量机关
    /// <summary>
    /// The air ports are built in Start with their UserID, but this class does not read them again.
    /// </summary>
    public AirPortEnv                   airPort1;                   // 补给区
    public AirPortEnv                   airPort2;                   // 补给区
    public MagazineEnv                  magazine1;                  // 弹药台
    public MagazineEnv                  magazine2;                  // 弹药台
    public FirePointEnv                 firePoint1;                 // 火力支援
    public FirePointEnv                 firePoint2;                 // 火力支援
    public TimeCounterEnv               timeCount1;                 // 弹幕
    public TimeCounterEnv               timeCount2;                 // 弹幕
    public BaseRobotDevice              baseRoboDev1;               // 例如吊射车等大型设备
    public BaseRobotDevice              baseRoboDev2;               // 例如吊射车等大型设备

    //公共
    public SupplyManager                supplyMgr;
    public SafetyManager                safetyMgr;
    public ElevatorEnv                  elevatorEnv;

    public GroundLightEnvBlockHouse     redGroundLightBridge;               // 红方地面灯（碉堡-中央高地）
    public GroundLightEnvBlockHouse     redGroundLightGuankou;              // 红方地面灯（碉堡-关口）
    public GroundLightEnvBlockHouse     redGroundLightWasteland;            // 红方地面灯（碉堡-荒地小碉堡）
    public GroundLightEnvRecoverPoint   redGroundLightEnvRecoverPoint;      // 红方地面灯（回血仓）
    public GroundLightEnvBaseDevice     redGroundLightEnvBaseDevice;        // 红方地面灯（基地机制状态）

    public GroundLightEnvBlockHouse     blueGroundLightBridge;              // 蓝方地面灯（碉堡-中央高地）
    public GroundLightEnvBlockHouse     blueGroundLightGuankou;             // 蓝方地面灯（碉堡-关口）
    public GroundLightEnvBlockHouse     blueGroundLightWasteland;           // 蓝方地面灯（碉堡-荒地小碉堡）
    public GroundLightEnvRecoverPoint   blueGroundLightEnvRecoverPoint;     // 蓝方地面灯（回血仓）
    public GroundLightEnvBaseDevice     blueGroundLightEnvBaseDevice;       // 蓝方地面灯（基地机制状态）

    /// <summary>
    /// Time since each light's last heartbeat. OnGroundLightEffectHeartBeat zeroes it, and Update
    /// takes the light offline once it passes 3 while the light is online.
    /// </summary>
    public float redGroundLightBridgeTimer;                                 // 红方地面灯（碉堡-中央高地）计时器
    public float redGroundLightGuankouTimer;                                // 红方地面灯（碉堡-关口）计时器
    public float redGroundLightWastelandTimer;                              // 红方地面灯（碉堡-荒地小碉堡）计时器
    public float redGroundLightEnvRecoverPointTimer;                        // 红方地面灯（回血仓）计时器
    public float redGroundLightEnvBaseDeviceTimer;                          // 红方地面灯（基地机制状态）计时器

    public float blueGroundLightBridgeTimer;                                // 蓝方地面灯（碉堡-中央高地）计时器
    public float blueGroundLightGuankouTimer;                               // 蓝方地面灯（碉堡-关口）计时器
    public float blueGroundLightWastelandTimer;                             // 蓝方地面灯（碉堡-荒地小碉堡）计时器
    public float blueGroundLightEnvRecoverPointTimer;                       // 蓝方地面灯（回血仓）计时器
    public float blueGroundLightEnvBaseDeviceTimer;                         // 蓝方地面灯（基地机制状态）计时器
    /// <summary>
    /// Send accumulator for SyncGroundLight. It is reduced by the period, not zeroed, so the
    /// leftover time carries into the next period.
    /// </summary>
    public float GroundLightSyncTimer;

    /// <summary>
    /// Send accumulators for the other Sync methods. Each one subtracts its own period after a
    /// send, so fractions left from a frame are kept.
    /// </summary>
    public float  runeTimer = 0f;
    public float  magazineTimer = 0f;
    public float  firePointTimer = 0f;
    public float  baseRobotDevTimer = 0f;

    /// <summary>
    /// Time since each device's last report. The report handlers zero these, and Update clears a
    /// device's online flag once its timer goes strictly above 3.
    /// </summary>
    public float rune1OfflineTimer = 0f;
    public float rune2OfflineTimer = 0f;
    public float firePoint1OfflineTimer = 0f;
    public float firePoint2OfflineTimer = 0f;
    public float mazagine1OfflineTimer = 0f;
    public float mazagine2OfflineTimer = 0f;
    public float baseDev1OfflineTimer = 0f;
    public float baseDev2OfflineTimer = 0f;

    /// <summary>
    /// Handlers are registered first, then the devices are built. The constructor ids are the same
    /// ids the handlers compare against (22 and 23 for runes, 8 and 18 for base devices, 82 to 91
    /// for ground lights), so changing one side means changing the other.
    /// </summary>
    public override void Start()
    {
        //基地机制设备
        AddEvent(ProtoDef.BaseRobotDevReq, OnBaseRobotDevReq); //基地机制设备


        // 地面灯数据接收
        AddEvent(ProtoDef.GroundLightEffectHeartBeat, OnGroundLightEffectHeartBeat);

        // 能量机关
        AddEvent(ProtoDef.Energy2019ArmorHitUpload,     OnEnergyArmorHitUpload);
        // Only the state report acts as a rune heartbeat; hit uploads and GM commands leave the
        // offline timers alone.
        AddEvent(ProtoDef.Energy2019StateReport,        OnEnergyStateReport);
        AddEvent(ProtoDef.RuneControl,                  OnRuneGMCtrl);

        // 弹药台
        AddEvent(ProtoDef.MagazineStatusReq,            OnMagazineStatusReq);

        airPort1 = new AirPortEnv(UserID.ENV_AIRPORT1);
        airPort2 = new AirPortEnv(UserID.ENV_AIRPORT2);

        InitAttackRune();

        // 弹药补给站
        supplyMgr = SupplyManager.Instance;

        elevatorEnv = ElevatorEnv.Instance;

        safetyMgr = SafetyManager.Instance;

        //火力支援
        firePoint1 = new FirePointEnv(28);
        firePoint2 = new FirePointEnv(29);

        //弹药台
        magazine1 = new MagazineEnv(UserID.ENV_MAGAZINE1);
        magazine2 = new MagazineEnv(UserID.ENV_MAGAZINE2);

        //基地机制设备
        baseRoboDev1 = new BaseRobotDevice(8);
        // These ids must match the sender checks in OnBaseRobotDevReq, and robots[8] and
        // robots[18] in GroundLightEnvBaseDevice.
        baseRoboDev2 = new BaseRobotDevice(18);

        //地面灯
        redGroundLightBridge = new GroundLightEnvBlockHouse(82);                    //红方碉堡（中央高地）      LightEffectBlockHouse     
        redGroundLightGuankou = new GroundLightEnvBlockHouse(83);                   //红方碉堡（关口）          LightEffectBlockHouse
        redGroundLightWasteland = new GroundLightEnvBlockHouse(84);                 //红方碉堡（荒地）          LightEffectBlockHouse
        redGroundLightEnvRecoverPoint = new GroundLightEnvRecoverPoint(88);         //红方回血仓                LightEffectRecoverPoint
        redGroundLightEnvBaseDevice = new GroundLightEnvBaseDevice(90);             //红方基地机制状态          LightEffectBaseDevice

        blueGroundLightBridge = new GroundLightEnvBlockHouse(85);                   //蓝方碉堡（中央高地）      LightEffectBlockHouse     
        blueGroundLightGuankou = new GroundLightEnvBlockHouse(86);                  //蓝方碉堡（关口）          LightEffectBlockHouse
        blueGroundLightWasteland = new GroundLightEnvBlockHouse(87);                //蓝方碉堡（荒地）          LightEffectBlockHouse
        blueGroundLightEnvRecoverPoint = new GroundLightEnvRecoverPoint(89);        //蓝方回血仓                LightEffectRecoverPoint
        blueGroundLightEnvBaseDevice = new GroundLightEnvBaseDevice(91);            //蓝方基地机制状态          LightEffectBaseDevice
    }

    /// <summary>
    /// Both runes start at round 0. SyncRuneStatus later sends round as a byte, which keeps only
    /// its low 8 bits.
    /// </summary>
    void InitAttackRune()
    {
        if (ConfigManager.GameMode == 7)
        {
            AttackEnergyRune1 = new EnergyRune(22);
            AttackEnergyRune2 = new EnergyRune(23);
        }
        else
        {
            AttackEnergyRune1 = new EnergyRune(22);
            AttackEnergyRune2 = new EnergyRune(23);
        }

        AttackEnergyRune1.round = 0;
        AttackEnergyRune2.round = 0;
    }


    /// <summary>
    /// The offline checks run before the Sync methods, so a device that times out during this call
    /// already shows online 0 in any snapshot sent in the same call.
    /// </summary>
    public override void Update()
    {
        //离线处理
        if (this.AttackEnergyRune1.online == 1)
        {
            rune1OfflineTimer += GameService.deltaTime;
            if (rune1OfflineTimer > 3f)
            {
                this.AttackEnergyRune1.online = 0;

                // This logs only on the call that clears online, because the branch is skipped
                // once online is 0.
                Shell.LogError_Debug(LogType.Log_All, 0,
                    "大符[1]离线!");
            }
        }

        if (this.AttackEnergyRune2.online == 1)
        {
            rune2OfflineTimer += GameService.deltaTime;
            if (rune2OfflineTimer > 3f)
            {
                this.AttackEnergyRune2.online = 0;

                Shell.LogError_Debug(LogType.Log_All, 0,
                    "大符[2]离线!");
            }
        }

        // Fire points, magazines, base devices and ground lights follow the same 3-unit rule but
        // do not log.
        if(this.firePoint1.online == 1)
        {
            firePoint1OfflineTimer += GameService.deltaTime;
            if (firePoint1OfflineTimer > 3f)
            {
                this.firePoint1.online = 0;
            }
        }

        if (this.firePoint2.online == 1)
        {
            firePoint2OfflineTimer += GameService.deltaTime;
            if (firePoint2OfflineTimer > 3f)
            {
                this.firePoint2.online = 0;
            }
        }

        //弹药台离线
        if (this.magazine1.online == 1)
        {
            mazagine1OfflineTimer += GameService.deltaTime;
            if (mazagine1OfflineTimer > 3f)
            {
                this.magazine1.online = 0;
            }
        }

        if (this.magazine2.online == 1)
        {
            mazagine2OfflineTimer += GameService.deltaTime;
            if (mazagine2OfflineTimer > 3f)
            {
                this.magazine2.online = 0;
            }
        }

        //大型机械装置离线（例如吊射车
        if (this.baseRoboDev1.online == 1)
        {
            baseDev1OfflineTimer += GameService.deltaTime;
            if (baseDev1OfflineTimer > 3f)
            {
                this.baseRoboDev1.online = 0;
            }
        }

        if (this.baseRoboDev2.online == 1)
        {
            baseDev2OfflineTimer += GameService.deltaTime;
            if (baseDev2OfflineTimer > 3f)
            {
                this.baseRoboDev2.online = 0;
            }
        }

        //地面灯离线

        //红
        if (this.redGroundLightBridge.online == 1)
        {
            // Ground lights start with online 0 and become 1 only in OnGroundLightEffectHeartBeat.
            // A light that never sends a heartbeat stays 0, and its timer never advances.
            redGroundLightBridgeTimer += GameService.deltaTime;
            if (redGroundLightBridgeTimer > 3f)
            {
                this.redGroundLightBridge.online = 0;
            }
        }

        if (this.redGroundLightGuankou.online == 1)
        {
            redGroundLightGuankouTimer += GameService.deltaTime;
            if (redGroundLightGuankouTimer > 3f)
            {
                this.redGroundLightGuankou.online = 0;
            }
        }

        if (this.redGroundLightWasteland.online == 1)
        {
            redGroundLightWastelandTimer += GameService.deltaTime;
            if (redGroundLightWastelandTimer > 3f)
            {
                this.redGroundLightWasteland.online = 0;
            }
        }

        if (this.redGroundLightEnvRecoverPoint.online == 1)
        {
            redGroundLightEnvRecoverPointTimer += GameService.deltaTime;
            if (redGroundLightEnvRecoverPointTimer > 3f)
            {
                this.redGroundLightEnvRecoverPoint.online = 0;
            }
        }

        if (this.redGroundLightEnvBaseDevice.online == 1)
        {
            redGroundLightEnvBaseDeviceTimer += GameService.deltaTime;
            if (redGroundLightEnvBaseDeviceTimer > 3f)
            {
                this.redGroundLightEnvBaseDevice.online = 0;
            }
        }

        //蓝
        if (this.blueGroundLightBridge.online == 1)
        {
            blueGroundLightBridgeTimer += GameService.deltaTime;
            if (blueGroundLightBridgeTimer > 3f)
            {
                this.blueGroundLightBridge.online = 0;
            }
        }

        if (this.blueGroundLightGuankou.online == 1)
        {
            blueGroundLightGuankouTimer += GameService.deltaTime;
            if (blueGroundLightGuankouTimer > 3f)
            {
                this.blueGroundLightGuankou.online = 0;
            }
        }

        if (this.blueGroundLightWasteland.online == 1)
        {
            blueGroundLightWastelandTimer += GameService.deltaTime;
            if (blueGroundLightWastelandTimer > 3f)
            {
                this.blueGroundLightWasteland.online = 0;
            }
        }

        if (this.blueGroundLightEnvRecoverPoint.online == 1)
        {
            blueGroundLightEnvRecoverPointTimer += GameService.deltaTime;
            if (blueGroundLightEnvRecoverPointTimer > 3f)
            {
                this.blueGroundLightEnvRecoverPoint.online = 0;
            }
        }

        if (this.blueGroundLightEnvBaseDevice.online == 1)
        {
            blueGroundLightEnvBaseDeviceTimer += GameService.deltaTime;
            if (blueGroundLightEnvBaseDeviceTimer > 3f)
            {
                this.blueGroundLightEnvBaseDevice.online = 0;
            }
        }

        // Each Sync method has its own accumulator, so in any one call some may send and others
        // may not.
        SyncGroundLight();

        SyncRuneStatus();

        SyncFirePointStatus();

        SyncMagazineStatus();

        SyncBaseRobotDevStatus();
    }


    /// <summary>
    /// Once the accumulated time exceeds 0.1, it subtracts 0.1 and posts both runes. Example: with
    /// a deltaTime of 0.016, the seventh call reaches 0.112, sends, and keeps 0.012. A single long
    /// frame of 0.35 sends once and leaves 0.25, so the next two calls send again (leaving 0.15,
    /// then 0.05).
    /// </summary>
    public void SyncRuneStatus()
    {
        runeTimer += GameService.deltaTime;
        if (runeTimer > 0.1f)
        {
            runeTimer -= 0.1f;     // 10HZ同步
            AttackRuneStatusSyncData syncData = new AttackRuneStatusSyncData();
            syncData.attackRuneStatus = new AttackRuneStatus[2];

            syncData.attackRuneStatus[0] = new AttackRuneStatus();
            // Entry 0 is always rune 1 and entry 1 is always rune 2. The index passed to
            // GetRuneRemindTime pairs entry 0 with the red auras and entry 1 with the blue ones.
            syncData.attackRuneStatus[0].status = AttackEnergyRune1.curState.logicState;
            syncData.attackRuneStatus[0].online = AttackEnergyRune1.online;
            syncData.attackRuneStatus[0].teamid = (byte)AttackEnergyRune1.belongToTeamID;
            syncData.attackRuneStatus[0].round = (byte)AttackEnergyRune1.round;
            syncData.attackRuneStatus[0].remainTime = (ushort)GetRuneRemindTime(0);

            syncData.attackRuneStatus[1] = new AttackRuneStatus();
            syncData.attackRuneStatus[1].status = AttackEnergyRune2.curState.logicState;
            syncData.attackRuneStatus[1].online = AttackEnergyRune2.online;
            syncData.attackRuneStatus[1].teamid = (byte)AttackEnergyRune2.belongToTeamID;
            syncData.attackRuneStatus[1].round = (byte)AttackEnergyRune2.round;
            syncData.attackRuneStatus[1].remainTime = (ushort)GetRuneRemindTime(1);

            // The rune snapshot goes to all clients; the ground light snapshot goes only to the
            // server UI.
            PostProto(ProtoDef.RuneSyncAck, syncData, UserID.CLIENTS_ALL);
        }
    }


    //上行火力支援点信息
    public void SyncFirePointStatus()
    {
        // Uses the same subtract-the-period scheme with a period of 1. The values are copied as
        // they stand, whether or not the point is online.
        firePointTimer += GameService.deltaTime;
        if (firePointTimer > 1f)
        {
            firePointTimer -= 1f;
            FirePointStatusSyncData syncData = new FirePointStatusSyncData();
            syncData.firePointStatus = new FirePointStatus[2];

            syncData.firePointStatus[0] = new FirePointStatus();

            syncData.firePointStatus[0].status = (byte)firePoint1.status;
            syncData.firePointStatus[0].online = firePoint1.online;
            syncData.firePointStatus[0].curRobot = firePoint1.robotid;
            // The HP values are cast to ushort, so only their low 16 bits are sent.
            syncData.firePointStatus[0].currentHp = (ushort)firePoint1.currentHP;
            syncData.firePointStatus[0].totalHp = (ushort)firePoint1.totalHP;
            syncData.firePointStatus[0].errorCode = firePoint1.errorCode;

            syncData.firePointStatus[1] = new FirePointStatus();

            syncData.firePointStatus[1].status = (byte)firePoint2.status;
            syncData.firePointStatus[1].online = firePoint2.online;
            syncData.firePointStatus[1].curRobot = firePoint2.robotid;
            syncData.firePointStatus[1].currentHp = (ushort)firePoint2.currentHP;
            syncData.firePointStatus[1].totalHp = (ushort)firePoint2.totalHP;
            syncData.firePointStatus[1].errorCode = firePoint2.errorCode;

            PostProto(ProtoDef.FirePointSyncAck, syncData, UserID.CLIENTS_ALL);
        }
    }


    //上行弹药台信息
    public void SyncMagazineStatus()
    {
        // Sends both magazines once the accumulated time exceeds 1, using the same carry-over
        // scheme as the rune sync.
        magazineTimer += GameService.deltaTime;
        if (magazineTimer > 1f)
        {
            magazineTimer -= 1f;
            MagazineStatusSyncData syncData = new MagazineStatusSyncData();
            // This local array fixes the order of the outgoing entries: entry 0 is magazine1 and
            // entry 1 is magazine2. Its length also sizes the outgoing array.
            MagazineEnv[] magazines = { magazine1, magazine2 };
            syncData.magazineStatus = new MagazineStatus[magazines.Length];
            for (int i = 0; i < magazines.Length; i++)
            {
                // status carries the combined bits set in OnMagazineStatusReq, while priErrorCode
                // and subErrorCode carry each feeder's own value.
                syncData.magazineStatus[i].status = (byte)magazines[i].status;
                syncData.magazineStatus[i].online = magazines[i].online;
                syncData.magazineStatus[i].curBullet = (ushort)magazines[i].m_CurBullesNumber;
                syncData.magazineStatus[i].TotalBullet = (ushort)magazines[i].m_TotalBulletsNumber;
                syncData.magazineStatus[i].priErrorCode = magazines[i].priErrorCode;
                syncData.magazineStatus[i].subErrorCode = magazines[i].subErrorCode;
            }

            PostProto(ProtoDef.MagazineSyncAck, syncData, UserID.CLIENTS_ALL);
        }
    }


    //上行基地机制设备（例如吊射等
    private void SyncBaseRobotDevStatus()
    {
        // Sends the fields cached by OnBaseRobotDevReq: entry 0 is the device with id 8 and entry
        // 1 the device with id 18. After a device goes offline, its last reported motor values are
        // still sent, together with online 0.
        baseRobotDevTimer += GameService.deltaTime;
        if (baseRobotDevTimer > 1f)
        {
            baseRobotDevTimer -= 1f;
            BaseRobotDevStatusSyncData syncData = new BaseRobotDevStatusSyncData();
            syncData.baseRobotDevStatus = new BaseRobotDevStatus[2];

            syncData.baseRobotDevStatus[0] = new BaseRobotDevStatus();
            syncData.baseRobotDevStatus[0].status = baseRoboDev1.baseRobotUpStatus;
            syncData.baseRobotDevStatus[0].online = (byte)baseRoboDev1.online;
            syncData.baseRobotDevStatus[0].base_moto_one_status = baseRoboDev1.base_moto_one_status;               //子弹机构状态
            syncData.baseRobotDevStatus[0].base_moto_one_block_status = baseRoboDev1.base_moto_one_block_status;   //子弹机构，卡弹时置true，正常射击后置false
            syncData.baseRobotDevStatus[0].base_moto_one_online_status = baseRoboDev1.base_moto_one_online_status;

            syncData.baseRobotDevStatus[0].base_moto_two_status = baseRoboDev1.base_moto_two_status;
            syncData.baseRobotDevStatus[0].base_moto_two_block_status = baseRoboDev1.base_moto_two_block_status;
            syncData.baseRobotDevStatus[0].base_moto_two_online_status = baseRoboDev1.base_moto_two_online_status;

            syncData.baseRobotDevStatus[0].base_moto_three_status = baseRoboDev1.base_moto_three_status;
            syncData.baseRobotDevStatus[0].base_moto_three_block_status = baseRoboDev1.base_moto_three_block_status;
            syncData.baseRobotDevStatus[0].base_moto_three_online_status = baseRoboDev1.base_moto_three_online_status;

            syncData.baseRobotDevStatus[1] = new BaseRobotDevStatus();
            syncData.baseRobotDevStatus[1].status = baseRoboDev2.baseRobotUpStatus;
            syncData.baseRobotDevStatus[1].online = (byte)baseRoboDev2.online;
            syncData.baseRobotDevStatus[1].base_moto_one_status = baseRoboDev2.base_moto_one_status;               //子弹机构状态
            syncData.baseRobotDevStatus[1].base_moto_one_block_status = baseRoboDev2.base_moto_one_block_status;   //子弹机构，卡弹时置true，正常射击后置false
            syncData.baseRobotDevStatus[1].base_moto_one_online_status = baseRoboDev2.base_moto_one_online_status;

            syncData.baseRobotDevStatus[1].base_moto_two_status = baseRoboDev2.base_moto_two_status;
            syncData.baseRobotDevStatus[1].base_moto_two_block_status = baseRoboDev2.base_moto_two_block_status;
            syncData.baseRobotDevStatus[1].base_moto_two_online_status = baseRoboDev2.base_moto_two_online_status;

            syncData.baseRobotDevStatus[1].base_moto_three_status = baseRoboDev2.base_moto_three_status;
            syncData.baseRobotDevStatus[1].base_moto_three_block_status = baseRoboDev2.base_moto_three_block_status;
            syncData.baseRobotDevStatus[1].base_moto_three_online_status = baseRoboDev2.base_moto_three_online_status;

            PostProto(ProtoDef.BaseRobotDevSyncAck, syncData, UserID.CLIENTS_ALL);
        }
    }


    //加弹机构
    private string GetMagazineLog(tMagazineUpStatus proto, RecvProtoEvent ev)
    {
        string log1 = "";
        switch (proto.priManazineStatus)
        {
            case 0:
                log1 = string.Format("主加弹机构[{0}]正常", ev.userid);
                break;
            case 4:
                log1 = string.Format("主加弹机构[{0}]空", ev.userid);
                break;
            case 2:
                log1 = string.Format("主加弹机构[{0}]电机堵转", ev.userid);
                break;
            case 8:
                log1 = string.Format("主加弹机构[{0}]电机ERROR", ev.userid);
                break;
            case 1:
                log1 = string.Format("主加弹机构[{0}]测速堵塞", ev.userid);
                break;
            case 16:
                log1 = string.Format("主加弹机构[{0}]测速ERROR", ev.userid);
                break;
            default:
                log1 = string.Format("主加弹机构[{0}]其它Error：{1}", ev.userid, proto.priManazineStatus);
                break;
        }

        string log2 = "";
        switch (proto.subManazineStatus)
        {
            case 0:
                log2 = string.Format("副加弹机构[{0}]正常", ev.userid);
                break;
            case 4:
                log2 = string.Format("副加弹机构[{0}]空", ev.userid);
                break;
            case 2:
                log2 = string.Format("副加弹机构[{0}]电机堵转", ev.userid);
                break;
            case 8:
                log2 = string.Format("副加弹机构[{0}]电机ERROR", ev.userid);
                break;
            case 1:
                log2 = string.Format("副加弹机构[{0}]测速堵塞", ev.userid);
                break;
            case 16:
                log2 = string.Format("副加弹机构[{0}]测速ERROR", ev.userid);
                break;
            default:
                log2 = string.Format("副加弹机构[{0}]其它Error：{1}", ev.userid, proto.subManazineStatus);
                break;
        }
        return log1 + " / " + log2;
    }

    //弹药台状态上报
    public void OnMagazineStatusReq(RecvProtoEvent ev)
    {
        tMagazineUpStatus dstProto = (tMagazineUpStatus)ev.proto;
        MagazineEnv magazine;
        if (ev.userid == UserID.ENV_MAGAZINE1)
        {
            magazine = magazine1;
            mazagine1OfflineTimer = 0f;
        }
        else if (ev.userid == UserID.ENV_MAGAZINE2)
        {
            magazine = magazine2;
            mazagine2OfflineTimer = 0f;
        }
        else
        {
            return;
        }

        // The magazine reports every second: its line goes to the game log when it comes online or its state changes.
        if (magazine.online == 0 || magazine.priErrorCode != dstProto.priManazineStatus || magazine.subErrorCode != dstProto.subManazineStatus)
            Shell.LogInfo_Game(LogType.Log_All, 0, GetMagazineLog(dstProto, ev));
        magazine.online = 1;
        // The status holds both feeders' MAGZINESTATUS bits; each feeder's own bits are its error code.
        magazine.status = dstProto.priManazineStatus | dstProto.subManazineStatus;
        // The error codes are stored after the comparison above, so the next report is compared
        // with this one. A repeated identical report from an online magazine is therefore not
        // logged again.
        magazine.priErrorCode = dstProto.priManazineStatus;
        magazine.subErrorCode = dstProto.subManazineStatus;
    }
    #region 能量机关事件处理
    /// <summary>
    /// Routes the hit to a rune by sender id 22 or 23 and ignores other senders.
    /// </summary>
    public void OnEnergyArmorHitUpload(RecvProtoEvent ev)
    {
        energy_armor_hit_upload_t proto = (energy_armor_hit_upload_t)ev.proto;

        if (ev.userid == 22)
        {
            this.AttackEnergyRune1.OnHit(proto.armor_id, proto.hit_type);
        }
        else if (ev.userid == 23)
        {
            this.AttackEnergyRune2.OnHit(proto.armor_id, proto.hit_type);
        }
    }

    /// <summary>
    /// Passes the report to the rune and zeroes that rune's offline timer. Senders other than 22
    /// and 23 are ignored.
    /// </summary>
    public void OnEnergyStateReport(RecvProtoEvent ev)
    {
        energy_state_upload_t proto = (energy_state_upload_t)ev.proto;

        if (ev.userid == 22)
        {
            this.AttackEnergyRune1.OnHearBeat(proto);
            rune1OfflineTimer = 0f;
        }
        else if (ev.userid == 23)
        {
            this.AttackEnergyRune2.OnHearBeat(proto);
            rune2OfflineTimer = 0f;
        }
    }

    //GM能量机关控制
    void OnRuneGMCtrl(RecvProtoEvent ev)
    {
        RuneControl dstProto = ev.proto as RuneControl;
        EnergyRune dstGroup = null;
        if (dstProto.runeId == 1)
        {
            dstGroup = this.AttackEnergyRune1;
        }
        else if (dstProto.runeId == 2)
        {
            dstGroup = this.AttackEnergyRune2;
        }
        else
        {
            Shell.LogError_Debug(LogType.Log_All, 0,
                "能量机关收到异常GM命令: targId = {0}, targCmd = {1}",
                dstProto.runeId, dstProto.controlType);

            return;
        }

        if (dstProto.controlType == 0)       // 点亮激活
        {
            dstGroup.SetStateById(0);
        }
        else if (dstProto.controlType == 1)  // 静止待机
        {
            dstGroup.SetStateById(0);
        }
        else if (dstProto.controlType == 2)  // 顺时针
        {
            dstGroup.SetStateById(1);
        }
        else if (dstProto.controlType == 3)  // 逆时针
        {
            dstGroup.SetStateById(3);
        }
    }
    #endregion

    #region 地面灯光状态处理函数
    //地面灯心跳
    public void OnGroundLightEffectHeartBeat(RecvProtoEvent ev)
    {
        LightEffectHeartBeat dstProto = (LightEffectHeartBeat)ev.proto;

        switch (dstProto.id)
        {
            //红方碉堡（中央高地）
            case 82:
                redGroundLightBridge.online = 1;
                redGroundLightBridgeTimer = 0f;
                break;
            //红方碉堡（关口）
            case 83:
                redGroundLightGuankou.online = 1;
                redGroundLightGuankouTimer = 0f;
                break;
            //红方碉堡（荒地）
            case 84:
                redGroundLightWasteland.online = 1;
                redGroundLightWastelandTimer = 0f;
                break;
            //蓝方碉堡（中央高地）
            case 85:
                blueGroundLightBridge.online = 1;
                blueGroundLightBridgeTimer = 0f;
                break;
            //蓝方碉堡（关口）
            case 86:
                blueGroundLightGuankou.online = 1;
                blueGroundLightGuankouTimer = 0f;
                break;
            //蓝方碉堡（荒地）
            case 87:
                blueGroundLightWasteland.online = 1;
                blueGroundLightWastelandTimer = 0f;
                break;
            //红方回血仓
            case 88:
                redGroundLightEnvRecoverPoint.online = 1;
                redGroundLightEnvRecoverPointTimer = 0f;
                break;
            //蓝方回血仓
            case 89:
                blueGroundLightEnvRecoverPoint.online = 1;
                blueGroundLightEnvRecoverPointTimer = 0f;
                break;
            //红方基地机制状态
            case 90:
                redGroundLightEnvBaseDevice.online = 1;
                redGroundLightEnvBaseDeviceTimer = 0f;
                break;
            //蓝方基地机制状态
            case 91:
                blueGroundLightEnvBaseDevice.online = 1;
                blueGroundLightEnvBaseDeviceTimer = 0f;
                break;

            default:
                break;
        }
    }

    //上行基地机制设备（例如吊射等
    public void OnBaseRobotDevReq(RecvProtoEvent ev)
    {
        baseShellStatus dstProto = (baseShellStatus)ev.proto;

        if (ev.userid == 8)
        {
            baseRoboDev1.online = 1;
            baseDev1OfflineTimer = 0f;

            // GroundLightEnvBaseDevice also reads baseRobotUpStatus; a value of 1 switches that
            // side's light to its shut-down state.
            baseRoboDev1.baseRobotUpStatus = dstProto.base_status;

            baseRoboDev1.base_moto_one_status = dstProto.base_moto_one_status;
            baseRoboDev1.base_moto_one_block_status= dstProto.base_moto_one_block_status;
            baseRoboDev1.base_moto_one_online_status= dstProto.base_moto_one_online_status;

            baseRoboDev1.base_moto_two_status = dstProto.base_moto_two_status;
            baseRoboDev1.base_moto_two_block_status = dstProto.base_moto_two_block_status;
            baseRoboDev1.base_moto_two_online_status = dstProto.base_moto_two_online_status;

            baseRoboDev1.base_moto_three_status = dstProto.base_moto_three_status;
            baseRoboDev1.base_moto_three_block_status = dstProto.base_moto_three_block_status;
            baseRoboDev1.base_moto_three_online_status = dstProto.base_moto_three_online_status;
        }
        else if (ev.userid == 18)
        {
            baseRoboDev2.online = 1;
            baseDev2OfflineTimer = 0f;

            baseRoboDev2.baseRobotUpStatus = dstProto.base_status;

            baseRoboDev2.base_moto_one_status = dstProto.base_moto_one_status;
            baseRoboDev2.base_moto_one_block_status = dstProto.base_moto_one_block_status;
            baseRoboDev2.base_moto_one_online_status = dstProto.base_moto_one_online_status;

            baseRoboDev2.base_moto_two_status = dstProto.base_moto_two_status;
            baseRoboDev2.base_moto_two_block_status = dstProto.base_moto_two_block_status;
            baseRoboDev2.base_moto_two_online_status = dstProto.base_moto_two_online_status;

            baseRoboDev2.base_moto_three_status = dstProto.base_moto_three_status;
            baseRoboDev2.base_moto_three_block_status = dstProto.base_moto_three_block_status;
            baseRoboDev2.base_moto_three_online_status = dstProto.base_moto_three_online_status;
        }
    }
    #endregion

    /// <summary>
    /// Index 0 reads the red auras and index 1 the blue ones, preferring the small rune aura when
    /// both exist. The result is the remaining time rounded up. Example: remainTime 30 and PassTime
    /// 12.4 give 17.6, which becomes 18. With no aura, or for any other index, it returns 0.
    /// </summary>
    public int GetRuneRemindTime(int runeid)
    {
        AuraManager auraMgr = AuraManager.Instance;
        int time = 0;
        if (runeid == 0)
        {
            if (auraMgr.RedSmallRuneAura != null)
            {
                // Math.Ceiling returns a whole-valued double, so the int cast loses nothing for
                // values in int range.
                time = (int)(Math.Ceiling(auraMgr.RedSmallRuneAura.remainTime - auraMgr.RedSmallRuneAura.PassTime));
            }
            else if (auraMgr.RedBigRuneAura != null)
            {
                time = (int)(Math.Ceiling(auraMgr.RedBigRuneAura.remainTime - auraMgr.RedBigRuneAura.PassTime));
            }
        }
        else if (runeid == 1)
        {
            if (auraMgr.BlueSmallRuneAura != null)
            {
                time = (int)(Math.Ceiling(auraMgr.BlueSmallRuneAura.remainTime - auraMgr.BlueSmallRuneAura.PassTime));
            }
            else if (auraMgr.BlueBigRuneAura != null)
            {
                time = (int)(Math.Ceiling(auraMgr.BlueBigRuneAura.remainTime - auraMgr.BlueBigRuneAura.PassTime));
            }
        }
        return time;
    }

    public void SyncGroundLight()
    {
        GroundLightSyncTimer += GameService.deltaTime;
        if (GroundLightSyncTimer > 1f)
        {
            GroundLightSyncTimer -= 1f;
            GroundLightStatusSyncData syncData = new GroundLightStatusSyncData();
            syncData.groundLightStatus = new byte[10];

            syncData.groundLightStatus[0] = redGroundLightBridge.online;
            syncData.groundLightStatus[1] = redGroundLightGuankou.online;
            syncData.groundLightStatus[2] = redGroundLightWasteland.online;
            syncData.groundLightStatus[3] = redGroundLightEnvRecoverPoint.online;
            syncData.groundLightStatus[4] = redGroundLightEnvBaseDevice.online;

            syncData.groundLightStatus[5] = blueGroundLightBridge.online;
            syncData.groundLightStatus[6] = blueGroundLightGuankou.online;
            syncData.groundLightStatus[7] = blueGroundLightWasteland.online;
            syncData.groundLightStatus[8] = blueGroundLightEnvRecoverPoint.online;
            syncData.groundLightStatus[9] = blueGroundLightEnvBaseDevice.online;

            PostProto(ProtoDef.GroundLightNotify, syncData, UserID.ServerUI);
        }
    }
}
