/*
 * Defines the integer and byte codes that the battle server, robot logic and sync messages share,
 * along with the buff classes that change a robot's data while they are attached. Damage and
 * HP-change codes 1 to 17 are repeated across several classes with identical values, so any of
 * them can be compared with any other. BaseBuff holds the timing fields, and BattleRobotBuff binds
 * a buff to one Robot and its RobotData. Each concrete buff calls base.Start and base.OnDestroy so
 * that the robot's buff mask gains and loses the buff's key. Some buffs heal once in Start and
 * then remove themselves through RobotManager.RemoveBuffInTop, while others heal or count down in
 * Update.
 */
using System;

/// <summary>
/// 造成伤害的类型
/// </summary>
public class BattleTypeID
{
    /// <summary>
    /// Codes 1 to 4 are hits, 5 to 12 are penalties and disconnections, and 13 to 17 are recoveries
    /// and resets. HpChangeType, HitType, PunishType and DeathType reuse these same numbers.
    /// </summary>
    public const int HIT_BULLET    = 1;
    public const int HIT_GOLF      = 2;
    public const int HIT_CRASH     = 3;
    public const int HIT_GUN       = 4; //哨兵子弹
    public const int WARNING       = 5;
    public const int OVER_POWER    = 6;
    public const int OVER_FREQ     = 7;
    public const int OVER_SPEED    = 8;
    public const int OVER_HEAT     = 9;
    public const int MODULE_OFFLINE = 10;
    public const int WIFI_OFFLINE  = 11;
    public const int SERVER_KILL   = 12;
    public const int RECOVER_SAPPER = 13;
    public const int RECOVER_RFID   = 14;
    public const int RECOVER_AIRPORT = 15;
    public const int SERVER_RESET = 16;
    public const int RECOVER_GUARD_KILL = 17;
}

/// <summary>
/// This numbering is independent of the HP change codes, so RecordType 1 is not related to
/// HIT_BULLET.
/// </summary>
public class RecordType
{
    public const int HP_CHANGE = 1;
    public const int TRIGGER_EVENT = 2;
    public const int ROBOT_DEATH = 3;
}


/// <summary>
/// The values match BattleTypeID one for one, even though they are declared in a different order.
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
    public const int RECOVER_SAPPER = 13;
    public const int RECOVER_RFID = 14;
    public const int RECOVER_AIRPORT = 15;
    public const int SERVER_RESET = 16;
    public const int RECOVER_GUARD_KILL = 17;

    // The same codes by the names Robot uses.
    public const int HpChangeType_Bullet = HIT_BULLET;
    public const int HpChangeType_Golfhit = HIT_GOLF;
    public const int HpChangeType_Crash = HIT_CRASH;
    public const int HpChangeType_Gun = HIT_GUN;
    public const int HpChangeType_Warning = WARNING;
    public const int HpChangeType_Overpower = OVER_POWER;
    public const int HpChangeType_Overfreq = OVER_FREQ;
    public const int HpChangeType_Overspeed = OVER_SPEED;
    public const int HpChangeType_Overheat = OVER_HEAT;
    public const int HpChangeType_RobotOffline = MODULE_OFFLINE;
    public const int HpChangeType_WIFIOffline = WIFI_OFFLINE;
    public const int HpChangeType_Server = SERVER_KILL;
    public const int HpChangeType_SapperSelfAdd = RECOVER_SAPPER;
    public const int HpChangeType_RfidHeal = RECOVER_RFID;
    public const int HpChangeType_GuardKill = RECOVER_GUARD_KILL;

    /// <summary>
    /// Indexed directly by HP change code, with element 0 as a placeholder. For example,
    /// HpChangeDescription[HIT_GUN] is element 4, "哨兵子弹". With 18 entries, valid indexes are 0 to
    /// 17, and a larger code throws IndexOutOfRangeException.
    /// </summary>
    public static string[] HpChangeDescription = { "none","小子弹",
        "高尔夫" ,"撞击","哨兵子弹" ,"警告" ,"超功率" ,"超频率" ,"超速度" ,"超热量" ,"模块离线" ,"Wifi离线" ,"服务器杀死","工程车恢复","RFID恢复","停机坪恢复","服务器重置","哨兵击杀回血"};
}


