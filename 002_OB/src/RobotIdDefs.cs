/// <summary>
/// Names the robot-id ranges that the game files use, each tied to the ids of UserID: red robots
/// 1-8 (hero 1, guard 7, base 8), blue robots 11-18 (hero 11, guard 17, base 18), and the group
/// ids 191-198 that GateManager fans out.
/// </summary>
public enum Rtid
{
    Invalid = 0,
    StartR = UserID.ROBOT_RED1,
    EndR = UserID.ROBOT_REDBASE,
    StartB = UserID.ROBOT_BLUE1,
    EndB = UserID.ROBOT_BLUEBASE,
    IdMax = UserID.ROBOT_BLUEBASE,
    // Judge-message targets; SendJudgeMsg turns them into the player-client groups 196-198.
    CourtAll = UserID.ROBOTS_ALL,
    CourtR = UserID.ROBOTS_RED_ALL,
    CourtB = UserID.ROBOTS_BLUE_ALL,
}

public enum eRobotID
{
    Robot_Begin_Red = UserID.ROBOT_RED1,
    Robot_End_Red = UserID.ROBOT_REDBASE,
    Robot_Begin_Blue = UserID.ROBOT_BLUE1,
    Robot_End_Blue = UserID.ROBOT_BLUEBASE,
    Robot_Max = UserID.ROBOT_BLUEBASE + 1,
}

public enum RobotIdsEnum
{
    RedHero = UserID.ROBOT_RED1,
    RedSentry = UserID.ROBOT_REDGUARD,
    RedMax = UserID.ROBOT_REDBASE,
    BlueHero = UserID.ROBOT_BLUE1,
    BlueSentry = UserID.ROBOT_BLUEGUARD,
    BlueMax = UserID.ROBOT_BLUEBASE,
}

public enum RobotIDs
{
    RBTID_RedBase = UserID.ROBOT_REDBASE,
    RBTID_BlueBase = UserID.ROBOT_BLUEBASE,
}

public enum E_ROBOT_NAME
{
    RED_HERO = UserID.ROBOT_RED1,
    RED_BASE = UserID.ROBOT_REDBASE,
    BLUE_HERO = UserID.ROBOT_BLUE1,
    BLUE_BASE = UserID.ROBOT_BLUEBASE,
}

public enum RBTSET
{
    RED_GUARD = UserID.ROBOT_REDGUARD,
    BLUE_GUARD = UserID.ROBOT_BLUEGUARD,
}

/// <summary>
/// Destinations: robot groups for robot commands, all clients for protocol sends, and the game
/// service for events.
/// </summary>
public enum eDstUserID
{
    All = UserID.ROBOTS_ALL,
    Team_Red = UserID.ROBOTS_RED_ALL,
    Team_Blue = UserID.ROBOTS_BLUE_ALL,
    Client = UserID.CLIENTS_ALL,
    Service = ServiceID.Game,
}

/// <summary>
/// Robot types, as RobotType numbers them.
/// </summary>
public enum robottype
{
    INFANTRY = RobotType.INFANTRY,
    HERO = RobotType.HERO,
}

public class RobotTypeDef
{
    public const int INFANTRY = RobotType.INFANTRY;
    public const int GUARD = RobotType.GUARD;
}

/// <summary>
/// The six robot types that have a configuration table.
/// </summary>
public enum EnumDataDef
{
    ROBOT_TYPE_INFANTRY = RobotType.INFANTRY,
    ROBOT_TYPE_HERO = RobotType.HERO,
    ROBOT_TYPE_SAPPER = RobotType.SAPPER,
    ROBOT_TYPE_GUARD = RobotType.GUARD,
    ROBOT_TYPE_AIRPLANE = RobotType.AIRPLANE,
    ROBOT_TYPE_BASE = RobotType.BASESTATION,
}

/// <summary>
/// Team ids, as DrateLio's TeamID numbers them (red 1, blue 2).
/// </summary>
public enum Team
{
    Invalid = TeamID.None,
    Red = TeamID.Red,
    Blue = TeamID.Blue,
}

public enum TeamEnum
{
    Red = TeamID.Red,
    Blue = TeamID.Blue,
}

/// <summary>
/// A side's force is named by its base robot, which is the receiver BaseStationRobot matches.
/// </summary>
public enum FORCETYPE
{
    RED_FORCE = UserID.ROBOT_REDBASE,
    BLUE_FORCE = UserID.ROBOT_BLUEBASE,
}

/// <summary>
/// Winner values of DataManager.Winner: unknown 0, then GameWinType's red, blue and tie.
/// </summary>
public enum Camp
{
    Camp_Red = GameWinType.WINNER_RED,
    Camp_Blue = GameWinType.WINNER_BLUE,
    Camp_Draw = GameWinType.Tie,
}

public enum CampEnum
{
    UNKNOWN = 0,
    RED = GameWinType.WINNER_RED,
    BLUE = GameWinType.WINNER_BLUE,
}
