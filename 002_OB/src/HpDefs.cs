/// <summary>
/// Names of the HP-change and death causes that the game files use. All stand for the codes of
/// HpChangeType (bullet 1, golf 2, crash 3, guard gun 4, warning 5, over power 6, over frequency 7,
/// over speed 8, over heat 9, module offline 10, wifi offline 11, server kill 12), which are also
/// the death types Robot.Proc_OnDeath takes and the hit types of the damage records.
/// </summary>
public class hp_def
{
    public const int HP_CHANGE_BULLET = HpChangeType.HIT_BULLET;
    public const int HP_CHANGE_GOLF = HpChangeType.HIT_GOLF;
    public const int HP_CHANGE_CRASH = HpChangeType.HIT_CRASH;
    public const int HP_CHANGE_GUN = HpChangeType.HIT_GUN;
    public const int HP_CHANGE_DETECT_PUNISH = HpChangeType.WARNING;
    public const int HP_CHANGE_OVER_POWER = HpChangeType.OVER_POWER;
    public const int HP_CHANGE_OVER_FREQ = HpChangeType.OVER_FREQ;
    public const int HP_CHANGE_OVER_SPEED = HpChangeType.OVER_SPEED;
    public const int HP_CHANGE_OVER_TEMP = HpChangeType.OVER_HEAT;
    public const int HP_CHANGE_OFFLINE_MODULE = HpChangeType.MODULE_OFFLINE;
    public const int HP_CHANGE_OFFLINE_WIFI = HpChangeType.WIFI_OFFLINE;
    public const int HP_CHANGE_KILLED = HpChangeType.SERVER_KILL;
}

public enum ENUM_HP_CHANGE_TYPE
{
    BY_BULLET = HpChangeType.HIT_BULLET,
    BY_GOLF = HpChangeType.HIT_GOLF,
    BY_GUN = HpChangeType.HIT_GUN,
    BY_CRASH = HpChangeType.HIT_CRASH,
    BY_PUNISH = HpChangeType.WARNING,
    BY_OVERPOWER = HpChangeType.OVER_POWER,
    BY_OVERFREQ = HpChangeType.OVER_FREQ,
    BY_OVERSPEED = HpChangeType.OVER_SPEED,
    BY_OVERHEAT = HpChangeType.OVER_HEAT,
    BY_MODULE_OFFLINE = HpChangeType.MODULE_OFFLINE,
    BY_WIFI_OFFLINE = HpChangeType.WIFI_OFFLINE,
    BY_SERVER_KILL = HpChangeType.SERVER_KILL,
}

public class RobotHurtDef
{
    public const int RobotHurt_OverPower = HpChangeType.OVER_POWER;
    public const int RobotHurt_OverFreq = HpChangeType.OVER_FREQ;
    public const int RobotHurt_OverSpeed = HpChangeType.OVER_SPEED;
    public const int RobotHurt_OverHeat = HpChangeType.OVER_HEAT;
    public const int RobotHurt_ModuleOffline = HpChangeType.MODULE_OFFLINE;
}

public class RobotDeathReason
{
    public const int OverPowerDeath = HpChangeType.OVER_POWER;
    public const int OverFreqDeath = HpChangeType.OVER_FREQ;
    public const int OverShootSpeedDeath = HpChangeType.OVER_SPEED;
    public const int OverHeatDeath = HpChangeType.OVER_HEAT;
    public const int ModuleOfflineDeath = HpChangeType.MODULE_OFFLINE;
}

// Warning penalties take HP as a warning.
public enum DeadReason
{
    Warning = HpChangeType.WARNING,
}

// A robot killed by the server is not revived.
public enum RobotDeathState
{
    Kill = RobotDeathType.DeathByServerKill,
}

public enum eDamageType
{
    BulletSmall = HitType.HIT_BULLET,
    BulletBig = HitType.HIT_GOLF,
}

/// <summary>
/// Warning levels 1-3, shown to robots as yellow, orange and red lights.
/// </summary>
public enum Warning
{
    Yellow = WarningLevel.LEVEL_ONE,
    Orange = WarningLevel.LEVEL_TWO,
    Red = WarningLevel.LEVEL_TWO + 1,
}

/// <summary>
/// Which blood a death is in the OB death event: the first blood, or none for later deaths.
/// </summary>
public enum Blood
{
    Normal = OB.RobotDeathNotify.Types.Blood.Invalid,
    First = OB.RobotDeathNotify.Types.Blood.One,
}
