/*
 * Defines the data shapes for robot state moving between robots, the server and clients. These
 * cover map positions, UI and logic flags, and the large per-robot sync packet with power,
 * shooter, module and damage details. Further structs carry magazine, fire-point and base-device
 * status arrays and notifications, and many enums cover reasons, game phases, commands, light
 * effects and supply events. Most structs use sequential layout with Pack = 1, while tVolatTemp
 * and hp_change_detail_val keep the default layout. A bool is one byte only where MarshalAs(I1) is
 * given; elsewhere it marshals as four, which enlarges ServerUIState, RobotDataInfo and
 * RobotStatusNotify.
 */
using System;
using System.Runtime.InteropServices;
using DotNetty.Buffers;
namespace DrateLio.Protocol
{
    public struct tVolatTemp
    {
        public float V;
        public float T;
    }
    /// <summary>
    /// Values run from None = 0 through Lv3 = 3, with End = 4 one past the last level.
    /// </summary>
    public enum ICRA_DefenseActiveLev
    {
        None,       //不可用装甲板
        Lv1,        //一级 装甲板全部关闭
        Lv2,        //二级 所有主动激活装甲板（不包括30s激活的）击中后，装甲板有闪烁动画10s，期间不可被击打
        Lv3,        //三级 所有主动激活装甲板（不包括30s激活的）击中后，装甲板有闪烁动画10s，期间不可被击打；此时点击凯尔希按钮后30s，5分钟冷却
        End
    }

    /// <summary>
    /// 14 bytes: the two I1 bools take one byte each, so x, y and yaw start at offsets 2, 6 and 10.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RobotMapData
    {
        [MarshalAs(UnmanagedType.I1)]
        public bool joinstate; //参赛状态==0:未参赛   ==1:参赛
        [MarshalAs(UnmanagedType.I1)]
        public bool isAlive; //参赛情况下是否存活  //==0:生死  ==1:存活
        public float x;
        public float y;
        public float yaw;
    };

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ServerLogicState
    {
        [MarshalAs(UnmanagedType.I1)]
        public bool m_idConflict;
        [MarshalAs(UnmanagedType.I1)]
        public bool m_connectionState;
    }

    /// <summary>
    /// Only uiTopbarState has MarshalAs(I1), and the next four bools default to 4 bytes each. The
    /// struct therefore marshals to 35 bytes: 4 + 4 + 1 + 16 + 4 + 4 + 2 for ServerLogicState.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ServerUIState
    {
        public Int32 robotUsrid;
        public Int32 uiRobotBkImgState;
        [MarshalAs(UnmanagedType.I1)]
        public bool uiTopbarState;
        public bool uiTriCricState;
        public bool uiBloodState;
        public bool uiBuffGridState;
        public bool uiSelfCheckLayerState;
        public Int32 uiExceptionBoxState;
        public float uiExceptionTime;
        public ServerLogicState m_logicState;
    }


