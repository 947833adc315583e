/*
 * Maps numeric event ids to the C# types that describe their payloads. Each public static int
 * field is initialized by a call to DefType, which stores the type in a shared 1000-slot array at
 * that index and hands the same id back. As a result, each field's value equals its id. All
 * registration happens during the class's static initialization, and GetType reads the finished
 * table. Some slots hold null, and several types appear under more than one id.
 */
using System;

public static class ProtoDef
{
	/// <summary>
	/// Returns the registered type for an id, or null when the id is outside 0 to 999, never
	/// registered, or registered with null. For example, GetType(123) yields typeof(HitNotify),
	/// while GetType(1000) and GetType(13) both return null. Reading typeArr, a static field,
	/// forces the static initializers to run first.
	/// </summary>
	public static System.Type GetType (int _id) {
		if (_id >= 0 && _id < MAX_EVENTID) {
			return typeArr[_id];
		}
		return null;
	}
        static System.Type [] typeArr;
	private static int DefType(int id, System.Type type) {
		// Static initializers run in declaration order and typeArr has no initializer, so this
		// check allocates the array when the first registering field, LoginClientReq, is
		// initialized.
		if(typeArr == null)
			typeArr = new System.Type[MAX_EVENTID];
		// An id below 0, or at or above MAX_EVENTID, makes this store throw
		// IndexOutOfRangeException. The exception is caught, only its stack trace goes to standard
		// error, and the id is still returned, so the field gets its value while GetType reports
		// null for that id.
		try {
			typeArr[id] = type;
		}catch(Exception error) {
			Console.Error.WriteLine(error.StackTrace);
		}
		return id;
	}
	/// <summary>
	/// As a const this value is fixed at compile time, so DefType can use it during static
	/// initialization even though it is declared after the array. Any new id must stay below it, or
	/// it is left out of the table with only a logged stack trace.
	/// </summary>
	public const int MAX_EVENTID = 1000;
	/// <summary>
	/// Every entry follows this pattern: the call registers the type and returns the id, so
	/// LoginClientReq is 101 and GetType(101) is typeof(ClientLoginReq). These fields are writable,
	/// and assigning one later changes only the field, not the table slot.
	/// </summary>
	public static int LoginClientReq = DefType(101, typeof(ClientLoginReq));
	public static int LoginClientAck = DefType(102, typeof(ClientLoginAck));
	public static int GMCommand = DefType(103, typeof(GameMangerCommand));
	public static int CurGameProgressAck = DefType(104, typeof(CurrentProgress));
        public static int FirstSyncAck = DefType(105, typeof(FirstSync));
        public static int RobotStatusNotifiy = DefType(106, typeof(RobotStatusNotify));
	public static int TeamNameAndLogoAck = DefType(107, typeof(TeamNameAndLogos));
	public static int MapOffsetAck = DefType(108, typeof(MapAngleOffset));
	/// <summary>
	/// ClientVersion is registered under both 109 and 110; the table only maps id to type, so a
	/// type cannot be turned back into one unique id here.
	/// </summary>
	public static int ClientVersionQuery = DefType(109, typeof(ClientVersion));
	public static int ClientVersionAck = DefType(110, typeof(ClientVersion));
	
