using System;

/// <summary>
/// Table mapping numeric message ids to the types used to decode them. The ids for robots, clients,
/// field devices and simulators all share one array.
/// </summary>
public static class ProtoDef
{
    #region cmd

    /// <summary>
    /// Every id passed to DefType must be below this bound. The simulator ids in the 300s are the
    /// highest, so this limit must rise before any id of 400 or more is added.
    /// </summary>
    public const int MAX_PROTOID = 400;

    /// <summary>
    /// Allocated on the first DefType call. Static initialisers run in the order they are written,
    /// so the array already exists when the first field below registers.
    /// </summary>
    static Type[] typeArr;
    /// <summary>
    /// Returns null for an out-of-range id, for an id never registered, and for ids registered with
    /// a null type (13, 15, 31, 34). Callers must treat null as "no typed body".
    /// </summary>
    public static Type GetType(int id)
    {
        // The range check keeps lookups with negative or too-large ids from throwing.
        if (id >= 0 && id < MAX_PROTOID)
            return typeArr[id];
        else
            return null;
    }

    /// <summary>
    /// Records the type at the given index and returns the id unchanged, so each public field below
    /// both holds its id and registers it. When an id is registered twice, the later call replaces
    /// the type, because fields initialise top to bottom.
    /// </summary>
    static int DefType(int id, Type type)
    {
        // Lazy allocation is needed because this method runs inside static field initialisers,
        // before any static constructor body would.
        if (typeArr == null)
        {
            typeArr = new Type[MAX_PROTOID];
        }
        // An id outside 0..MAX_PROTOID-1 throws here. The exception is only logged and the id is
        // still returned, so the field keeps its number but GetType will return null for it.
        try
        {
            typeArr[id] = type;
        }
        catch (Exception e) { Utility.PrintException(e); }
        return id;
    }

    /// <summary>
    /// 仿真器请求网络对象池
    /// </summary>
    public static int NotifyNetObjectsPoolReq = DefType(300, typeof(SimulatorClientProto.NotifyNetObjectsPoolReq));

    /// <summary>
    /// 仿真器请求网络对象池回复
    /// </summary>
    public static int NotifyNetObjectsPoolAck = DefType(301, typeof(SimulatorClientProto.NotifyNetObjectsPoolAck));

    /// <summary>
    /// 实例化请求
    /// </summary>
    public static int InstantiationReq = DefType(302, typeof(SimulatorClientProto.InstantiationReq));

    /// <summary>
    /// 实例化请求回复
    /// </summary>
    public static int InstantiationAck = DefType(303, typeof(SimulatorClientProto.InstantiationAck));

    /// <summary>
    /// 销毁请求
    /// </summary>
    public static int DestroyReq = DefType(304, typeof(SimulatorClientProto.DestroyReq));

    /// <summary>
    /// 销毁请求回复
    /// </summary>
    public static int DestroyAck = DefType(305, typeof(SimulatorClientProto.DestroyAck));

    /// <summary>
    /// 同步协议
    /// </summary>
    public static int SyncProto = DefType(306,typeof(SimulatorClientProto.SyncProto));

    /// <summary>
    /// 仿真器登录请求
    /// </summary>
    public static int SimulatorLoginReq = DefType(307, typeof(SimulatorClientProto.SimulatorLoginReq));

    /// <summary>
    /// 仿真器登录请求回复
    /// </summary>
    public static int SimulatorLoginAck = DefType(308, typeof(SimulatorClientProto.SimulatorLoginAck));

    /// <summary>
    /// 远程调用RPC
    /// </summary>
    public static int SimulatorRpc = DefType(309,typeof(SimulatorClientProto.SimulatorRpc));

    /// <summary>
    /// 序列化协议
    /// </summary>
    public static int SerializeProto = DefType(310,typeof(SimulatorClientProto.SerializeProto));

    /// <summary>
    /// 比赛客户端验证回复
    /// </summary>
    public static int MasterClientValidateAck = DefType(311,typeof(SimulatorClientProto.MasterClientValidateAck));

