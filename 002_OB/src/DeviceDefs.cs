/// <summary>
/// Airplane energy cycle: off, charging on its port, full, then powered on to shoot.
/// </summary>
public enum AirplaneStatus : byte
{
    Off,
    AddEnery,
    FillEnery,
    PowerOn,
}

/// <summary>
/// The shell command a simulated base station receives, as BaseRobotDevice sends it.
/// </summary>
public class BaseStationShellControl
{
    public const byte Fold = AGVDataSpace.BaseRobotStatus.Folder;
    public const byte Unfold = AGVDataSpace.BaseRobotStatus.Unfolder;
}

/// <summary>
/// The base status a base station reports (0 closed, 3 open, as the UI shows it).
/// </summary>
public class BaseStatus
{
    public const byte Closed = 0;
    public const byte Open = 3;
}

// Simulated device reports: 0 is the idle, unhit or closed state, 1 the accepting or open one.
public enum ElevatorStatus
{
    off = 0,
}

public enum error_areaTogether
{
    none = 0,
}

public enum gate_state_t
{
    gateDrop = 0,
    gateRaise = 1,
}

public enum accept_state_t
{
    accept = 1,
}

public enum armor_state_t
{
    no_hit = 0,
}

public enum lock_state_t
{
    lock_armor = 0,
}

/// <summary>
/// Networked object types, as NetObjectType numbers them.
/// </summary>
public enum NetObjectType_Def
{
    Bullet = NetObjectType.Bullet,
    Rune = NetObjectType.ResvcEnergyRune,
    Suppy = NetObjectType.ResvcSupply,
    BaseStation = NetObjectType.ResvcBaseStation,
    Elevator = NetObjectType.ResvcElevator,
}

/// <summary>
/// Robot control commands (CONTROL_CMD_T), with the operation codes of RobotCtrlCmdType: finding a
/// robot blinks its lights, and a power command's data is 0 for on and 0xFFFF for off, as for the
/// airplane's shooter.
/// </summary>
public class ControlCmd
{
    public const ushort OPERATION_PERFORMANCE = (ushort)RobotCtrlCmdType.Find;
    public const ushort OPERATION_CONTROL = (ushort)RobotCtrlCmdType.ChassisPowerOff;
    public const ushort DATA_START_GUARD_POWER = 0;
    public const ushort DATA_STOP_GUARD_POWER = 0xFFFF;
}

public class PerformanceCmd
{
    public const ushort DATA_PERFORMANCE_ENTER_BUFF = 1;
}

// Occupied value of a resurgence zone taken by a dead robot.
public enum ResurgenceLoc
{
    ROBOTEXER = 0x02,
}

/// <summary>
/// RFID cards (RobotRfidData): the 1-bit official flag, the 5-bit card type, and for role cards
/// the place named by the first data byte.
/// </summary>
public enum RfidOfficalEnum
{
    Official = 1,
}

public enum RefidTypeEnum
{
    RoleRelated = 1,
    RoleAtt_ = 2,
    SapperOffered = 3,
}

public enum RoleRelated
{
    EnergyPosition = 1,
    RecoveryPosition = 2,
    BlockHousePosition = 3,
    DefendPct_ = 4,
}

public enum RoleAttIndexEnum
{
    SettingWIFI = 5,
}

// Student-PC environment reports go to one side's robots.
public enum EnvEventEnum
{
    OnRobotExitRedUWBLoc = UserID.ROBOTS_RED_ALL,
    OnRobotExitBlueUWBLoc = UserID.ROBOTS_BLUE_ALL,
}

public enum EnumLevelDef
{
    AIRPLANEROBOT_FIXED_LEVEL = 1,
}