/// <summary>
/// 打击类型
/// </summary>
public class HitType
{
    /// <summary>
    /// This is the hit subset, codes 1 to 4, with the same values as BattleTypeID.
    /// </summary>
    public const int HIT_GOLF = 2;
    public const int HIT_GUN = 4;
    public const int HIT_BULLET = 1;
    public const int HIT_CRASH = 3;
}
/// <summary>
/// 惩罚类型
/// </summary>
public class PunishType
{
    /// <summary>
    /// This is a penalty subset with the same values as BattleTypeID; code 9 (OVER_HEAT) is not
    /// listed here.
    /// </summary>
    public const int WARNING = 5;
    public const int OVER_POWER = 6;
    public const int OVER_FREQ = 7;
    public const int OVER_SPEED = 8;
    public const int MODULE_OFFLINE = 10;
    public const int WIFI_OFFLINE = 11;
    public const int SERVER_KILL = 12;
}
/// <summary>
/// 死亡类型
/// </summary>
public class DeathType
{
    /// <summary>
    /// Death causes reuse BattleTypeID codes 1 to 8 and 10 to 12, so an HP change code can be
    /// stored as the death type unchanged.
    /// </summary>
    public const int HIT_GOLF = 2;
    public const int HIT_GUN = 4;
    public const int HIT_BULLET = 1;
    public const int HIT_CRASH = 3;
    public const int WARNING = 5;
    public const int OVER_POWER = 6;
    public const int OVER_FREQ = 7;
    public const int OVER_SPEED = 8;
    public const int MODULE_OFFLINE = 10;
    public const int WIFI_OFFLINE = 11;
    public const int SERVER_KILL = 12;
}
/// <summary>
/// 警告等级
/// </summary>
public class WarningLevel
{
    public const int LEVEL_ONE = 1;
    public const int LEVEL_TWO = 2;
}

/// <summary>
/// 比赛进程
/// </summary>
public class GameProgressType
{
    /// <summary>
    /// Phases are numbered from 1, so 0 matches no phase.
    /// </summary>
    public const int FREE = 1;
    public const int PREPARE = 2;
    public const int SELFCHECK = 3;
    public const int FREEZE = 4;
    public const int BATTLE = 5;
    public const int BATTLE_VALIDATE = 6;
    public const int BATTLE_CONFIRM = 7;
    public const int PAUSE = 8;
}
/// <summary>
/// 机器人类型
/// </summary>
public class RobotType
{
    /// <summary>
    /// Values 1 to 5 are robots, 35 and up are field elements, parts and clients, and 254 and 255
    /// are group selectors rather than a single type.
    /// </summary>
    public const byte INVALID = 0;  //无类型
    public const byte INFANTRY = 1; //步兵
    public const byte HERO = 2; //英雄
    public const byte SAPPER = 3; //工程车
    public const byte GUARD = 4; //哨兵
    public const byte AIRPLANE = 5; //无人机
    public const byte SUPPLY = 35; //补给站
    public const byte ISLAND = 36; //能量盾
    public const byte MAIN_BUFF = 37; //中央增益区
    public const byte AIRPORT = 38;     //停机坪
    public const byte LIFT = 39;        //单向电梯
    public const byte FLYCAT = 40;      //飞行棋子 
    public const byte FIREPOINT = 52;      //火力点部件
    public const byte TIMNECOUNT = 53; //时间结算卡片部件
    public const byte GROUNDLIGHTEFFECT = 54; //地面光效部件
    public const byte SERVERUI = 64;    //小程序UI
    public const byte PCCLIENT = 80;    //PC调试助手
    public const byte BASESTATION = 128;    //基地机器人
    public const byte ROBOT_BUT_BASE = 254; //除基地机器人之外的所有机器人
    public const byte ROBOT_TYPE_ALL = 255; //全部类型

