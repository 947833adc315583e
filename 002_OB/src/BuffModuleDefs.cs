/// <summary>
/// Bits of the 16-bit buff mask RobotBuffAck sends to a robot, one per kind of buff.
/// </summary>
public class MaskBufferDefine
{
    /// <summary>
    /// Each constant is a single bit, so buffs combine with |. For example, COOLING_BUFF |
    /// TOWER_BUFF is 0x100 | 0x200 = 0x300. Bits 0 to 14 are taken, which leaves bit 15 of the
    /// ushort free.
    /// </summary>
    public const ushort NO_HPRECOVER_BUFF = 1 << 0;
    public const ushort NO_SELF_ENG_HP_RECOVER_BUFF = 1 << 1;
    public const ushort NO_ENGINEER_HP_RECOVER_BUFF = 1 << 2;
    public const ushort RDGUARD_BUFF = 1 << 3;
    public const ushort BIG_BUFF_ENERGY = 1 << 4;
    public const ushort BIG_DEBUFF_ENERGY = 1 << 5;
    public const ushort SMALL_BUFF_ENERGY = 1 << 6;
    public const ushort SMALL_DEBUFF_ENERGY = 1 << 7;
    public const ushort COOLING_BUFF = 1 << 8;
    public const ushort TOWER_BUFF = 1 << 9;
    public const ushort INVINCIBLELY_BUFF = 1 << 10;
    public const ushort BASE_INVINCIBLELY_BUFF = 1 << 11;
    public const ushort BASE_ARMOR_BUFF = 1 << 12;
    /// <summary>
    /// The ICRA small energy buff and debuff have their own bits, 13 and 14, apart from the small
    /// energy bits 6 and 7.
    /// </summary>
    public const ushort ICRA_SMALL_BUFF_ENERGY = 1 << 13;
    public const ushort ICRA_SMALL_DEBUFF_ENERGY = 1 << 14;
}

/// <summary>
/// Robot modules, as DeviceType numbers them.
/// </summary>
public enum RobotModuleType : byte
{
    /// <summary>
    /// Because the underlying type is byte, every DeviceType value used here must lie in 0..255, or
    /// the enum does not compile.
    /// </summary>
    ROBOT_CONTROL_MODULE = DeviceType.MAIN_CONTROLLER,
    STRIKE_SENSOR_MODULE = DeviceType.STRIKE_SENSOR,
    SPEED_CHECKER_MODULE = DeviceType.SPEED_CHECKER,
    RFID_MODULE = DeviceType.RFID,
    BLOOD_BAR_MODULE = DeviceType.BLOOD_BAR,
    CAMERA_MODULE = DeviceType.CAMERA,
    VIDEO_TRANSFER_MODULE = DeviceType.VIDEO_TRANSFER,
    WIRELESS_LINK_MODULE = DeviceType.WIRELESS_LINK,
    MOTOR_DRIVER_MODULE = DeviceType.MOTOR_DRIVER,
    ROBOT_CONTROL_MODULE2 = DeviceType.ROBOT_CONTROL,
    BLOOD_POOL = DeviceType.BLOOD_POOL,
    TRAP = DeviceType.TRAP,
    AIRCRAFT_TRIGGER = DeviceType.AIRCRAFT_TRIGGER,
    UWB = DeviceType.UWB,
}