    /// <summary>
    /// 远程事件
    /// </summary>
    public static int RemoteEvent = DefType(312, typeof(SimulatorClientProto.RemoteEvent));

    /// <summary>
    /// 比赛小车和小车通讯
    /// </summary>
    public static int Communication_ServerToRobot = DefType(0x20, typeof(RobotCommunicationReq));
    /// <summary>
    /// Same body type as 0x20; only the direction differs.
    /// </summary>
    public static int Communication_RobotToServer = DefType(0x21, typeof(RobotCommunicationReq));

    /// <summary>
    /// 服务器和客户端通讯
    /// </summary>
    public static int Communication_ServerToClient = DefType(111, typeof(RobotCommunicationReq));
    /// <summary>
    /// Shares the RobotCommunicationReq body with id 111; the id alone tells the direction apart.
    /// </summary>
    public static int Communicaton_ClientToServer = DefType(112, typeof(RobotCommunicationReq));

    // -----------------------------------------------------------------------------------------------------
    // ---------------------------------------- 客户端 --------------------------------------------

    /// <summary>
    /// 客户端上线请求
    /// </summary>
    public static int LoginClientReq = DefType(101, typeof(ClientLoginReq));

    /// <summary>
    /// 客户端上线回复
    /// </summary>
    public static int LoginClientAck = DefType(102, typeof(ClientLoginAck));

    /// <summary>
    /// GM命令
    /// </summary>
    public static int GMCommand = DefType(103, typeof(GameMangerCommand));

    /// <summary>
    /// 当前比赛进度回复
    /// </summary>
    public static int CurGameProgressAck = DefType(104, typeof(CurrentProgress));

    /// <summary>
    /// 第一帧信息
    /// </summary>
    public static int FirstSyncAck = DefType(105, typeof(FirstSync));

    /// <summary>
    /// 机器人状态
    /// </summary>
    public static int RobotStatusNotifiy = DefType(106, typeof(RobotStatusNotify));

    /// <summary>
    /// 回复队名和队标
    /// </summary>
    public static int TeamNameAndLogoAck = DefType(107, typeof(TeamNameAndLogos));

    /// <summary>
    /// 场地每面之间的偏移值
    /// </summary>
    public static int MapOffsetAck = DefType(108, typeof(MapAngleOffset));

    /// <summary>
    /// 客户端与服务器版本信息查询
    /// </summary>
    public static int ClientVersionQuery = DefType(109, typeof(ClientVersion));

    /// <summary>
    /// 回复客户端与服务器版本信息
    /// </summary>
    public static int ClientVersionAck = DefType(110, typeof(ClientVersion));

    /// <summary>
    /// 服务端数据同步
    /// </summary>
    public static int ServerSyncAck = DefType(121, typeof(ServerSync));

    /// <summary>
    /// 聊天
    /// </summary>
    public static int ChatAck = DefType(122, typeof(chat_message));

    /// <summary>
    /// 回复被击打 
    /// </summary>
    public static int HitNotify = DefType(123, typeof(HitNotify));

    /// <summary>
    /// 第一滴血
    /// </summary>
    public static int FirstBlood = DefType(124, typeof(first_blood));

    /// <summary>
    /// 服务器信息提示
    /// </summary>
    public static int WarningAck = DefType(125, typeof(WarningNotify));

    /// <summary>
    /// 超射超热
    /// </summary>
    public static int OverLimit = DefType(126, typeof(OverLimitNotify));

    /// <summary>
    /// 开火
    /// </summary>
    public static int WeaponFire = DefType(127, typeof(WeaponFireNotify));

    /// <summary>
    /// Buff增益
    /// </summary>
    public static int BuffNotify = DefType(128, typeof(BuffNotify));

    /// <summary>
    /// 机器人死亡
    /// </summary>
    public static int RobotDeathNotify = DefType(129, typeof(RobotDeathNotify));

    /// <summary>
    /// 比赛结果数据
    /// </summary>
    public static int ResultDataAck = DefType(130, typeof(ResultDataInfo));

    /// <summary>
    /// 裁判信息
    /// </summary>
    public static int JudgeMessage = DefType(131, typeof(JudgeMessage));

