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
    /// <summary>
    /// End has the same value as Result, so the two match the same stage and cannot both be case
    /// labels in one switch.
    /// </summary>
    public const int End = GameProgressType.BATTLE_CONFIRM;
}

/// <summary>
/// Progress names only the stages from prepare to battle validate; free and battle confirm have no
/// name here.
/// </summary>
public class Progress
{
    public const int InWarmUp = GameProgressType.PREPARE;
    public const int InReady = GameProgressType.SELFCHECK;
    public const int InCountdown = GameProgressType.FREEZE;
    public const int InBattle = GameProgressType.BATTLE;
    public const int InRest = GameProgressType.BATTLE_VALIDATE;
}

/// <summary>
/// GP_AUTO is the self check, GP_FIVE_MIN_ADDITION the freeze countdown and GP_MATCHEND battle
/// validate.
/// </summary>
public enum GameProgressEnum
{
    GP_PREPARE = GameProgressType.PREPARE,
    GP_AUTO = GameProgressType.SELFCHECK,
    GP_FIVE_MIN_ADDITION = GameProgressType.FREEZE,
    GP_MATCHEND = GameProgressType.BATTLE_VALIDATE,
}

/// <summary>
/// END is battle validate, the rest after the match, and DESTROY is battle confirm, the result
/// stage.
/// </summary>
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

namespace TCPGameServer
{
    public class StageDefine
    {
        public const int SHOW_ROOM = GameProgressType.FREE;
        public const int PRE_READY_START = GameProgressType.PREPARE;
        public const int START_SELF_CHECK = GameProgressType.SELFCHECK;
        /// <summary>
        /// READY_START is the freeze countdown, one stage after START_SELF_CHECK and one before
        /// START_GAME.
        /// </summary>
        public const int READY_START = GameProgressType.FREEZE;
        public const int START_GAME = GameProgressType.BATTLE;
    }
}