    // The same types by the names RobotManager and the base station use.
    public const byte Infantry = INFANTRY;
    public const byte Hero = HERO;
    public const byte Engineer = SAPPER;
    public const byte Guard = GUARD;
    public const byte Drone = AIRPLANE;
    /// <summary>
    /// GuardBase and baseDev both equal BASESTATION (128), so either name matches the base robot.
    /// </summary>
    public const byte GuardBase = BASESTATION;
    public const byte baseDev = BASESTATION;
}
/// <summary>
/// 设备类型
/// </summary>
public class DeviceType
{
    /// <summary>
    /// The values are not contiguous: PC is 128, BASEROBOT_MODULE is 147, and ALL (255) selects
    /// every device type.
    /// </summary>
    public const byte MAIN_CONTROLLER = 1;    //主控
    public const byte STRIKE_SENSOR = 2;      //打击装置传感器
    public const byte SPEED_CHECKER = 3;      //测速装置
    public const byte RFID = 4;               //RFID
    public const byte BLOOD_BAR = 5;          //血条
    public const byte CAMERA = 6;             //相机
    public const byte VIDEO_TRANSFER =7;      //视频转传模块
    public const byte WIRELESS_LINK = 8;      //无线连接模块
    public const byte MOTOR_DRIVER = 9;       //驱动电机
    public const byte ROBOT_CONTROL = 10;     //裁判控制模块
    public const byte BLOOD_POOL = 11;        //补血池
    public const byte TRAP = 12;              //地雷
    public const byte AIRCRAFT_TRIGGER = 13;  //飞行器触发装置
    public const byte UWB = 14;               //UWB定位装置
    public const byte BASEROBOT_MODULE = 147; //基地机器人模块
    public const byte PC = 128;              //pc端的模块
    public const byte ALL = 255;              //所有设备类型

}
public class GameWinType
{
    public const int WINNER_RED = 1;
    public const int WINNER_BLUE = 2;
    public const int Tie = 3; //平局
}
/// <summary>
/// 获胜方式(解决超时后的获胜)
/// </summary>
public class WinMode
{
    /// <summary>
    /// This chooses which measure decides the winner when time runs out.
    /// </summary>
    public const int BASEBLOOD = 1; //基地血量
    public const int ALLROBOTBLOOD = 2; //全部机器人血量
    public const int ROBOTALIVENUMBER = 3; //机器人存活数量
}

/// <summary>
/// 赛制
/// </summary>
public class GameModeType
{
    /// <summary>
    /// DataSyncManager.Update sends student programming data only while the mode equals
    /// TECH_CHANLLENGE_MODE.
    /// </summary>
    public const int STANDARD_MODE = 1;    //标准12V赛制
    public const int ICRA_MODE = 2;    //ICRA赛制
    public const int TECH_CHANLLENGE_MODE = 3;    //技术挑战赛赛制
    public const int STUDENT_MODE = 4;    //教学赛赛制
    public const int USER_A_MODE = 5;    //USERA赛制
    public const int USER_B_MODE = 6;    //USERB赛制
    public const int Individual_MODE = 7;    //个人赛赛制

}

public class RobotStatusType
{
    /// <summary>
    /// Unlike most sets here, 0 is a real state (DEATH), and -1 marks a robot that is not in the
    /// battle.
    /// </summary>
    public const int NOT_JOIN_BATTLE = -1;
    public const int DEATH = 0;
    public const int ALIVE = 1;
}

/// <summary>
/// 客户端连接状态
/// </summary>
public class ClientStatus
{
    public const int ONLINE = 1;
    public const int OFFLINE = 2;
    /// <summary>
    /// Online is an alias with the same value as ONLINE.
    /// </summary>
    public const int Online = ONLINE;
}
public class BuffID
{
    /// <summary>
    /// These ids are stored in BaseBuff.buffid and sent as a byte in the buff slots of
    /// RobotSyncData, so every id here fits in one byte.
    /// </summary>
    public const int BuffID_AddHPStatVal_LV1 = 1;
    public const int BuffID_AddHPStatVal_LV2 = 2;
    public const int BuffID_AddHPStatPCT_LV1 = 3;
    public const int BuffID_AddHPStatPCT_LV2 = 4;
    public const int BuffID_AddHPStatPCT_LV3 = 5;
    public const int BuffID_AddHPContVal_LV1 = 6;
    public const int BuffID_AddHPContVal_LV2 = 7;
    public const int BuffID_AddHPContPCT_LV1 = 8;
    public const int BuffID_AddHPContPCT_LV2 = 9;
    public const int BuffID_SubADPCT_LV1 = 10;
    public const int BuffID_SubADPCT_LV2 = 11;
    public const int BuffID_SubADPCT_LV3 = 12;
    public const int BuffID_SubADPCT_LV4 = 13;
    public const int BuffID_InCincibilityForever = 14;
    public const int BuffID_SubDefendence_LV1 = 15;
    public const int BuffID_SubDefendence_LV2 = 16;
    public const int BuffID_AccCoolRatePCT = 17;
    public const int BuffID_Giddy = 18;
    public const int BuffID_DeathDuration = 19;
    public const int BuffID_InCincibilityInTime = 20;
    public const int BuffID_RestorePCT = 21;