    /// <summary>
    /// 比赛结束
    /// </summary>
    public static int GameFinish = DefType(132, typeof(GameFinish));

    // ----------------------------------- 子弹 ------------------------------
    /// <summary>
    /// 开火
    /// </summary>
    public static int AddBulletNotify = DefType(133, typeof(AddBulletNotify));

    // ----------------------------------- 升级 ------------------------------
    /// <summary>
    /// 机器人升级
    /// </summary>
    public static int RobotUpgradeNotify = DefType(134, typeof(RobotUpgradeNotify));

    /// <summary>
    /// 机器人复活
    /// </summary>
    public static int RobotResurgenceNotify = DefType(135, typeof(RobotResurgenceNotify));

    // ----------------------------------- 能量算法 ------------------------------
    /// <summary>
    /// 能量算法处理
    /// </summary>
    public static int BaseDefenceNotify = DefType(136, typeof(BaseDefenceNotify));

    // ----------------------------------- 飞行相关 ------------------------------
    /// <summary>
    /// 飞行器状态
    /// </summary>
    public static int AirplaneStatusInfo = DefType(137, typeof(AirplaneStatusNotify));

    /// <summary>
    /// 飞行器操作请求
    /// </summary>
    public static int AirplaneCtrlReq = DefType(138, typeof(AirplaneCtrlReq));

    /// <summary>
    /// 基地血量
    /// </summary>
    public static int ServerBaseSyncAck = DefType(142, typeof(ServerBaseSync));

    /// <summary>
    /// 能量符状态
    /// </summary>
    public static int RuneSyncAck = DefType(143, typeof(AttackRuneStatusSyncData));

    /// <summary>
    /// 弹药库状态
    /// </summary>
    public static int MagazineSyncAck = DefType(144, typeof(MagazineStatusSyncData));

    /// <summary>
    /// 碉堡状态
    /// </summary>
    public static int FirePointSyncAck = DefType(145, typeof(FirePointStatusSyncData));

    /// <summary>
    /// 获取三个场地的模式
    /// </summary>
    public static int GameModeAck = DefType(146, typeof(GameModeSync));

    /// <summary>
    /// 两台机器人通信状态
    /// </summary>
    public static int RobotConnectStatus = DefType(147, typeof(RobotConnectStatusSync));

    /// <summary>
    /// 同步客户端状态
    /// </summary>
    public static int ClientStatus = DefType(148, typeof(ClientStatusSync));

    /// <summary>
    /// 比赛中获取多个客户端状态
    /// </summary>
    public static int AllClientStatus = DefType(149, typeof(AllClientStatusSync));

    /// <summary>
    /// ICRA结果判断同步
    /// </summary>
    public static int ICRAResultAck = DefType(151, typeof(ICRAResultSync));

    /// <summary>
    /// 服务端log 信息通知
    /// </summary>
    public static int ServerLogNotify = DefType(152, typeof(ServerLogNotify));

    /// <summary>
    /// 基地机器人设备状态同步
    /// </summary>
    public static int BaseRobotDevSyncAck = DefType(153, typeof(BaseRobotDevStatusSyncData));

    /// <summary>
    /// 地图文件同步
    /// </summary>
    public static int ServerMapSync = DefType(154, typeof(ServerMapSync));

    /// <summary>
    /// 装甲板生命值同步
    /// </summary>
    public static int AmorLifeNotify = DefType(155, typeof(AmorLifeNotify));

    /// <summary>
    /// 地勤灯同步
    /// </summary>
    public static int GroundLightNotify = DefType(156, typeof(GroundLightStatusSyncData));
    /// <summary>
    /// 向客户端发送通信上传的比赛结果
    /// </summary>
    public static int GameSysUploadResultNotify = DefType(157, typeof(GameResultUploadToGameSys));

    /// <summary>
    /// 补弹站同步
    /// </summary>
    public static int UpdateSupplyDataSync = DefType(158, typeof(SupplyStatusSync));

    /// <summary>
    /// 学校名到log
    /// </summary>
    public static int SchoolNameToLog = DefType(159, typeof(SchoolNameTolog));

