/*
 * Defines the wire formats for messages sent between the server, clients and field devices. They
 * cover the first full sync of a match, fire and judge notices, versions and progress,
 * energy-mechanism lights and rotation, light-effect commands, team name and logo data, and
 * tech-challenge payloads. Each struct is a fixed-size sequential layout with Pack = 1, so text
 * and arrays travel as fixed-length blocks, unused space included. The enums for device commands
 * and states all start at 0, so a zero-filled value decodes as their first member.
 */
using System;
using System.Runtime.InteropServices;
using DotNetty.Buffers;
namespace DrateLio.Protocol
{
    /// <summary>
    /// Marshals to 627 bytes: 1, plus 2 for BattleFirstData, plus 32 for sixteen 2-byte
    /// RobotFirstData, plus 12, plus 576, plus 4. The 576 is sixteen RobotStatusNotify entries of
    /// 36 bytes each, because that struct's bools carry no MarshalAs and default to 4 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FirstSync
    {
        public Byte gameMode;
        public BattleFirstData battleFirstData;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public RobotFirstData[] robotsFirstData;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] clinetStatus;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public RobotStatusNotify[] robotstatus;//old
        public float courtYawOffset;//测试场地和比赛赛场有角度偏差，增加矫正值
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MapAngleOffset
    {
        public float yawOffset;
    }

    /// <summary>
    /// 10 bytes: the two id/type bytes, then speed and angle as 4-byte floats at offsets 2 and 6.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct WeaponFireNotify
    {
        public Byte robotid;
        public Byte bullet_type;
        public float speed;
        public float angle;
    }

    //客户端报上来的一些状态
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GameModeSync
    {
        public Int32 GameMode;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ClientVersion
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public Int32[] version;
    }

    /// <summary>
    /// MarshalAs(I1) makes isPaused one byte, so the struct is 5 bytes; without it, the bool field
    /// would marshal as 4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CurrentProgress
    {
        public Int32 curProgress;
        [MarshalAs(UnmanagedType.I1)]
        public bool isPaused;
    }