    public const int BuffID_SubADPCT_BaseNoGuard = 22;
    public const int BuffID_SubADPCT_BaseWithGuard = 23;
    public const int BuffID_SmallRune = 24;      //小能量正负符
    public const int BuffID_BigRune = 25;      //大能量正负符
}

public class BuffExcuteType
{
    public const int ADD_BUFF = 1;
    public const int REMOVE_BUFF = 2;
    public const int CLR_BUFF = 3;
}


public class EnergyRune_State
{
    /// <summary>
    /// The small rune states in ATTACKRUNE_LOGIC_STATE use the same values, 0 to 3.
    /// </summary>
    public const byte Energy_Disable = 0;   //禁用
    public const byte Energy_Available = 1; //可用
    public const byte Energy_Activating = 2;    //激活
    public const byte Energy_Achieved = 3;  //达成
}

public class EnergyRune_LightColor
{
    /// <summary>
    /// Colours are packed as 0x00RRGGBB with one byte per channel, and the Half variants set the
    /// channel to 0x7F. Blue and HalfBlue are written without leading zeros, so they occupy only
    /// the lowest byte.
    /// </summary>
    public const UInt32 Black = 0x00000000; //黑色
    public const UInt32 White = 0x00FFFFFF; //白色
    public const UInt32 HalfWhite = 0x007F7F7F;   //半量白色
    public const UInt32 Red = 0x00FF0000;   //红色
    public const UInt32 HalfRed = 0x007F0000;  //半量红色
    public const UInt32 Blue = 0xFF;    //蓝色
    public const UInt32 HalfBlue = 0x7F;    //半量蓝色
}

public class ATTACKRUNE_LOGIC_STATE
{
    /// <summary>
    /// Big-rune states equal the matching small-rune state plus 4. For example, Big_Activating is
    /// 6, which is Small_Activating (2) plus 4.
    /// </summary>
    public const byte Small_Disable = 0;
    public const byte Small_Available = 1;
    public const byte Small_Activating = 2;
    public const byte Small_Achieved = 3;
    public const byte Big_Disable = 4;
    public const byte Big_Available = 5;
    public const byte Big_Activating = 6;
    public const byte Big_Achieved = 7;
}

public class ATTACKRUNE_TYPE
{
    public const byte SmallRune = 0;
    public const byte BigRune = 1;
}

/// <summary>
/// RobotDeathType : 机器人死亡类型
/// Normal 的时候表明机器人正常行驶 ； Reliving 机器人复活中 ；CanRelive 机器人可进行复活 ；
/// DeathInterval 死亡惩罚被强制关机的状态 ;DeathByServerKill 被服务器击杀
/// </summary>
public class RobotDeathType
{
    /// <summary>
    /// Values 5 to 8 equal UIExceptionType uiReliving to uiDeathByServerKill, so these states map
    /// to UI codes without translation.
    /// </summary>
    public const int Normal = 0;
    public const int Reliving = 5;
    public const int CanRelive = 6;
    public const int DeathInterval = 7;
    public const int DeathByServerKill = 8;
}

/// <summary>
/// UIExceptionType : UI显示异常状态类
/// 异常状态包括：电池电量过低 ， wifi信号弱 ，模块离线 ivewifi离线 ，机器人复活 ,机器人到达通信距离可以进行复活状态，死亡结算状态
/// </summary>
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
}

