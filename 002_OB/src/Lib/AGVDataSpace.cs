namespace AGVDataSpace
{
    /// <summary>
    /// Shell commands for the base device (baseShellControl.base_shell_control).
    /// </summary>
    public class BaseRobotStatus
    {
        public const byte Folder = 2;
        public const byte Unfolder = 1;
        public const byte Self = 0;
    }

    /// <summary>
    /// Match stages by number, as GameProgressType numbers them.
    /// </summary>
    public class GameStage_1vs1
    {
        public const int Game_3 = GameProgressType.SELFCHECK;
        public const int Game_4 = GameProgressType.FREEZE;
        public const int Game_5 = GameProgressType.BATTLE;
    }

    public class Mudule_type
    {
        public const byte MESSAGE_MODULE_BASE = DeviceType.BASEROBOT_MODULE;
    }
}
