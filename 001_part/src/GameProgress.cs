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
/// Match stage as the server sends it (CurrentProgress, FirstSync), named as GameProgressType names
/// it: free (START sends -pre; the only stage where the rule set may change), prepare, self-check,
/// freeze (the 5 s countdown), battle (level 1 warnings), battle validate (the result check).
/// </summary>
public enum GameProgress
{
    Invalid = 0,
    Free = GameProgressType.FREE,
    Prepare = GameProgressType.PREPARE,
    SelfCheck = GameProgressType.SELFCHECK,
    Freeze = GameProgressType.FREEZE,
    Battle = GameProgressType.BATTLE,
    BattleValidate = GameProgressType.BATTLE_VALIDATE,
}
