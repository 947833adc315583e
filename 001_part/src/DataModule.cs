/*
 * Holds the shared numeric codes, label tables and colors that other code compares against and
 * indexes with; none of it runs logic. Event and hit codes 1 to 16 repeat across BattleTypeID,
 * HpChangeType, HitType, PunishType and DeathType with the same values, so a code taken from one
 * class matches the constant of the same name in another. The description arrays are indexed
 * directly by code, which ties their entry order to the constant values. Device and robot codes
 * are bytes while most other codes are ints, and ColorDef supplies fixed interface colors built
 * from hex channel values.
 */
using UnityEngine;


/// <summary>
/// Full set of battle event codes 1 to 16; the hit, punish and death classes below reuse subsets of
/// these same numbers, so a value changed here and not there makes the classes disagree.
/// </summary>
public class BattleTypeID
{
	public const int HIT_BULLET = 1;
    public const int HIT_GOLF = 2;
    public const int HIT_CRASH = 3;
    public const int HIT_GUN = 4;
    public const int WARNING = 5;
    public const int OVER_POWER = 6;
    public const int OVER_FREQ = 7;
    public const int OVER_SPEED = 8;
    public const int OVER_HEAT = 9;
    public const int MODULE_OFFLINE = 10;
    public const int WIFI_OFFLINE = 11;
    public const int SERVER_KILL = 12;
    public const int RECOVER_SAPPER = 13;  //工程车恢复
    public const int RECOVER_RFID = 14;    //rfid恢复
    public const int RECOVER_AIRPORT = 15;//停机坪恢复
    public const int SERVER_RESET = 16;//服务器重置
}

/// <summary>
/// Record categories are numbered on their own, so a 1 here is HP_CHANGE and has no tie to
/// HIT_BULLET, which is also 1.
/// </summary>
public class RecordType
{
    public const int HP_CHANGE = 1;
    public const int TRIGGER_EVENT = 2;
    public const int ROBOT_DEATH = 3;
}

/// <summary>
/// Same codes 1 to 16 as BattleTypeID, declared in a different order; only the values matter, not
/// the order they are listed in.
/// </summary>
public class HpChangeType
{
    public const int HIT_GOLF = 2;
    public const int HIT_GUN = 4;
    public const int HIT_BULLET = 1;
    public const int HIT_CRASH = 3;
    public const int WARNING = 5;
    public const int OVER_POWER = 6;
    public const int OVER_FREQ = 7;
    public const int OVER_SPEED = 8;
    public const int OVER_HEAT = 9;
    public const int MODULE_OFFLINE = 10;
    public const int WIFI_OFFLINE = 11;
    public const int SERVER_KILL = 12;
    public const int RECOVER_SAPPER = 13;  //工程车恢复
    public const int RECOVER_RFID = 14;    //rfid恢复
    public const int RECOVER_AIRPORT = 15;//停机坪恢复
    public const int SERVER_RESET = 16;//服务器重置


    /// <summary>
    /// Indexed by change code: index 0 is a placeholder and index n holds the label for code n,
    /// e.g. HIT_GUN = 4 reads 哨兵子弹 and SERVER_RESET = 16 reads the last entry, so the 17 entries
    /// must stay in code order and a new code needs its label at the matching index.
    /// </summary>
    public static string[] HpChangeDescription = new string[]
    {
            "none","小子弹", "高尔夫", "撞击", "哨兵子弹", "警告", "超功率", "超频率", "超速度", "超热量", "模块离线",
            "Wifi离线", "服务器杀死","工程车恢复", "RFID恢复", "停机坪恢复", "服务器重置"
    };
}

/// <summary>
/// Only the four hit codes 1 to 4, with the same values as in BattleTypeID.
/// </summary>
public class HitType
{
    public const int HIT_GOLF = 2;
    public const int HIT_GUN = 4;
    public const int HIT_BULLET = 1;
    public const int HIT_CRASH = 3;
}