    /// <summary>
    /// A fixed 256-byte buffer with no length field, so any text must be encoded and then padded or
    /// cut to exactly that size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct JudgeMessage
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public Byte[] message;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct chat_message
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public Byte[] messages;
    }

    [StructLayout(LayoutKind.Sequential,Pack = 1)]
    public struct ErrorInfo
    {
        public Byte errorCode;
    }

    //为了远程控制的机器人cpu
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct QueryRobotInfoResult
    {
        public UInt32 loader_version;
        public UInt32 app_version;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public Byte[] deviceId;
        public UInt32 reserved;
    }

    /// <summary>
    /// Three bytes in all: hit_type follows armor_id directly at offset 1 with no padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct energy_armor_hit_upload_t
    {
        public byte armor_id; // 被打的装甲板id
        public ushort hit_type;// 该装甲板遭受到的总打击类型，每一bit代表一种类型
    };

    public enum energy_ctrl_mode_enum
    {
        ARM_CTRL_STOP,
        ARM_CTRL_SPEED,
        ARM_CTRL_POS,
    }

    public enum arm_effect_enum
    {
        EFFECT_OFF,
        EFFECT_CONSTANTLY_BRIGHT,
        EFFECT_RISING_ARROW,
        EFFECT_CHARGE,
        EFFECT_GAMEBUFF_BAR,
        EFFECT_FLICK,
    }

    /// <summary>
    /// 11 bytes: two UInt32 colours, the effect byte and a ushort. energy_set_arm_light repeats it
    /// five times inline for 55 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct energy_light
    {
        public UInt32 armor_color;
        public UInt32 arm_color;
        public byte effect;
        public ushort ext_var;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct energy_set_arm_light
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public energy_light[] lights;
    }

    /// <summary>
    /// 7 bytes: with Pack = 1, the float rotate_speed sits unaligned at offset 1 and pos_deg at
    /// offset 5.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct energy_set_arm_rotate
    {
        public byte ctrl_mode;
        public float rotate_speed;
        public ushort pos_deg;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct baseShellControl
    {
        public byte base_shell_control;
        public byte reserved0;
        public byte reserved2;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LightEffectHeartBeat
    {
        public byte id;
    }

    /// <summary>
    /// The three light-effect structs share one 7-byte shape: a selector byte, a ushort progress at
    /// offset 1 and a UInt32 time at offset 3.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LightEffectBaseDevice
    {
        public byte baseDevice;
        public ushort gameProgress;
        public UInt32 passtime;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LightEffectBlockHouse
    {
        public byte blockHouseOnBridge;
        public ushort gameProgress;
        public UInt32 passtime;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LightEffectRecoverPoint
    {
        public byte recoverPoint;
        public ushort gameProgress;
        public UInt32 passtime;
    }

    /// <summary>
    /// Members count from Invalid = 0 to Normal = 6, so a zero-filled value reads as Invalid.
    /// </summary>
    public enum RECOVERPOINT_LIGHTEFFECT
    {
        Invalid,
        Yellow_Breathe,
        QuickFlashingLight,
        Circulation,
        White,
        Yellow,
        Normal,
    }

    public enum FlycatCommand
    {
        None,
        Reset,
        Recycle,
    }

    public enum FlycatControlType
    {
        Auto,
        Manual,
    }

    public enum FlycatErrorLevel
    {
        Normal,
        Warning,
        Error,
    }

    /// <summary>
    /// Running is 0 and None is 4, so default(FlycatState) is Running, not None.
    /// </summary>
    public enum FlycatState
    {
        Running,
        Resetted,
        Recycled,
        Error,
        None,
    }

    public enum LiftCommand
    {
        None,
        Rise,
        Fall,
    }

    public enum LiftControlType
    {
        Auto,
        Manual,
    }

    public enum LiftErrorLevel
    {
        Normal,
        Warning,
        Error,
    }

    /// <summary>
    /// Running = 0 is the default here as well, and LiftState has no None member.
    /// </summary>
    public enum LiftState
    {
        Running,
        Up,
        Down,
        Error,
    }

    public enum SafetyControlType
    {
        ListUp,
        ListDown,
        FlycatGotoMiddle,
        FlycatGotoBorder,
        ResetEnv,
        RecycleEnv,
    }

    /// <summary>
    /// 1040 bytes: team_id, then three 256-byte blocks and one 8-byte block in the listed order,
    /// with score at offset 1036.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TeamNameAndLogo
    {
        public Int32 team_id;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public Byte[] team_name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public Byte[] team_draw;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public Byte[] emblem;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public Byte[] college_name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public Byte[] college_logo;
        public Int32 score;
    }

    /// <summary>
    /// 2116 bytes: two Int32 fields, seven Int32 records (28 bytes) and two 1040-byte team entries.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TeamNameAndLogos
    {
        public Int32 totalRound;
        public Int32 currentRound;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public Int32[] records;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public TeamNameAndLogo[] teamsInfo;
    }

    /// <summary>
    /// ByValTStr with SizeConst 32 reserves a fixed 32-character buffer that includes the
    /// terminating null, so longer names are cut to 31 characters. Under the default Ansi charset
    /// that buffer is 32 bytes, making the whole struct 56 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ICRAResultSync
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string teamName;
        public Int32 round;
        public Int32 blueTeamDamage;
        public Int32 gameLeftTime;
        public Int32 redTeamDamage;
        public Int32 attendRobotNumber;
        public float score;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TechChanllengeStudentDataFromApp
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public Byte[] data_arr;
    }

    /// <summary>
    /// Six 64-byte student entries inline, 384 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TechStudentDataSyncToClient
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public TechChanllengeStudentDataFromApp[] studentData;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TechDeviceToServer_t
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public Byte[] userData;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TechSeverToDevice_t
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public Byte[] userData;
    }

    //机器人give buff/debuff order , other backend uses the same structure
    public  enum OrderServerType
    {
        /// <summary>
        /// Only AddBuff is given a value; the rest follow it, so RemoveBuff = 1 and RemoveAllBuff =
        /// 2.
        /// </summary>
        AddBuff = 0,
        RemoveBuff,
        RemoveAllBuff,
    }

}