    /// <summary>
    /// 学生财经AIED数据同步请求
    /// </summary>
    public static int AILoginReq = DefType(161, typeof(AILoginReq));

    /// <summary>
    /// 学生财经AIED数据控制请求
    /// </summary>
    public static int AILogoutReq = DefType(162, typeof(AILogoutReq));

    /// <summary>
    /// 控制命令
    /// </summary>
    public static int AICtrlReq = DefType(163, typeof(AICtrlReq));

    /// <summary>
    /// 状态数据同步
    /// </summary>
    public static int AIDataSync = DefType(164, typeof(AIDataSync));

    /// <summary>
    /// 状态数据同步
    /// </summary>
    public static int AIRoboEmer = DefType(165, typeof(AIRoboEmer));

    /// <summary>
    /// 请求控制
    /// </summary>
    public static int TechRoboCtrlReq = DefType(166, typeof(TechRoboCtrlReq));

    /// <summary>
    /// 自检数据
    /// </summary>
    public static int TechRoboEmer = DefType(167, typeof(TechRoboEmer));

    /// <summary>
    /// 技防比赛学生数据同步
    /// </summary>
    public static int TechStudentDataSync = DefType(168, typeof(TechStudentDataSyncToClient));

    #region new proto
    /// <summary>
    /// 补给站补弹请求
    /// </summary>
    public static int SupplyControl_ReloadBullets = DefType(200,typeof(SupplyControl_ReloadBullets));

    /// <summary>
    /// 补给站清空剩余子弹请求
    /// </summary>
    public static int SupplyControl_ClearBullets = DefType(201, typeof(SupplyControl_ClearBullets));

    /// <summary>
    /// 补给站手动释放子弹请求
    /// </summary>
    public static int SupplyControl_FreedBullets = DefType(202, typeof(SupplyControl_FreedBullets));

    /// <summary>
    /// 补给站导出子弹到拨弹请求
    /// </summary>
    public static int SupplyControl_Export = DefType(203,typeof(SupplyControl_Export));

    /// <summary>
    /// 补给站清空称重计数请求
    /// </summary>
    public static int SupplyControl_ClearScale = DefType(204, typeof(SupplyControl_ClearScale));

    /// <summary>
    /// 能量机关状态同步
    /// </summary>
    public static int RuneSync = DefType(205, typeof(RuneSync));

    /// <summary>
    /// 能量机关控制请求
    /// </summary>
    public static int RuneControl = DefType(206, typeof(RuneControl));

    /// <summary>
    /// 能量机关服务器通知提醒
    /// </summary>
    public static int RuneNotify = DefType(207, typeof(RuneNotify));

    /// <summary>
    /// 电梯状态同步
    /// </summary>
    public static int ElevatorSync = DefType(208, typeof(ElevatorSync));

    /// <summary>
    /// 电梯控制单部电梯请求
    /// </summary>
    public static int ElevatorSetSingle = DefType(209, typeof(ElevatorControl_Single));

    /// <summary>
    /// 电梯控制全部电梯请求
    /// </summary>
    public static int ElevatorSetAll = DefType(210, typeof(ElevatorControl_All));

    /// <summary>
    /// 电梯服务器通知提醒
    /// </summary>
    public static int ElevatorNotify = DefType(213, typeof(ElevatorNotify));

    /// <summary>
    /// Airport status sync.
    /// </summary>
    public static int AirportSync = DefType(211, typeof(AirportSync));
    /// <summary>
    /// Registered without a summary; sits next to AirportSync in the id range.
    /// </summary>
    public static int AirportControl_ChangeState = DefType(212, typeof(AirportControl_ChangeState));

    /// <summary>
    /// 安防状态同步
    /// </summary>
    public static int SafetySync = DefType(215, typeof(SafetySync));

    /// <summary>
    /// 安防控制请求
    /// </summary>
    public static int SafetyCtrl = DefType(216, typeof(SafetyControlReq));
    #endregion

    // -----------------------------------------------------------------------------------------------------
    // ---------------------------------------- 机器人 --------------------------------------------

