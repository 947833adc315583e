/// <summary>
/// User ids on the server link, taken from the server's UserID: the robot slots 0..19 that size the
/// robot arrays, the UI's own id, and the first of the MC tool ids 71..76 (MIN_VALUE + MCFlag - 1).
/// </summary>
public enum ClientID
{
    CLIENT_ROBOT_MIN = UserID.ROBOT0,
    CLIENT_ROBOT_MAX = UserID.ROBOT19,
    SERVER_UI = UserID.ServerUI,
    MIN_VALUE = UserID.MC1,
}

public class Constant
{
    public enum RobotID
    {
        RID_RedBase = UserID.ROBOT_REDBASE,
        RID_BlueBase = UserID.ROBOT_BLUEBASE,
    }

    /// <summary>
    /// Client status values of DataManager.clientStatusData.
    /// </summary>
    public enum ClientAuthority
    {
        OPEN = ClientStatus.ONLINE,
    }

    /// <summary>
    /// Robot types that have no client: the base (armour only) and the sentry.
    /// </summary>
    public enum RobotTypeDef
    {
        ARMOR = RobotType.BASESTATION,
        SENTRY = RobotType.GUARD,
    }
}

/// <summary>
/// Team slots of the per-team arrays in DataManager; slot 0 is unused.
/// </summary>
public enum TeamSide
{
    RED = 1,
    BLUE = 2,
    MAX = BLUE,
}

/// <summary>
/// Supply station slots of DataManager.supplyStatus: station ids 32..35 go to slots 1..4.
/// </summary>
public enum StationPos
{
    MIN = 0,
    LtFeipo = 1,
    LfFeipo = 2,
    LbFeipo = 3,
    RtFeipo = 4,
    MAX = RtFeipo,
}

/// <summary>
/// TeamNameAndLogos carries the winner of up to 7 rounds.
/// </summary>
public enum MatchRound
{
    MAX = 7,
}

/// <summary>
/// The ready stage, in which the supply stations may be reloaded or cleared.
/// </summary>
public enum BattleProgress
{
    Ready = GameProgressType.FREE,
}

public enum LoginStatus
{
    LoginOk = DataManager.LOGIN_STATUS_LOGINED,
}

public enum Connection
{
    Online = SupplyActions.Online,
}
