public static class GameCommon
{
    /// <summary>
    /// Robot types, as RobotType numbers them.
    /// </summary>
    public enum Robot_Type
    {
        Robot_Infantry = RobotType.INFANTRY,
        Robot_Hero = RobotType.HERO,
        Robot_Sentry = RobotType.GUARD,
    }

    /// <summary>
    /// A robot's team: red and blue as TeamID numbers them, and none for ids outside both teams.
    /// </summary>
    public enum TeamType
    {
        TeamMiddle = TeamID.None,
        TeamRed = TeamID.Red,
        TeamBlue = TeamID.Blue,
    }
}