    /// <summary>
    /// 机器人握手登录请求协议
    /// </summary>
    public static int RobotLoginReq = DefType(1, typeof(RobotLoginReq));

    /// <summary>
    /// 机器人登录确认返回
    /// </summary>
    public static int RobotLoginAck = DefType(2, typeof(RobotLoginAck));

    /// <summary>
    /// 机器人状态信息发送
    /// </summary>
    public static int RobotStatusReq = DefType(3, typeof(pkg_robot_status_t));

    /// <summary>
    /// 学生自定义数据
    /// </summary>
    public static int CustomDataReq = DefType(4, typeof(student_custom));

    /// <summary>
    /// 机器人弹丸打击消息
    /// </summary>
    public static int WeaponFireReq = DefType(6, typeof(weapon_fire_event_t));

    /// <summary>
    /// 机器游戏数据信息返回
    /// </summary>
    public static int RobotDataSyncAck = DefType(7, typeof(robots_data_sync));

    /// <summary>
    /// 学生操控数据
    /// </summary>
    public static int RobotControlAck = DefType(8, typeof(CONTROL_CMD_T));

    /// <summary>
    /// 装甲板受击打
    /// </summary>
    public static int OnHitReq = DefType(9, typeof(on_hit_event_t));

    /// <summary>
    /// 服务器控制信息
    /// </summary>
    public static int OrderServerReq = DefType(10, typeof(order_server_event_t));

    /// <summary>
    /// Rfid
    /// </summary>
    public static int RfidReq = DefType(11, typeof(RobotRfidData));

    /// <summary>
    /// 下发初始化配置表
    /// </summary>
    public static int ConfigTabAck = DefType(12, typeof(RobotInitCfgTab));

    /// <summary>
    /// 请求下发配置表
    /// </summary>
    public static int ConfigTabReq = DefType(13, null);

    /// <summary>
    /// 查询小车信息返回
    /// </summary>
    public static int QueryInfoResult = DefType(14, typeof(QueryRobotInfoResult));

    /// <summary>
    /// 查询小车信息
    /// </summary>
    public static int QueryInfo = DefType(15, null);

    /// <summary>
    /// 技防小车控制命令返回
    /// </summary>
    public static int TechRobotDeviceCtrlAck = DefType(16, typeof(TechSeverToDevice_t));

    /// <summary>
    /// 技防小车设备上传数据
    /// </summary>
    public static int TechRobotDeviceUploadReq = DefType(17, typeof(TechDeviceToServer_t));

    /// <summary>
    /// 测试时延
    /// </summary>
    public static int TestTimeDelayDownData = DefType(20, typeof(TestTimeDelayDownData));

    /// <summary>
    /// 测试时延下行完成通知
    /// </summary>
    public static int TestTimeDelayDownComplete = DefType(21, typeof(TestTimeDelayDownComplete));

    /// <summary>
    /// 测时下发确认
    /// </summary>
    public static int TestTimeDelayDownDataAck = DefType(22, typeof(TestTimeDelayDownData));

    /// <summary>
    /// 下行测试记录
    /// </summary>
    public static int TestTimeDelayDownRecord = DefType(23, typeof(TestTimeDelayDownRecord));

    /// <summary>
    /// 测试上行
    /// </summary>
    public static int TestTimeDelayUpStart = DefType(24, typeof(TestTimeDelayUpStartAck));

    /// <summary>
    /// 上行测试包
    /// </summary>
    public static int TestTimeDelayUpData = DefType(25, typeof(TestTimeDelayUpData));

    /// <summary>
    /// 上行测试记录
    /// </summary>
    public static int TestTimeDelayUpRecord = DefType(26, typeof(TestTimeDelayUpRecord));

    /// <summary>
    /// 客户端验证确认协议
    /// </summary>
    public static int TestTimeDelayUpDataAck = DefType(27, typeof(TestTimeDelayUpData));

    /// <summary>
    /// 机器人结果确认
    /// </summary>
    public static int RobotResultAck = DefType(28, typeof(RobotResultAck));

