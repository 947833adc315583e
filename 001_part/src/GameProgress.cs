namespace RMDataDef
{
    /// <summary>
    /// Rule sets, as sent with "-mode n" and synced back in GameModeSync.
    /// </summary>
    public enum GameMode
    {
        StdMode = GameModeType.STANDARD_MODE,
        Icra = GameModeType.ICRA_MODE,
        TechChallenge = GameModeType.TECH_CHANLLENGE_MODE,
        SchoolMode = GameModeType.STUDENT_MODE,
        CusA_Mode = GameModeType.USER_A_MODE,
        CusB_Mode = GameModeType.USER_B_MODE,
        IndividualMode = GameModeType.Individual_MODE,
    }
}

/// <summary>
/// Match stage as the server sends it (CurrentProgress, FirstSync), named after what the game
/// control bar offers in it: ready (START sends -pre; the only stage where the rule set may change),
/// setup, self-check, the 5 s countdown, the battle (level 1 warnings), the result check.
/// </summary>
public enum GameProgress
{
    Invalid = 0,
    Game_Prepare = GameProgressType.FREE,
    GMFree = GameProgressType.PREPARE,
    WaitStart = GameProgressType.SELFCHECK,
    GameTimeStart = GameProgressType.FREEZE,
    MutualWarningLevel1 = GameProgressType.BATTLE,
    Game_Over = GameProgressType.BATTLE_VALIDATE,
}