        public static int ServerSyncAck = DefType(121, typeof(ServerSync));
	public static int ChatAck = DefType(122, typeof(chat_message));
	/// <summary>
	/// Fields such as HitNotify share names with types. typeof looks up only type names, so
	/// typeof(HitNotify) still refers to the class, not to this int field.
	/// </summary>
	public static int HitNotify = DefType(123, typeof(HitNotify));
        public static int FirstBlood = DefType(124, typeof(first_blood));
	public static int WarningAck = DefType(125, typeof(WarningNotify));
	public static int OverLimit = DefType(126, typeof(OverLimitNotify));
        public static int WeaponFire = DefType(127, typeof(WeaponFireNotify));
        public static int BuffNotify = DefType(128, typeof(BuffNotify));
        public static int RobotDeathNotify = DefType(129, typeof(RobotDeathNotify));
	public static int ResultDataAck = DefType(130, typeof(ResultDataInfo));
	public static int JudgeMessage = DefType(131, typeof(JudgeMessage));
	public static int GameFinish = DefType(132, typeof(GameFinish));
	public static int AddBulletNotify = DefType(133, typeof(AddBulletNotify));
	public static int RobotUpgradeNotify = DefType(134, typeof(RobotUpgradeNotify));
        public static int RobotResurgenceNotify = DefType(135, typeof(RobotResurgenceNotify));
	public static int BaseDefenceNotify = DefType(136, typeof(BaseDefenceNotify));
	public static int AirplaneStatusInfo = DefType(137, typeof(AirplaneStatusNotify));
	public static int AirplaneCtrlReq = DefType(138, typeof(AirplaneCtrlReq));
        /// <summary>
        /// Ids 139 to 141, 150, 159, 160 and 169 to 199 have no entry and resolve to null.
        /// </summary>
        public static int ServerBaseSyncAck = DefType(142, typeof(ServerBaseSync));
	public static int RuneSyncAck = DefType(143,typeof(AttackRuneStatusSyncData));
	public static int MagazineSyncAck = DefType(144,typeof(MagazineStatusSyncData));
	public static int FirePointSyncAck = DefType(145,typeof(FirePointStatusSyncData));
	public static int GameModeAck = DefType(146, typeof(GameModeSync));
	public static int RobotConnectStatus = DefType(147, typeof(RobotConnectStatusSync));
	public static int ClientStatus = DefType(148, typeof(ClientStatusSync));
	public static int AllClientStatus = DefType(149, typeof(AllClientStatusSync));
	public static int ICRAResultAck = DefType(151, typeof(ICRAResultSync));
	public static int ServerLogNotify = DefType(152, typeof(ServerLogNotify));
	public static int BaseRobotDevSyncAck = DefType(153, typeof(BaseRobotDevStatusSyncData));
        public static int ServerMapSync = DefType(154, typeof(ServerMapSync));
	public static int AmorLifeNotify = DefType(155, typeof(AmorLifeNotify));
	public static int GroundLightNotify = DefType(156, typeof(GroundLightStatusSyncData));
	public static int GameSysUploadResultNotify = DefType(157, typeof(GameResultUploadToGameSys));
	public static int SupplySync = DefType(158, typeof(SupplyStatusSync));
	 public static int AILoginReq = DefType(161, typeof(AILoginReq));
	public static int AILogoutReq = DefType(162,typeof(AILogoutReq));
	public static int AICtrlReq = DefType(163,typeof(AICtrlReq));
	public static int AIDataSync = DefType(164,typeof(AIDataSync));
	public static int AIRoboEmer = DefType(165,typeof(AIRoboEmer));
	public static int TechRoboCtrlReq = DefType(166,typeof(TechRoboCtrlReq));
	public static int TechRoboEmer = DefType(167,typeof(TechRoboEmer));
	public static int TechStudentDataSync = DefType(168,typeof(TechStudentDataSyncToClient));
	
        public static int SupplyControl_ReloadBullets = DefType(200, typeof(SupplyControl_ReloadBullets));
        public static int SupplyControl_ClearBullets = DefType(201, typeof(SupplyControl_ClearBullets));
	public static int SupplyControl_FreedBullets = DefType(202, typeof(SupplyControl_FreedBullets));
	public static int SupplyControl_Export = DefType(203, typeof(SupplyControl_Export));
	public static int SupplyControl_ClearScale = DefType(204, typeof(SupplyControl_ClearScale));
	public static int RuneSync = DefType(205, typeof(RuneSync));
	public static int RuneControl = DefType(206, typeof(RuneControl));
	public static int RuneStateNotify = DefType(207, typeof(RuneStateChangeNotify));
	public static int ElevatorSync = DefType(208, typeof(ElevatorSync));
	/// <summary>
	/// ElevatorControl_Single and ElevatorControl_All are also registered below under 89 and 90, so
	/// each of these types has two ids.
	/// </summary>
	public static int ElevatorSetSingle = DefType(209, typeof(ElevatorControl_Single));
	public static int ElevatorSetAll = DefType(210, typeof(ElevatorControl_All));
	/// <summary>
	/// Id 213 is declared before 211 and 212; declaration order does not matter because each call
	/// writes its own slot.
	/// </summary>
	public static int ElevatorNotify = DefType(213, typeof(ElevatorNotify));
    public static int AirportSync = DefType(211, typeof(AirportSync));
    public static int AirportControl_ChangeState = DefType(212, typeof(AirportControl_ChangeState));
    public static int SafetySync = DefType(215, typeof(SafetySync));
    public static int SafetyCtrl = DefType(216, typeof(SafetyControlReq));

    //student interface event id from=1 to =100
    public static int RobotLoginReq = DefType(1, typeof(RobotLoginReq));
    public static int RobotLoginAck = DefType(2, typeof(RobotLoginAck));
    public static int RobotStatusReq = DefType(3, typeof(pkg_robot_status_t));
    public static int CustomDataReq = DefType(4, typeof(student_custom));
    public static int WeaponFireReq = DefType(6, typeof(weapon_fire_event_t));
    public static int RobotDataSyncAck = DefType(7, typeof(robots_data_sync));
    public static int RobotControlAck = DefType(8, typeof(CONTROL_CMD_T));
    public static int OnHitReq = DefType(9, typeof(on_hit_event_t));
    public static int OrderServerReq = DefType(10, typeof(order_server_event_t));
    public static int RfidReq = DefType(11, typeof(RobotRfidData));
    public static int ConfigTabAck = DefType(12, typeof(RobotInitCfgTab));
    /// <summary>
    /// Registered with null, like ids 15 and 31. GetType returns null for these just as for unused
    /// ids, so a null result does not tell the two cases apart.
    /// </summary>
    public static int ConfigTabReq = DefType(13, null);
    public static int QueryInfoResult = DefType(14,typeof(QueryRobotInfoResult));
    public static int QueryInfo = DefType(15,null);
    public static int TechRobotDeviceCtrlAck = DefType(16, typeof(TechSeverToDevice_t));
    public static int TechRobotDeviceUploadReq = DefType(17, typeof(TechDeviceToServer_t));
    