/// <summary>
/// Punishment subset holding 5 to 8 and 10 to 12; OVER_HEAT (9) is not among them.
/// </summary>
public class PunishType
{
    public const int WARNING = 5;
    public const int OVER_POWER = 6;
    public const int OVER_FREQ = 7;
    public const int OVER_SPEED = 8;
    public const int MODULE_OFFLINE = 10;
    public const int WIFI_OFFLINE = 11;
    public const int SERVER_KILL = 12;
}

/// <summary>
/// Codes 1 to 12, equal to the first twelve BattleTypeID entries; the recovery and reset codes 13
/// to 16 are not listed.
/// </summary>
public class DeathType
{
    public const int HIT_GOLF = 2;
    public const int HIT_GUN = 4;
    public const int HIT_BULLET = 1;
    public const int HIT_CRASH = 3;
    public const int WARNING = 5;
    public const int OVER_POWER = 6;
    public const int OVER_FREQ = 7;
    public const int OVER_SPEED = 8;
    public const int OVER_HEAT = 9;
    public const int MODULE_OFFLINE = 10;
    public const int WIFI_OFFLINE = 11;
    public const int SERVER_KILL = 12;
}


//警告等级（一级警告or二级警告）
public class WarningLevel
{
    /// <summary>
    /// WarningWidget compares its own level with the literals 2 and 3 rather than with these
    /// constants, so the two scales are separate.
    /// </summary>
    public const int LEVEL_ONE = 1;//一级警告
    public const int LEVEL_TWO = 2;//二级警告
}


//比赛进程
public class GameProgressType
{
    /// <summary>
    /// Phases are numbered 1 to 8 in match order, with PAUSE last; WarningWidget accepts a warning
    /// only while progress equals BATTLE (5).
    /// </summary>
    public const int FREE = 1;//自由调试
    public const int PREPARE = 2;//准备阶段
    public const int SELFCHECK = 3;//检录阶段
    public const int FREEZE = 4;//冻结阶段
    public const int BATTLE = 5;//比赛阶段
    public const int BATTLE_VALIDATE = 6;//检验阶段
    public const int BATTLE_CONFIRM = 7;//结果判定阶段
    public const int PAUSE = 8;//暂停阶段
}   
 
    //机器人类型
    public class RobotType
    {
        /// <summary>
        /// Byte codes are grouped by range: 0x01 to 0x05 are robots and 0x30 to 0x35 field
        /// structures, followed by single codes for the server program, PC client and base station.
        /// RobotTypeDesciption below is indexed by these codes and has six entries, covering only
        /// INVALID through AIRPLANE, so indexing it with ISLAND (0x30 = 48) is past its end and
        /// throws IndexOutOfRangeException.
        /// </summary>
        public const byte INVALID = 0x00;//无效的机器人类型
        public const byte INFANTRY = 0x01; //步兵
        public const byte HERO = 0x02; //英雄
        public const byte SAPPER = 0x03; //工程车
        public const byte GUARD = 0x04;//哨兵
        public const byte AIRPLANE = 0x05;//无人机

        public const byte ISLAND = 0x30; //岛上建筑
        public const byte MAIN_BUFF = 0x31; //中心增幅装置
        public const byte AIRPORT = 0x32; //停机坪
        public const byte MAGAZINE = 0x33; //弹药仓库
        public const byte FIREPOINT = 0x34; //火力支援点
        public const byte TIMNECOUNT = 0x35; //对射检测装置

        public const byte SERVERUI = 0x40; //機器人服务程序

        public const byte PCCLIENT = 0X50; //PC客户端

        public const byte BASESTATION = 0x80;//路由器

        /// <summary>
        /// 0xFE and 0xFF sit at the top of the byte range, above every concrete type code.
        /// </summary>
        public const byte ROBOT_BUT_BASE = 0xFE; //机器人,但不包括岛上建筑

        public const byte ROBOT_TYPE_ALL = 0xFF; //什么类型都算

        //机器人类型描述
        public static string[] RobotTypeDesciption = new string[]{
                                                     "-",
                                                     "Infantary",
                                                     "Hero",
                                                     "Sapper",
                                                     "Guard",
                                                     "Airplane"
        };
    }

    //设备类型
    public class DeviceType
    {
        /// <summary>
        /// Module codes 0x01 to 0x0E are contiguous; PC (0x80) and ALL (0xFF) stand apart from
        /// them.
        /// </summary>
        public const byte MAIN_CONTROLLER = 0x01; //主控模块
        public const byte STRIKE_SENSOR = 0x02; //打击检测
        public const byte SPEED_CHECKER = 0x03; //速度检测
        public const byte RFID = 0x04; //RFID模块
        public const byte BLOOD_BAR = 0x05; //血条模块
        public const byte CAMERA = 0x06; //机器人外置相机
        public const byte VIDEO_TRANSFER = 0x07; //图传模块
        public const byte WIRELESS_LINK = 0x08; //无线通信模块
        public const byte MOTOR_DRIVER = 0x09; //电机驱动模块
        public const byte ROBOT_CONTROL = 0x0A; //机器人外置控键
        public const byte BLOOD_POOL = 0x0B; //中心血池
        public const byte TRAP = 0x0C; //头顶弹仓
        public const byte AIRCRAFT_TRIGGER = 0x0D; //飞机触发
        public const byte UWB = 0x0E; //UWB


        public const byte PC = 0x80; //PC端
        public const byte ALL = 0xFF; //全部模块
    }

