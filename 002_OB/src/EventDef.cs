//事件ID定义
public class EventDef
{
    /// <summary>
    /// Each id is a mutable static field rather than a constant, so it is read at run time; the ids
    /// fall into the groups 0 and 401 to 430, 501 to 520, 601 to 603 and 701 to 704.
    /// </summary>
    public static int QuitThread = 0;
    public static int SysQuitService = 401;
    public static int Register_AddEvent_SvcID = 402;
    public static int SendProto = 403;
    public static int RobotLoginReq = 404;
    public static int RobotLoginComplete = 405;
    public static int RobotLoginInit = 406;
    public static int RemoveRobotSession = 407;
    public static int ClientLoginReq = 408;
    public static int ClientLoginComplete = 409;
    public static int RobotsHitValReq = 410;
    public static int RobotsHitValAck = 411;
    public static int GameInfoDataReq = 412;
    public static int RobotStatusReq = 413;
    public static int AttackSrcDataReq = 414;
    public static int ClearRecordReq = 415;
    public static int ClientLoginInit = 416;
    public static int RobotMurdererNotify = 417;
    public static int ClientStatusNotify = 418;
    public static int SqlDataRecord = 419;
    public static int WarningRecordReq = 420;
    public static int RemoveSession = 421;
    public static int RobotLoginFail = 422;
    public static int PreheatEndNofity = 423;
    public static int GameResultDataToRecord = 424;
    public static int RobotDeadToRecord = 425;
    public static int KillInfoToRecord = 426;
    public static int BuffToRecord = 427;
    public static int UpgradeToRecord = 428;
    public static int RecvRetransmissionAck = 429;
    public static int SendRetransmissionAck = 430;

    public static int HPChangeRecord = 501;
    public static int NotifyGameProgress = 502;
    public static int AttackBuffAchieved = 503;
    public static int BigAttackBuffUnAchieved = 504;
    public static int RobotDeath = 505;
    public static int RobotResurgence = 506;
    public static int JudgeWinDirect = 507;
    public static int PauseGame = 508;
    public static int ResumeGame = 509;
    public static int LightEffectCtr = 510;
    public static int FindKillerComplete = 511;
    public static int ScheduleRev = 512;
    public static int BlockHouseLocEnv = 513;
    public static int ResurgenceLocEnv = 514;
    public static int BaseDevLightEnv = 515;
    public static int BaseStatRobotNotify = 516;
    public static int BaseLossIncincibleBuff = 517;
    public static int UWBPosDataNotify = 518;
    /// <summary>
    /// RobotDeath above is 505 and this Robotdeath is 519; the two names differ only in case but
    /// are separate events.
    /// </summary>
    public static int Robotdeath = 519;
    public static int EnergyRuneRFIDNotify = 520;
    // The events the buffs post, by the names they post them under.
    public static int LightEffect = LightEffectCtr;
    public static int ResurgenceLocStateChange = ResurgenceLocEnv;

    public static int OBEventPostReq = 601;
    public static int GameSystermPostEventReq = 602;
    public static int GameSystermGetEventReq = 603;

    public static int SimulatorLoginReq = 701;
    public static int SimulatorLoginInit = 702;
    public static int SimulatorLogoutNotify = 703;
    public static int SimutatorEnergySendProtoNotigy = 704;

    /// <summary>
    /// Every id defined above is below this value of 1000.
    /// </summary>
    public static int MAX_EVENTID = 1000;
}