    /// <summary>
    /// TestTimeDelayDownData backs ids 20, 21 and 22, and TestTimeDelayUpData backs 25 and 27; only
    /// the ids tell these events apart.
    /// </summary>
    public static int TestTimeDelayDownData = DefType(20, typeof(TestTimeDelayDownData));
    public static int TestTimeDelayDownComplete = DefType(21, typeof(TestTimeDelayDownData));
    public static int TestTimeDelayDownDataAck = DefType(22, typeof(TestTimeDelayDownData));
    public static int TestTimeDelayDownRecord = DefType(23, typeof(TestTimeDelayDownRecord));
    public static int TestTimeDelayUpStart = DefType(24, typeof(TestTimeDelayUpStartAck));
    public static int TestTimeDelayUpData = DefType(25, typeof(TestTimeDelayUpData));
    public static int TestTimeDelayUpRecord = DefType(26, typeof(TestTimeDelayUpRecord));
    public static int TestTimeDelayUpDataAck = DefType(27, typeof(TestTimeDelayUpData));

    public static int RobotResultAck = DefType(28, typeof(RobotResultAck));
    public static int RobotBuffAck = DefType(29, typeof(RobotBuffAck));
    public static int AmorLifeReq = DefType(30, typeof(AmorLife));
    public static int BaseAmorRestart = DefType(31, null);
    public static int MagazineReq = DefType(51, typeof(tMagazineUpLinkData));
    public static int MagazineAck = DefType(52, typeof(tMagazineDownLinkData));
    public static int MagazineStatusReq = DefType(53, typeof(tMagazineUpStatus));
    public static int RobotOnBigAttackBuffRFIDReq = DefType(54, typeof(tRobotOnAttackRuneRFID));
    public static int BigAttackBuffReq = DefType(55, typeof(tMainBuffUpLinkData));
    public static int BigAttackBuffAck = DefType(56, typeof(tMainBuffDownLinkData));
    public static int TimeCountAck = DefType(57, typeof(tTimeCounterLinkData));
    public static int BaseRobotDevReq = DefType(58, typeof(baseShellStatus));
    public static int BaseRobotDevAck = DefType(59, typeof(baseShellControl));
    public static int BigAttackBuffHitReq = DefType(60, typeof(AttackRuneHitReq));
    public static int BigAttackHeartBeat = DefType(61, typeof(HeartBeat));
    public static int GroundLightEffectBlockHouse = DefType(62, typeof(LightEffectBlockHouse));
    public static int BigAttackErrorCode = DefType(63, typeof(ErrorInfo));
    public static int GroundLightEffectRecoverPoint = DefType(64, typeof(LightEffectRecoverPoint));
    public static int GroundLightEffectBaseDevice = DefType(65, typeof(LightEffectBaseDevice));
    public static int GroundLightEffectHeartBeat = DefType(66,typeof(LightEffectHeartBeat));

    public static int SetSupplyStateReq = DefType(67, typeof(SetSupplyStateReq));
    public static int SupplyStateReport = DefType(68, typeof(SupplyStateReport));
    public static int SupplyReloadReq = DefType(69, typeof(SupplyReloadReq));
    public static int SupplyReloadAck = DefType(70, typeof(SupplyReloadAck));
    public static int SupplyFreedReq = DefType(71, typeof(SupplyFreedReq));
    public static int SupplyFreedAck = DefType(72, typeof(SupplyFreedAck));
    public static int SupplyExportReq = DefType(73, typeof(SupplyExportReq));
    public static int SupplyExportAck = DefType(74, typeof(SupplyExportAck));
    public static int SupplyClearScaleReq = DefType(75, typeof(SupplyClearScaleReq));
    public static int SupplyClearScaleAck = DefType(76, typeof(SupplyClearScaleAck));

    public static int AirplaneParkingReq = DefType(81, typeof(AirplaneParkingStatus));
    public static int AirplaneParkingSet = DefType(82, typeof(AirplaneParkingAck));

    public static int ElevatorReport = DefType(88, typeof(ElevatorReport));
    public static int ElevatorControl_All = DefType(90, typeof(ElevatorControl_All));
    public static int ElevatorControl_Single = DefType(89, typeof(ElevatorControl_Single));
	
}