public class GameWinType
{
    //胜利
    public const int WINNER_RED = 1;
    public const int WINNER_BLUE = 2;
    public const int Tie = 3;   
}

/// <summary>
/// wm_unknow is 0, the value an int field holds before any mode is assigned to it.
/// </summary>
public class WinMode
{
    //胜利模式
    public const int wm_unknow = 0;
    public const int BASEBLOOD = 1;             //全局血条
    public const int ALLROBOTBLOOD = 2;         //全体机器人血条超时胜利
    public const int ROBOTALIVENUMBER = 3;      //存活机器人个数超时胜利
}

/******************************************Logs*************************************/
public class LogsType
{
    public const int GAME = 1;
    public const int ROBOT = 2;
}

public class GameModeType
{
    /// <summary>
    /// Modes are numbered 1 to 7 with no zero value, so 0 matches no mode.
    /// </summary>
    public const int STANDARD_MODE = 1;//标准模式
    public const int ICRA_MODE = 2;//ICRA模式
    public const int TECH_CHANLLENGE_MODE = 3;//技术挑战赛
    public const int STUDENT_MODE = 4;//学生赛模式
    public const int USER_A_MODE = 5;//A规则赛模式
    public const int USER_B_MODE = 6;//B规则赛模式

    public const int Individual_MODE = 7;//个人赛模式
}

/**********************************机器人状态***************************************/
public class RobotStatusType
{
    /// <summary>
    /// NOT_JOIN_BATTLE is -1 so that 0 and 1 keep their own meanings; a status field left at the
    /// int default of 0 reads as DEATH, not as absent.
    /// </summary>
    public const int NOT_JOIN_BATTLE = -1;//没有参加比赛
    public const int DEATH = 0;//死亡
    public const int ALIVE = 1;//真正存活
}

public class ClientStatus
{
    public const int ONLINE = 1;
    public const int OFFLINE = 2;
}

/********************************BUFF模型********************************************/
public class BuffID
{
    /// <summary>
    /// IDs run contiguously from 1 to 24, and the levels of one effect take consecutive numbers,
    /// e.g. the four damage-reduction levels are 10 to 13.
    /// </summary>
    public const int BuffID_AddHPStatVal_LV1 = 1;       //基于基础血量的固定血量值增益_LV1
    public const int BuffID_AddHPStatVal_LV2 = 2;       //基于基础血量的固定血量值增益_LV2
    public const int BuffID_AddHPStatPCT_LV1 = 3;       //基于基础血量的固定血量百分比增益_LV1
    public const int BuffID_AddHPStatPCT_LV2 = 4;       //基于基础血量的固定血量百分比增益_LV2
    public const int BuffID_AddHPStatPCT_LV3 = 5;       //基于基础血量的固定血量百分比增益_LV3

