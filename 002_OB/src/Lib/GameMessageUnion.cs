namespace GameMessageUnion
{
    /// <summary>
    /// Game modes by the mode folders' numbers (GameModeType), and 0 for a folder name not known.
    /// </summary>
    public enum EnumGameMode
    {
        GameMode_Unknown = 0,
        GameMode_Standard = GameModeType.STANDARD_MODE,
        GameMode_ICRA = GameModeType.ICRA_MODE,
        GameMode_Tech = GameModeType.TECH_CHANLLENGE_MODE,
        GameMode_Student = GameModeType.STUDENT_MODE,
        GameMode_UserA = GameModeType.USER_A_MODE,
        GameMode_UserB = GameModeType.USER_B_MODE,
        GameMode_Individual = GameModeType.Individual_MODE,
    }

    // The service that faces the network (robots, clients and devices).
    public enum EnumNetOuter
    {
        OuterNetServer = ServiceID.Gate,
    }

    public enum objecttype
    {
        ROBOT_TYPE_BASE = RobotType.BASESTATION,
    }

    public enum gameprogress
    {
        PROGRESS_IN_GAME = GameProgressType.BATTLE,
    }

    public enum RobotControlOpCode
    {
        Reliving = RobotCtrlCmdType.ReviveProgress,
    }
}