/// <summary>
/// UIRobotBkImgType :机器人界面背景
/// 背景显示类型：正常未入场 ； 已加入机器人 ； 机器人死亡
/// </summary> 
public class UIRobotBkImgType
{
    public const int uiRbNoJoin = 1;
    public const int uiRbSurvivalJoin = 2;
    public const int uiRbDeadJoin = 3;

}

/// <summary>
/// SupplyFailType: 补给失败类型
/// </summary>
public class SupplyFailType
{
    public const byte None = 0;
    public const byte Warning = 1;
    public const byte Error = 2;
}

/// <summary>
/// AirplaneStatusType  : 未人机状态类型
/// </summary>
public class AirplaneStatusType
{
    public const byte AIRPLANE_NONE = 0;    //无人机超出对战区
    public const byte AIRPLANE_NOT_STOP = 1;    //无人机在行驶
    public const byte AIRPLANE_STOP = 2;    //无人机到达基地
}

public class RouteType
{
    public const int ServerToClient = 1;
    public const int ClientToClient = 2;
}
/// <summary>
/// NetObjectType : 网络交互的对象类型
/// </summary>
public class NetObjectType
{
    public const int Robot = 1;
    public const int Bullet = 2;
    public const int ResvcEnergyRune = 3;
    public const int ResvcSupply = 4;
    public const int ResvcBaseStation = 5;
    public const int ResvcElevator = 6;
    public const int ResvcAirport = 7;
}

public class SupplyErrorCodeType
{
    /// <summary>
    /// This first group (0 to 2) and the detailed codes below share numbers; for example, Error and
    /// WithoutInit are both 1. A stored value is only meaningful if you know which group it came
    /// from.
    /// </summary>
    public const byte None = 0;
    public const byte Error = 1;
    public const byte Faild = 2;

    public const byte WithoutInit = 1;
    public const byte Reloading = 2;
    public const byte Shutdown = 3;
    public const byte FailState = 4;
    public const byte BulletGear0 = 5;
    public const byte BulletGear1 = 6;
    public const byte Loadselector0 = 7;
    public const byte Box0 = 8;
    public const byte Box1 = 9;
    public const byte Box2 = 10;
    public const byte Relase = 11;
    public const byte Scales = 12;
}






/// <summary>
/// 加速冷却符buff
/// </summary>
public class AccCoolRatePCTBuff : BattleRobotBuff
{
    /// <summary>
    /// The multiplier read from the "加速冷却符" config entry's param1.
    /// </summary>
    public float m_coolPercent;

    /// <summary>
    /// The cooling rates change as soon as the buff is constructed, before Start runs. For example,
    /// a fixed small cooling rate of 20 with param1 of 2 gives a current rate of 40.
    /// </summary>
    public AccCoolRatePCTBuff(Robot robot)
        : base(robot)
    {
        m_coolPercent = BuffConfig.GetBuffItemByKey("加速冷却符").param1;
        m_rdata.curSmallHeatEnergyCoolRate = m_rdata.fixSmallHeatEnergyCoolRate * m_coolPercent;
        m_rdata.curBigHeatEnergyCoolRate = m_rdata.fixBigHeatEnergyCoolRate * m_coolPercent;
    }

    public override void OnDestroy()
    {
        // The rates are restored from the fixed values instead of being divided back, so the
        // result does not depend on m_coolPercent.
        m_rdata.curSmallHeatEnergyCoolRate = m_rdata.fixSmallHeatEnergyCoolRate;
        m_rdata.curBigHeatEnergyCoolRate = m_rdata.fixBigHeatEnergyCoolRate;
        PostEvent(GameEvent.LIGHT_EFFECT, new LightEffectEvent(m_rdata.userid, LightEffetEnum.Cooling, false));
        base.OnDestroy();
        Shell.LogSuc_Game(LogType.Log_Robot, m_robot.m_rdata.id, "{0}机器人失去了冷却提升buff", Utility.GetRobotID(m_rdata.id));
    }