    public const int BuffID_AddHPContVal_LV1 = 6;       //基于基础血量的持续血量值补充_LV1
    public const int BuffID_AddHPContVal_LV2 = 7;       //基于基础血量的持续血量值补充_LV2
    public const int BuffID_AddHPContPCT_LV1 = 8;       //基于基础血量的持续血量百分比补充_LV1
    public const int BuffID_AddHPContPCT_LV2 = 9;       //基于基础血量的持续血量百分比补充_LV2


    public const int BuffID_SubADPCT_LV1 = 10;          //基于百分比的减伤效果_LV1
    public const int BuffID_SubADPCT_LV2 = 11;          //基于百分比的减伤效果_LV2
    public const int BuffID_SubADPCT_LV3 = 12;          //基于百分比的减伤效果_LV3
    public const int BuffID_SubADPCT_LV4 = 13;          //基于百分比的减伤效果_LV4

    public const int BuffID_InCincibilityForever = 14;  //永久无敌

    public const int BuffID_SubDefendence_LV1 = 15;          //减小防御 _LV1
    public const int BuffID_SubDefendence_LV2 = 16;          //减小防御 _LV2

    public const int BuffID_AccCoolRatePCT = 17;    //冷却速率增加（%）
    public const int BuffID_Giddy = 18;         //眩晕

    public const int BuffID_DeathDuration = 19;         //死亡判定间隔

    public const int BuffID_InCincibilityInTime = 20;  //阶段无敌

    public const int BuffID_RestorePCT = 21;        //复活按百分比回血

    public const int BuffID_SubADPCT_BaseNoGuard = 22;        //基地无哨兵伤害按百分比计算
    public const int BuffID_SubADPCT_BaseWithGuard = 23;        //基地有哨兵伤害按百分比计算

    public const int BuffID_BigRune = 24;               //大符积累完成减少警告惩罚2次
}

public class BuffExcuteType
{
    public const int ADD_BUFF = 1;   //加Buff
    public const int REMOVE_BUFF = 2;  //删除Buff
    public const int CLR_BUFF = 3;   //清除所有Buff
}

public class RobotDeathType
{
    /// <summary>
    /// Values 5 to 8 equal uiReliving, uiCanRelive, uiDeathResult and uiDeathByServerKill in
    /// UIExceptionType, and Normal (0) equals uiNormal, so a death state can be compared directly
    /// with the matching UI code.
    /// </summary>
    public const int Normal = 0;
    public const int Reliving = 5;
    public const int CanRelive = 6;
    public const int DeathInterval = 7;
    public const int DeathByServerKill = 8;
}

//UI下机器人异常提示
public class UIExceptionType
{
    public const int uiNormal = 0;
    public const int uiBatteryWeak = 1;
    public const int uiWifiWeak = 2;
    public const int uiModuleOffline = 3;
    public const int uiWifiOffline = 4;
    public const int uiReliving = 5;
    public const int uiCanRelive = 6;
    public const int uiDeathResult = 7;
    public const int uiDeathByServerKill = 8;

    /// <summary>
    /// Indexed by code: the eight entries line up with uiNormal (0) through uiDeathResult (7).
    /// </summary>
    public static string[] UIExceptionTypeDescription = new string[]
    {
            "正常", "电量低", "wifi弱", "模块离线", "连接异常", "死亡正在复活","死亡可复活","死亡结算"
    };
}

public class UIRobotBkImgType
{
    /// <summary>
    /// Numbering starts at 1, so 0 is not a background type.
    /// </summary>
    public const int uiRbNoJoin = 1;
    public const int uiRbSurvivalJoin = 2;
    public const int uiRbDeadJoin = 3;
}