    /// <summary>
    /// 机器人buff确认
    /// </summary>
    public static int RobotBuffAck = DefType(29, typeof(RobotBuffAck));


    /// <summary>
    /// 装甲板生命值保存请求
    /// </summary>
    public static int AmorLifeReq = DefType(30, typeof(AmorLife));

    /// <summary>
    /// 基地小车装甲板恢复
    /// </summary>
    public static int BaseAmorRestart = DefType(31, null);

    /// <summary>
    /// 校时请求
    /// </summary>
    public static int CMD_SYCN_TIME_REQUEST = DefType(34,null);

    /// <summary>
    /// 校时信息
    /// </summary>
    public static int CMD_SYCN_TIME_INFO = DefType(35,typeof(syncTimeInfo));

    /// <summary>
    /// 需要补弹类型
    /// </summary>
    public static int MakeBulletsReq = DefType(36,typeof(StuSupplyCtrl));

    /// <summary>
    /// 弹药箱命令
    /// </summary>
    public static int MagazineReq = DefType(51, typeof(tMagazineUpLinkData));

    /// <summary>
    /// 弹药箱命令
    /// </summary>
    public static int MagazineAck = DefType(52, typeof(tMagazineDownLinkData));

    /// <summary>
    /// 弹药箱状态
    /// </summary>
    public static int MagazineStatusReq = DefType(53, typeof(tMagazineUpStatus));

    /// <summary>
    /// 机器人开启大能量机关
    /// </summary>
    public static int RobotOnBigAttackBuffRFIDReq = DefType(54, typeof(tRobotOnAttackRuneRFID));

    /// <summary>
    /// 机器人Buff令牌使用
    /// </summary>
    public static int BigAttackBuffReq = DefType(55, typeof(tMainBuffUpLinkData));

    /// <summary>
    /// 服务器结果ACK
    /// </summary>
    public static int BigAttackBuffAck = DefType(56, typeof(tMainBuffDownLinkData));

    /// <summary>
    /// 开箱时间计数器
    /// </summary>
    public static int TimeCountAck = DefType(57, typeof(tTimeCounterLinkData));

    /// <summary>
    /// 基地小车控制设备状态
    /// </summary>
    public static int BaseRobotDevReq = DefType(58, typeof(baseShellStatus));

    /// <summary>
    /// 基地小车控制命令
    /// </summary>
    public static int BaseRobotDevAck = DefType(59, typeof(baseShellControl));

    /// <summary>
    /// 大能量机关击打
    /// </summary>
    public static int BigAttackBuffHitReq = DefType(60, typeof(AttackRuneHitReq));

    /// <summary>
    /// 心跳包
    /// </summary>
    public static int BigAttackHeartBeat = DefType(61, typeof(HeartBeat));

    /// <summary>
    /// 地勤灯区域封锁状态
    /// </summary>
    public static int GroundLightEffectBlockHouse = DefType(62, typeof(LightEffectBlockHouse));

    /// <summary>
    /// 大能量机关控制部分错误
    /// </summary>
    public static int BigAttackErrorCode = DefType(63, typeof(ErrorInfo));

    /// <summary>
    /// 地勤灯机器人回血点状态
    /// </summary>
    public static int GroundLightEffectRecoverPoint = DefType(64, typeof(LightEffectRecoverPoint));

    /// <summary>
    /// 地勤灯基地碉堡装甲板
    /// </summary>
    public static int GroundLightEffectBaseDevice = DefType(65, typeof(LightEffectBaseDevice));

    /// <summary>
    /// 地勤灯心跳
    /// </summary>
    public static int GroundLightEffectHeartBeat = DefType(66, typeof(LightEffectHeartBeat));

    /// <summary>
    /// 补给站状态设置
    /// </summary>
    public static int SetSupplyStateReq = DefType(67, typeof(SetSupplyStateReq));

    /// <summary>
    /// 补给站状态上报
    /// </summary>
    public static int SupplyStateReport = DefType(68, typeof(SupplyStateReport));