    public override void Start()
    {
        // The light effect is posted before base.Start adds the buff mask; OnDestroy turns the
        // effect off again.
        PostEvent(GameEvent.LIGHT_EFFECT, new LightEffectEvent(m_rdata.userid, LightEffetEnum.Cooling, true));
        base.Start();
        Shell.LogSuc_Game(LogType.Log_Robot, m_robot.m_rdata.id, "{0}机器人获得了冷却提升buff", Utility.GetRobotID(m_rdata.id));

    }
}



public class AddHPContPCTBuff : BattleRobotBuff
{
    /// <summary>
    /// Fraction of fixHp healed each cycle, despite the per-second name, since the heal happens
    /// once per CircleTime.
    /// </summary>
    public float RecoverHPPerSec;
    public float CircleTime;
    public AddHPContPCTBuff(Robot robot)
        : base(robot)
    {

    }

    public override void Start()
    {
        PostEvent(GameEvent.LIGHT_EFFECT, new LightEffectEvent(m_rdata.userid, LightEffetEnum.Restore, true));
        base.Start();
    }

    public override void OnDestroy()
    {
        PostEvent(GameEvent.LIGHT_EFFECT, new LightEffectEvent(m_rdata.userid, LightEffetEnum.Restore, false));
        base.OnDestroy();
    }

    /// <summary>
    /// Only CircleTime is checked here; expiry is not handled in this method.
    /// </summary>
    public override void Update()
    {
        m_time += GameService.deltaTime;
        if (m_time > CircleTime)
        {
            // Subtracting CircleTime instead of zeroing keeps any overshoot, so frame jitter does
            // not lose healing time.
            m_time -= CircleTime;
            // For example, RecoverHPPerSec 0.05 and fixHp 600 give round(30.0) = 30 HP per cycle.
            int value = (int)Math.Round(RecoverHPPerSec * m_rdata.fixHp);
            // The buff key selects the heal path. Any other key advances the timer but heals
            // nothing.
            if(buffKey=="补血点回血符")
                m_robot.HealByRecoverPoint(value);
            else if(buffKey=="工程车提供回血符")
                m_robot.HealByHealRFID(value);
        }
    }
}
/// <summary>
/// 飞机提供持续回血（固定值）buff
/// </summary>
public class AddHPContValBuff : BattleRobotBuff
{
    public int m_recoverHP;
    public float m_circleTime;
    public AddHPContValBuff(Robot robot) : base(robot) { }

    /// <summary>
    /// Every m_circleTime seconds this heals a fixed m_recoverHP through the RFID heal path,
    /// carrying the remainder forward like AddHPContPCTBuff.
    /// </summary>
    public override void Update()
    {
        m_time += GameService.deltaTime;
        if (m_time > m_circleTime)
        {
            m_time -= m_circleTime;
            m_robot.HealByHealRFID(m_recoverHP);
        }
    }
}

public class AddHPStatPCTBuff : BattleRobotBuff
{
    public float m_percent;
    public AddHPStatPCTBuff(Robot robot)
        : base(robot)
    {

    }
    /// <summary>
    /// A one-shot heal of m_percent of fixHp. For example, 0.5 × 400 heals 200.
    /// </summary>
    public override void Start()
    {
        int value = (int)Math.Round(m_rdata.fixHp * m_percent);
        int addedValue = m_robot.HealByHealRFID(value);
        // The buff removes itself right after healing, so it never reaches an Update cycle;
        // base.Start still runs afterward to add the mask.
        RobotManager.Instance.RemoveBuffInTop(m_rdata.userid, this);
        base.Start();
    }
}

public class AddHPStatValBuff : BattleRobotBuff
{
    public int m_recoverHP;
    public AddHPStatValBuff(Robot robot)
        : base(robot)
    {

    }
    /// <summary>
    /// Like AddHPStatPCTBuff, but heals a fixed amount once and then removes itself.
    /// </summary>
    public override void Start()
    {
        int addedValue = m_robot.HealByHealRFID(m_recoverHP);
        RobotManager.Instance.RemoveBuffInTop(m_rdata.userid, this);
        base.Start();
    }
}