public class SupplyActions
{
    /// <summary>
    /// The pairs below reuse 0x00 and 0x01 for different yes/no fields, so a byte's meaning depends
    /// on which field it was read from.
    /// </summary>
    public const byte Offline = 0x00;
    public const byte Online = 0x01;

    public const byte Unaccepted = 0x00;
    public const byte Accepted = 0x01;

    public const byte ReloadTurnOff = 0x00;
    public const byte ReloadTurnOn = 0x01;

    public const byte No = 0x00;
    public const byte Yes = 0x01;

    /// <summary>
    /// Idle, Reload, Clear and Freed are 0x00 to 0x03, and ExportOpen and ExportClose continue at
    /// 0x04 and 0x05, so none of these six values collide.
    /// </summary>
    public const byte Idle = 0x00;
    public const byte Reload = 0x01;
    public const byte Clear = 0x02;
    public const byte Freed = 0x03;

    public const byte ExportOpen = 0x04;
    public const byte ExportClose = 0x05;
}
public class SupplyErrorCodeType
{
    //低4位为发生的错误，高4位为子工程的错误
    public const byte None = 0x00;

    /// <summary>
    /// Every value here fits in four bits (the largest is Scales, 0x0C), so any code fits in either
    /// half of the error byte. Values repeat across groups, e.g. 0x01 is both Error and
    /// WithoutInit, so a nibble is read by which half it came from, not by value alone; a byte such
    /// as 0x51 splits into (b &gt;&gt; 4) &amp; 0x0F = 0x5 and b &amp; 0x0F = 0x1.
    /// </summary>
    public const byte Error = 0x01;
    public const byte Faild = 0x02;

    public const byte WithoutInit = 0x01;
    public const byte Reloading = 0x02;
    public const byte Shutdown = 0x03;
    public const byte FailState = 0x04;

    public const byte BulletGear0 = 0x05;
    public const byte BulletGear1 = 0x06;

    public const byte Loadselector0 = 0x07;

    public const byte Box0 = 0x08;
    public const byte Box1 = 0x09;
    public const byte Box2 = 0x0A;

    public const byte Relase = 0x0B;
    public const byte Scales = 0x0C;
}

/// <summary>
/// Each channel is a hex byte divided by 255f, which maps 0 to 255 onto Unity's 0 to 1 float range,
/// e.g. Red's green channel 0x49 is 73 / 255 ≈ 0.286; the three-argument Color constructor leaves
/// alpha at 1. These are writable static fields, so assigning one changes the color for every later
/// reader.
/// </summary>
public class ColorDef
{
    //英文界面用色
    public static Color Blue = new Color(0xae / 255f, 0xe9 / 255f, 0xff / 255f);
    public static Color Yellow = new Color(0xff / 255f, 0xd3 / 255f, 0x00 / 255f);
    public static Color Green = new Color(0x55 / 255f, 0xb4 / 255f, 0x9b / 255f);
    /// <summary>
    /// Pure green: 0x00, 0xFF, 0x00 give (0, 1, 0).
    /// </summary>
    public static Color LightGreen = new Color(0x00 / 255f, 0xff / 255f, 0x00 / 255f);
    public static Color Red = new Color(0xff / 255f, 0x49 / 255f, 0x49 / 255f);
    public static Color LightRed = new Color(0xc5 / 255f, 0x02 / 255f, 0x1a / 255f);
    public static Color Pink = new Color(0xff / 255f, 0xc3 / 255f, 0xb9 / 255f);
    public static Color White = new Color(0xff / 255f, 0xff / 255f, 0xff / 255f);
    public static Color Gray = new Color(0x6d / 255f, 0x6e / 255f, 0x6f / 255f);
    public static Color Black = new Color(0x2c / 255f, 0x2d / 255f, 0x31 / 255f);
}