    /// <summary>
    /// 补给站补弹动作
    /// </summary>
    public static int SupplyReloadReq = DefType(69, typeof(SupplyReloadReq));
    /// <summary>
    /// Reply paired with SupplyReloadReq (69); each request/ack pair uses consecutive ids.
    /// </summary>
    public static int SupplyReloadAck = DefType(70, typeof(SupplyReloadAck));
    
    /// <summary>
    /// 补给站释放预留子弹动作
    /// </summary>
    public static int SupplyFreedReq = DefType(71, typeof(SupplyFreedReq));
    /// <summary>
    /// Reply to SupplyFreedReq (71).
    /// </summary>
    public static int SupplyFreedAck = DefType(72, typeof(SupplyFreedAck));

    /// <summary>
    /// 补给站将称重缓存数据导出到拨弹系统
    /// </summary>
    public static int SupplyExportReq = DefType(73, typeof(SupplyExportReq));
    /// <summary>
    /// Reply to SupplyExportReq (73).
    /// </summary>
    public static int SupplyExportAck = DefType(74, typeof(SupplyExportAck));

    /// <summary>
    /// 补给站清除称重缓存动作
    /// </summary>
    public static int SupplyClearScaleReq = DefType(75, typeof(SupplyClearScaleReq));
    /// <summary>
    /// Reply to SupplyClearScaleReq (75).
    /// </summary>
    public static int SupplyClearScaleAck = DefType(76, typeof(SupplyClearScaleAck));

    /// <summary>
    /// 机库控制
    /// </summary>
    public static int AirPlaneParkingCtrlReq = DefType(80, typeof(AirPlaneParkingControl));

    /// <summary>
    /// 机库状态上报
    /// </summary>
    public static int AirplaneParkingReq = DefType(81, typeof(AirplaneParkingStatus));

    /// <summary>
    /// 机库数据下发
    /// </summary>
    public static int AirplaneParkingSet = DefType(82, typeof(AirplaneParkingAck));

    /// <summary>
    /// 能量机关状态上报
    /// </summary>
    public static int Energy2019StateReport = DefType(83, typeof(energy_state_upload_t));

    /// <summary>
    /// 能量机关 灯光控制下发
    /// </summary>
    public static int Energy2019SetArmLight = DefType(84, typeof(energy_set_arm_light));

    /// <summary>
    /// 能量机关 磨盘控制下发
    /// </summary>
    public static int Energy2019SetArmRotate = DefType(85, typeof(energy_set_arm_rotate));

    /// <summary>
    /// 能量机关 装甲片 击打状态信息
    /// </summary>
    public static int Energy2019ArmorHitUpload = DefType(86, typeof(energy_armor_hit_upload_t));

    /// <summary>
    /// 电梯状态上报
    /// </summary>
    public static int ElevatorReport = DefType(88, typeof(ElevatorReport));

    /// <summary>
    /// 电梯控制 全部下发
    /// </summary>
    public static int ElevatorControl_All = DefType(90, typeof(ElevatorControl_All));

    /// <summary>
    /// 电梯控制 单部下发
    /// </summary>
    public static int ElevatorControl_Single = DefType(89, typeof(ElevatorControl_Single));

    /// <summary>
    /// 安防控制 电梯请求
    /// </summary>
    public static int Safety_LiftControl = DefType(91, typeof(LiftControlReq));

    /// <summary>
    /// 安防上报 电梯状态
    /// </summary>
    public static int Safety_LiftReport = DefType(92, typeof(LiftReport));

    /// <summary>
    /// 安防控制 捕获捕虫网
    /// </summary>
    public static int Safety_FlycatControl = DefType(93, typeof(FlycatControlReq));

    /// <summary>
    /// 安防上报 捕获捕虫网状态
    /// </summary>
    public static int Safety_FlycatReport = DefType(94, typeof(FlycatReport));
    #endregion
}

/// <summary>
/// Ids carried by remote-event messages. These are plain numbers and do not index the ProtoDef
/// table.
/// </summary>
public static class RemoteEventDef
{
    /// <summary>
    /// Both values are static fields rather than const, so they can be changed at run time.
    /// </summary>
    public static int RE_EnergyArmorHit = 1;
    public static int RE_BaseStataionArmorHit = 2;
}