/// <summary>
///其他buff抽象类
/// </summary>
public abstract class BaseBuff : GameServiceObject
{
    /// <summary>
    /// buff配置中的key
    /// </summary>
    public string buffKey;
    /// <summary>
    /// This id is sent to clients as a byte in the buff slots of RobotSyncData.
    /// </summary>
    public int buffid;
    /// <summary>
    /// 公共buff存活时间
    /// </summary>
    public int commonExist;
    /// <summary>
    /// 最多持续时间
    /// </summary>
    private float remainTime;
    /// <summary>
    /// 当前剩余CD时间（单位：秒）
    /// </summary>
    public float CDTime;
    /// <summary>
    /// Seconds accumulated by the subclass Update methods, each of which decides how it is wrapped
    /// or reset.
    /// </summary>
    protected float m_time;

    /// <summary>
    /// Setting RemainTime also copies the value into CDTime, so the displayed countdown restarts at
    /// the full duration.
    /// </summary>
    public float RemainTime
    {
        get
        {
            return remainTime;
        }
        set
        {
            remainTime = value;
            CDTime = remainTime;
        }
    }

    public float CurTime
    {
        get
        {
            return m_time;
        }
        set
        {
            m_time = value;
        }
    }
}

/// <summary>
/// 机器人Buff抽象类
/// </summary>
public abstract class BattleRobotBuff : BaseBuff
{
    /// <summary>
    /// Cached in the constructor, so m_rdata always refers to this robot's data object as it was
    /// when the buff was created.
    /// </summary>
    protected Robot m_robot;
    protected RobotData m_rdata;
    public BattleRobotBuff(Robot robot)
    {
        m_robot = robot;
        m_rdata = m_robot.m_rdata;
    }

    /// <summary>
    /// 计算伤害去减
    /// </summary>
    /// <param name="_damageVal">伤害数值</param>
    /// <param name="_hitType">伤害类型</param>
    /// <returns>减伤的值</returns>
    public virtual float CalculateDamage(float _damageVal, int _hitType)
    {
        // The default leaves damage unchanged; buffs that reduce damage override this to return
        // the reduced value.
        return _damageVal;
    }

    public virtual void ResetTime()
    {

    }
    /// <summary>
    /// The buff mask is keyed by buffKey, so buffKey must be set before Start; subclasses call this
    /// after posting their own effects.
    /// </summary>
    public override void Start()
    {
        m_robot.buffMaskModule.AddBuffMask(buffKey);
    }
    public override void OnDestroy()
    {
        m_robot.buffMaskModule.RemoveBuffMask(buffKey);
    }
}



public class BigRuneBuff : BattleRobotBuff
{
    public BigRuneBuff(Robot robot) : base(robot)
     {
     }

     public override void Start()
     {
         // The light effect level depends on the key. Any other key posts no effect and only sets
         // the mask.
         if (buffKey == "小能量正符")
         {
             PostEvent(GameEvent.LIGHT_EFFECT, new LightEffectEvent(m_rdata.userid, LightEffetEnum.AttackLv1, true));
         }
         else if (buffKey == "大能量正符")
         {
             PostEvent(GameEvent.LIGHT_EFFECT, new LightEffectEvent(m_rdata.userid, LightEffetEnum.AttackLv2, true));
         }
         base.Start();
     }

     public override void OnDestroy()
     {
         if (buffKey == "小能量正符")
         {
             PostEvent(GameEvent.LIGHT_EFFECT, new LightEffectEvent(m_rdata.userid, LightEffetEnum.AttackLv1, false));
         }
         else if (buffKey == "大能量正符")
         {
             PostEvent(GameEvent.LIGHT_EFFECT, new LightEffectEvent(m_rdata.userid, LightEffetEnum.AttackLv2, false));
         }
         base.OnDestroy();
     }

     public override void Update()
     {
         // A negative RemainTime means the buff never expires; the timer and CDTime are then left
         // untouched.
         if (RemainTime < 0)
             return;
         m_time += GameService.deltaTime;
         // CDTime is the time left. For example, with RemainTime 30 after 10 seconds, CDTime is
         // 20.
         CDTime = RemainTime - m_time;
         if (m_time > RemainTime)
         {
             // Once the elapsed time passes RemainTime, the buff removes itself from the robot
             // through RobotManager.
             m_time -= RemainTime;
             RobotManager.Instance.RemoveBuffInTop(m_rdata.userid, this);
         }
     }
}
