/// <summary>
/// Names of the match stages that the game files compare with DataManager.progress and
/// NotifyGameProgressEvent.progress. All stand for the stages of GameProgressType: free 1,
/// prepare 2, self check 3, freeze (countdown) 4, battle 5, battle validate (match end, rest) 6,
/// battle confirm (result) 7.
/// </summary>
public class eContestStatus
{
    public const int Free = GameProgressType.FREE;
    public const int Prepare = GameProgressType.PREPARE;
    public const int Selfcheck = GameProgressType.SELFCHECK;
    public const int Battle = GameProgressType.BATTLE;
    public const int Validate = GameProgressType.BATTLE_VALIDATE;
    public const int Result = GameProgressType.BATTLE_CONFIRM;
    public const int End = GameProgressType.BATTLE_CONFIRM;
}

public class Progress
{
    public const int InWarmUp = GameProgressType.PREPARE;
    public const int InReady = GameProgressType.SELFCHECK;
    public const int InCountdown = GameProgressType.FREEZE;
    public const int InBattle = GameProgressType.BATTLE;
    public const int InRest = GameProgressType.BATTLE_VALIDATE;
}

public enum GameProgressEnum
{
    GP_PREPARE = GameProgressType.PREPARE,
    GP_AUTO = GameProgressType.SELFCHECK,
    GP_FIVE_MIN_ADDITION = GameProgressType.FREEZE,
    GP_MATCHEND = GameProgressType.BATTLE_VALIDATE,
}

public enum ProgressEnum
{
    PREMATCH = GameProgressType.FREE,
    PREPARE = GameProgressType.PREPARE,
    MATCH = GameProgressType.BATTLE,
    END = GameProgressType.BATTLE_VALIDATE,
    DESTROY = GameProgressType.BATTLE_CONFIRM,
}

public class GameState
{
    public const int GAME = GameProgressType.BATTLE;
    public const int GAME_END = GameProgressType.BATTLE_VALIDATE;
}

/// <summary>
/// Stage, mode and id values named by number: the Gpro_N stages are progress N, the game modes 1
/// and 2 are the two modes that report to the tournament system, the robot ids are the bases, and
/// the Spro values are the official-card flag and the all-robots group.
/// </summary>
public class GameServiceDef
{
    public const int Gpro_1_Wait = GameProgressType.FREE;
    public const int Gpro_2_Prepare = GameProgressType.PREPARE;
    public const int Gpro_4_Game = GameProgressType.FREEZE;
    public const int Gpro_5_Result = GameProgressType.BATTLE;

    public const int Gpro_1_GameMode_GameSys = GameModeType.STANDARD_MODE;
    public const int Gpro_2_GameMode_DragonBallSys = GameModeType.ICRA_MODE;

    public const int Gpro_8_RobotID_11_RedBase = UserID.ROBOT_REDBASE;
    public const int Gpro_18_RobotID_21_BlueBase = UserID.ROBOT_BLUEBASE;

    public const int Spro_1_SignOut = (int)RfidOfficalEnum.Official;
    public const int Spro_191_ICRA_DefenseStateActive = UserID.ROBOTS_ALL;
}

namespace TCPGameServer
{
    public class StageDefine
    {
        public const int SHOW_ROOM = GameProgressType.FREE;
        public const int PRE_READY_START = GameProgressType.PREPARE;
        public const int START_SELF_CHECK = GameProgressType.SELFCHECK;
        public const int READY_START = GameProgressType.FREEZE;
        public const int START_GAME = GameProgressType.BATTLE;
    }
}