    //此结构体同步客户端界面状态，（反作弊模块，反作弊小包）
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RobotSyncData
    {
        /// <summary>
        /// Every bool here is marked I1, so the packet marshals to 216 bytes. That is 71 bytes up
        /// to bigBulletsShootCnt, 28 bytes of module counts and flags, seven floats (28), mask, the
        /// 44-byte hp_change_detail_val, the 40-byte BuffSlot and the 4-byte revive float.
        /// </summary>
        public ushort userid; //Td
        public ushort curhp; //Td
        public float voltage; //V
        public float current; //A
        //质检功能使用
        public Byte rssi;

        public float curPower;
        //---------------------------远程控制增加字段-----------------------------
        public Byte warningCredit;
        public float cachePower;
        public float curSmallSpeed;
        public float curSmallFreq;
        public float curSmallHeatEnergy;
        public float curSmallHeatEnergyCoolRate;
        public float curBigSpeed;
        public float curBigFreq;
        public float curBigHeatEnergy;
        public float curBigHeatEnergyCoolRate;
  
        public float curExp;
        //---------------------------远程控制增加字段-----------------------------
        public Int32 byAttackTotal;
        //本机血量减少的主要原因标志，最高的原因
        public Byte murderId;
        //发弹数量（用官方伤害减血量计算偏差太大）
        public Int32 smallBulletsShootCnt;
        public Int32 bigBulletsShootCnt;//大枪弹量
        //---------------------------远程控制增加字段-----------------------------
        //电源模块
        [MarshalAs(UnmanagedType.I1)]
        public bool power;
        //RFID模块
        public Byte rfidNum;
        /// <summary>
        /// The layout has fixed slots: two RFID flags, three blood, three shooter-detect, one UWB
        /// and ten strike flags, each one byte. Each group is preceded by its own count byte, which
        /// is stored separately from the flags.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool rfid0;
        [MarshalAs(UnmanagedType.I1)]
        public bool rfid1;
        //血量模块
        public Byte bloodNum;
        [MarshalAs(UnmanagedType.I1)]
        public bool blood0;
        [MarshalAs(UnmanagedType.I1)]
        public bool blood1;
        [MarshalAs(UnmanagedType.I1)]
        public bool blood2;
        //发射机构检测模块
        public Byte shooterDetectNum;
        [MarshalAs(UnmanagedType.I1)]
        public bool shooterDetect0;
        [MarshalAs(UnmanagedType.I1)]
        public bool shooterDetect1;
        [MarshalAs(UnmanagedType.I1)]
        public bool shooterDetect2;
        //UWB模块
        public Byte uwbNum;
        [MarshalAs(UnmanagedType.I1)]
        public bool uwb;
        //打击模块
        public Byte strikeNum;
        [MarshalAs(UnmanagedType.I1)]
        public bool strike0;
        [MarshalAs(UnmanagedType.I1)]
        public bool strike1;
        [MarshalAs(UnmanagedType.I1)]
        public bool strike2;
        [MarshalAs(UnmanagedType.I1)]
        public bool strike3;
        [MarshalAs(UnmanagedType.I1)]
        public bool strike4;
        [MarshalAs(UnmanagedType.I1)]
        public bool strike5;
        [MarshalAs(UnmanagedType.I1)]
        public bool strike6;
        [MarshalAs(UnmanagedType.I1)]
        public bool strike7;
        [MarshalAs(UnmanagedType.I1)]
        public bool strike8;
        [MarshalAs(UnmanagedType.I1)]
        public bool strike9;
        //摄像头
        public Byte cameraNum;
        [MarshalAs(UnmanagedType.I1)]
        public bool camera;
        [MarshalAs(UnmanagedType.I1)]
        public bool RebornRFID;
         //---------------------------机器人的位置参数-----------------------------
        public float x;//InspectInfo.gps_data.x
        public float y;//InspectInfo.gps_data.y
        public float z;//InspectInfo.gps_data.z
        public float compass;
        public float coustomData1;
        public float coustomData2;
        public float coustomData3;
        //---------------------------战报数据回传-----------------------------
        public Byte mask;//0标志为antidata，1标志为hp_detail，2标志为buff
        /// <summary>
        /// Although it has no StructLayout attribute, hp_change_detail_val is a C# struct of eleven
        /// ints, so it is sequential and 44 bytes with no padding.
        /// </summary>
        public hp_change_detail_val rtsDmgData;
        /// <summary>
        /// Eight 5-byte BuffItem entries, 40 bytes; each item's cdTime starts one byte in and is
        /// unaligned.
        /// </summary>
        public BuffSlot buffSlot;
        //---------------------------复活CD-----------------------------
        public float remaindReviveTime;//复活进度

    };
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RobotFirstData
    {
        public UInt16 userid; //Td
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BattleFirstData
    {
        public Byte progress;
        [MarshalAs(UnmanagedType.I1)]
        public bool isPaused;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BuffItem
    {
        public Byte buffId;
        public float cdTime;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BuffSlot
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public BuffItem[] buffArray;
    }

    /// <summary>
    /// Ten float shares, 40 bytes, one per category, in the same order as the first ten fields of
    /// hp_change_detail_val.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct hp_change_detail_pct
    {
        public float byattack;
        public float byoverspeed;
        public float byoverfreq;
        public float byoverpower;
        public float byoverheat;
        public float bymoduleoffline;
        public float bypunish;
        public float bykill;
        public float bycrash;
        public float bywifioffline;
    }

    /// <summary>
    /// The same eleven names appear in the same order as Int32 fields of RobotRobotDeadInfo.
    /// </summary>
    public struct hp_change_detail_val
    {
        public int byattack;
        public int byoverspeed;
        public int byoverfreq;
        public int byoverpower;
        public int byoverheat;
        public int bymoduleoffline;
        public int bypunish;
        public int bykill;
        public int bycrash;
        public int bywifioffline;
        public int all;
    }

    /// <summary>
    /// ATTACK = 0 runs up to SERVERKILL = 13. The first four members line up by position with the
    /// first four hp_change_detail fields. MODULEOFFLINE = 4, however, while bymoduleoffline is at
    /// position 5, so positions cannot be shared beyond that point.
    /// </summary>
    public enum HPCHANGE_REASON
    {
        ATTACK = 0,
        OVERSPEED,
        OVERCLOCK,
        POWEROVERFLOW,
        MODULEOFFLINE,
        DEC_AREA,
        PUNISH,
        UVA_ILLEGAL,
        RFID_ADD_BLOOD,
        TEST,
        RUNE,
        RECOVER,
        SERVERRESET,
        SERVERKILL,
    }

    //校内赛的角色
    public enum GameStateInGameProcType
    {
        /// <summary>
        /// Values run from None = 0 to Validate = 6 in the order listed.
        /// </summary>
        None,
        Free,
        CountDown30Sec,
        SelfCheck,             //自检倒计时 判罚参考 检录过程 从阶段开始（15秒倒计时）。到比赛开始，双方裁判组长确认牌数量，外场，场控最终确认
        Freeze,
        Battle,
        Validate,
    }

    //为了区分导航赛和其他赛事
    public enum GameStyle
    {
        RealGame,       // 真实模式
        SimulatorGame,  // 模拟器模式，用于单兵验证（排除对抗环境的影响）
    }

    //客户端报上来的一些状态
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ClientStatusSync
    {
        public int clientID;       //报单个端，填端 ID  0-red1   1-red2   2-blue1   3-blue2
        public int status;         //0-基地未启动  1-已启动
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GroundLightStatusSyncData
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] groundLightStatus;
    }

    /// <summary>
    /// Eleven single-byte fields, 11 bytes; BaseRobotDevStatusSyncData holds two inline for 22
    /// bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BaseRobotDevStatus
    {
        public byte status; // 0: normal, 1: not found
        public byte online;
        public byte base_moto_one_status;
        public byte base_moto_one_block_status;
        public byte base_moto_one_online_status;
        public byte base_moto_two_status;
        public byte base_moto_two_block_status;
        public byte base_moto_two_online_status;
        public byte base_moto_three_status;
        public byte base_moto_three_block_status;
        public byte base_moto_three_online_status;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BaseRobotDevStatusSyncData
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public BaseRobotDevStatus[] baseRobotDevStatus;
    }

    /// <summary>
    /// Apart from MANAZINE_NOMAL = 0, each member is a single bit, so they can be ORed: for
    /// example, 0x01 | 0x02 = 0x03. The enum has no [Flags], so such a combination has no name and
    /// ToString prints 3.
    /// </summary>
    public enum MAGZINESTATUS
    {
        MANAZINE_NOMAL        = 0x00,
        MANAZINE_SPEED_BLOCK  = 0x01,
        MANAZINE_MOTOR_BLOCK  = 0x02,
        MANAZINE_EMP          = 0x04,
        MANAZINE_MOTOR_ERROR  = 0x08,
        MANAZINE_SPEED_ERROR  = 0x10
    }

    /// <summary>
    /// 10 bytes: status and online, then four UInt16 fields from offset 2. MagazineStatusSyncData
    /// holds two inline for 20 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MagazineStatus
    {
        public byte status;
        /* bit 0: speed motor block  bit 1: shoot motor block bit 2: speed motor emp bit 3: shoot motor emp*/
        public byte online;
        public UInt16 curBullet;
        public UInt16 TotalBullet;

        public UInt16 priErrorCode; //第一装甲板 电机 测速 报错码 0代表正常 目前有232和383
        public UInt16 subErrorCode; //第二装甲板 电机 测速 报错码  0代表正常 目前有232和383
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MagazineStatusSyncData
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public MagazineStatus[] magazineStatus;

    }

    /// <summary>
    /// The down-link and up-link records come first, so their sizes fix the offsets of the two
    /// bullet counters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct magazine_t
    {
        public tMagazineDownLinkData down_data;
        public tMagazineUpLinkData up_data;
        public UInt16 total_bullets;
        public UInt16 real_total_bullets;
    }

    /// <summary>
    /// 9 bytes: three bytes, then three ushorts at offsets 3, 5 and 7. The sync struct holds two
    /// for 18 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FirePointStatus
    {
        public byte status;
        public byte online;
        public byte curRobot;
        public ushort currentHp;
        public ushort totalHp;
        public ushort errorCode;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FirePointStatusSyncData
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public FirePointStatus[] firePointStatus;
    }

    //---------------------------------远程控制机器人-----------------------------
    public enum RobotCtrlCmdType
    {
        None,
        Find,
        ChassisPowerOff,
        GimbalPowerOff,
        ShootPowerOff,
        ReviveProgress
    };

    public enum TeamID
    {
        None = 0,
        Red,
        Blue,
        /// <summary>
        /// All = 255 keeps TeamID within one byte while staying far from Red = 1 and Blue = 2.
        /// </summary>
        All = 255
    }

    /// <summary>
    /// isConnected has no MarshalAs, so it takes 4 bytes and the struct marshals to 28 bytes: six
    /// Int32 fields plus the bool.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RobotDataInfo
    {
        public Int32 RobotID;
        public Int32 RobotType;
        public Int32 CurHP;
        public Int32 MaxHP;
        public bool isConnected;
        public Int32 deadReason;
        public Int32 behitedVal;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RobotConnectStatusSync
    {
        public int robotID;
        public int physicalStatus;
        public int logicStatus;

    }

    /// <summary>
    /// 16 bytes: two UInt32 totals, then four UInt16 counters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TeamInfo
    {
        public UInt32 TotalHP;
        public UInt32 CurrentHP;
        public UInt16 Warning1Count;
        public UInt16 Warning2Count;
        public UInt16 Warning3Count;
        public UInt16 TotalHurt;
    }

    /// <summary>
    /// The seven bools lack MarshalAs and take 4 bytes each, so with the two Int32 fields this is
    /// 36 bytes. FirstSync embeds sixteen of them, 576 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RobotStatusNotify
    {
        public Int32 robotUserId;
        public bool connState;
        public bool joinState;
        public bool survivalState;
        public Int32 deathSubState;
        public bool wifiWeak;
        public bool moduleOnline;
        public bool batteryLow;
        public bool idConflict;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RobotResurgenceNotify
    {
        public Byte robotId;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RobotUpgradeNotify
    {
        public Byte robotId;
        public Byte curLevel;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct WarningNotify
    {
        public Byte type;
        public Byte team;
        public Byte robotID;
    }

    /// <summary>
    /// 20 bytes: four floats, then four single bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct gps_data_t
    {
        public float x;
        public float y;
        public float z;
        public float compass;
        public byte anchor_mask;
        public byte wifi_en;
        public byte rsv0;
        public byte rsv1;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct module_propert_t
    {
        public byte type;
        public byte id;
    }

    /// <summary>
    /// Wraps a single robot_status_t, so its layout is exactly that struct's layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct pkg_robot_status_t
    {
        public robot_status_t status;
    }

    /// <summary>
    /// Each member is one bit, bits 0 to 9, so states combine by OR. For example, DEFENCE_BUFF |
    /// ROBOT_DEAD = 1 + 16 = 17, and all ten together make 0x3FF, which fits in 16 bits.
    /// </summary>
    public enum lightEffect_t
    {
        LIGHTEFFECT_DEFENCE_BUFF = 1 << 0,
        LIGHTEFFECT_ATTACK_BUFF1 = 1 << 1,
        LIGHTEFFECT_ATTACK_BUFF2 = 1 << 2,
        LIGHTEFFECT_BEGAIN_BUFF = 1 << 3,
        LIGHTEFFECT_ROBOT_DEAD = 1 << 4,
        LIGHTEFFECT_ROBOT_PUNISH_DEAD = 1 << 5,
        LIGHTEFFECT_ROBOT_REGAINNING = 1 << 6,
        LIGHTEFFECT_GOD_MODE = 1 << 7,
        LIGHTEFFECT_ROBOT_WARNING = 1 << 8,
        LIGHTEFFECT_FIRST_BLOOD = 1 << 9,
    }

    /// <summary>
    /// These are plain indices 0 to 10, not bit values: Warning is 9 here, while
    /// LIGHTEFFECT_ROBOT_WARNING is 1 &lt;&lt; 8. So 1 &lt;&lt; index does not give the matching
    /// lightEffect_t bit.
    /// </summary>
    public enum LightEffetEnum
    {
        Defendence,
        Cooling,
        AttackLv1,
        AttackLv2,
        Restore,
        DeathAlready,
        DeathByServer,
        RtReliving,
        ResurgeInVincible,
        Warning,
        FirstBlood,
    }

    /// <summary>
    /// None, Red and Blue are 0, 1 and 2, the same numbers as the matching TeamID members.
    /// </summary>
    public enum LocEffectEnum
    {
        None,
        Red,
        Blue,
    }

    /// <summary>
    /// V3_Decoder = 0, so a zero-filled value selects it.
    /// </summary>
    public enum DecoderSelecType
    {
        V3_Decoder,
        V1_Decoder,
        OtherVersion,
        Warning_LenShort,
        Error_FirstTagWrong,
    }

    /// <summary>
    /// UPLOAD_FAILED = 0, so an unset result reads as failure.
    /// </summary>
    public enum GSUPLOADRESULT
    {
        UPLOAD_FAILED,
        UPLOAD_SUCCESS,
    }

    public enum StuEnvEventType
    {
        airport,
        supply1,
        supply2,
        supply3,
        runehitpoint,
        runeactivation,
        runeinactivation,
        guankou,
        pillbox,
        resourcePosision,
        base_defence100,
        base_defence_with_guard,
        base_defence_without_guard,
    }

    public enum SupplyEventId
    {
        idle,
        reload,
        clear,
        freed,
        export,
    }

    /// <summary>
    /// Byte-backed, with six values from 0 to 5. SupplyEventId has five members and no CloseExport,
    /// so the two enums agree only position by position for their first five members.
    /// </summary>
    public enum SupplyStatus : byte
    {
        Idle,
        Reloading,
        Clear,
        Freed,
        OpenExport,
        CloseExport,
    }

    /// <summary>
    /// Exposes a settable integer index through InnerIndex; the interface places no limit on its
    /// range.
    /// </summary>
    public interface IIndexData
    {
        int InnerIndex { get; set; }
    }

    /// <summary>
    /// Accept takes a robot id and returns a bool, and the meaning of true is left to each
    /// implementer.
    /// </summary>
    public interface IRfidFilter
    {
        bool Accept(int robotid);
    }
}
