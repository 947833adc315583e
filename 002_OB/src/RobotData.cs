/*
 * Plain data holders for robot match state: live stats, module counts, match statistics,
 * damage-event records and kill-detection reports. No member has behaviour beyond field
 * initialisers and the DamageSrcData constructor, so every rule lives in the code that fills these
 * objects. In this document, BaseRobotDevice reads curhp, deadNum and the state machine's
 * JOINSTATE.
 */
using System.Collections.Generic;

/// <summary>
/// Record of one HP change: game and damage IDs, time, position, hpChangeType, amount, fatal flag
/// and remaining HP.
/// </summary>
public class DamageSrcData
{
    public long gameID;
    public int damageID;
    public float gametime;
    public int userId;
    public GPS gps;
    public int hpChangeType;
    public int dir;
    public float gunYaw;
    public int hpChange;
    public bool bFatal;
    public int remainHP;
    /// <summary>
    /// gps is allocated here, so a new record always has a position object to fill, with every
    /// coordinate at 0.
    /// </summary>
    public DamageSrcData()
    {
        gps = new GPS();
    }
}
public class GPS
{
    public float x, y, z, yaw;
}

/// <summary>
/// Pairs the dead robot's damage record with an AttackResult for killer and a list of potentials.
/// The list is not created here and stays null until assigned.
/// </summary>
public class KillDetectReport
{
    public DamageSrcData dead;
    public AttackResult killer;
    public List<AttackResult> potentials;
}
//击杀检测结果

public class RobotData
{
    //ID信息
    public int userid;
    public int id;
    public int type;
    public int level;

    /// <summary>
    /// Defaults to 1, the same default as RobotModuleNumConfigItem.mainControlNum.
    /// </summary>
    public byte mainControlNum = 1;


    #region 实时状态相关
    //机器人状态： 血量等级 预警值 生命值 修正后的实时血量 电压 电流  
    public int warningCredit;
    public int fixHp;
    /// <summary>
    /// BaseRobotDevice treats curhp == 0 on robots[7] or robots[17] as a trigger to unfold its
    /// base.
    /// </summary>
    public int curhp;

    public int hurtBullet;
    public int hurtGolf;
    public int hurtCrash;

    public float voltage;
    public float current;
    public byte rssi;
    public uint cpuID;

    //功率
    public float fixPower;
    public float curPower;
    public float cachePower;
    public float cachePowerThreshlod;

    //枪口
    public float fixSmallSpeed;
    public float curSmallSpeed;

    public float fixSmallFreq;
    public float curSmallFreq;

    public float fixSmallHeatEnergy;
    public float curSmallHeatEnergy;

    public float fixSmallHeatEnergyCoolRate;
    public float curSmallHeatEnergyCoolRate;

    //云台枪口
    public float fixBigSpeed;
    public float curBigSpeed;

    public float fixBigFreq;
    public float curBigFreq;

    public float fixBigHeatEnergy;
    public float curBigHeatEnergy;

    public float fixBigHeatEnergyCoolRate;
    public float curBigHeatEnergyCoolRate;

    //经验
    public float expOffer;
    public float fixExpUpgradeNeed;
    public float curExp;
    public float fixExpAddRate;
    public float curExpAddRate;

    //重生
    public int fixRebornCD;
    public int curRebornCD;


    //双核/视觉相关
    public bool[] amorOnline = new bool[10];
    #endregion

    public byte surviveStatus;
    public byte joinStatus;
    //模块数量设置
    public byte amorNum;
    public byte smallShooterNum;
    public byte bigShooterNum;
    public byte rfidNum;

    public byte cameraTxNum;
    public byte cameraRxNum;
    public byte ledbarNum;
    public byte uwbNum;

    //模块状态设置
    public bool mainControlOnline;
    public bool smallShooterOnline;
    public bool bigShooterOnline;
    public bool rfidOnline;
    public bool uwbOnline;
    public bool powerModule;
    public bool rfid0;
    public bool rfid1;
    public bool blood0;
    public bool blood1;
    public bool blood2;
    public bool shooterDetect0;
    public bool shooterDetect1;
    public bool shooterDetect2;
    public bool uwb;
    public bool camera;

    public bool strike0;
    public bool strike1;
    public bool strike2;
    public bool strike3;
    public bool strike4;
    public bool strike5;
    public bool strike6;
    public bool strike7;
    public bool strike8;
    public bool strike9;

    public float x;
    public float y;
    public float z;
    //兼容性～～～～～～～～～～～～～～
    public float compass;
    public byte anchor_mask;
    public byte wifi_en;

    /// <summary>
    /// Not created here. BaseRobotDevice reads its JOINSTATE, so it must be assigned for robots[7]
    /// and robots[17] before progress reaches Game_5.
    /// </summary>
    public RobotStatusMachine m_robotStateMachine;
    public uint lightEffectMask;
    public int deadReason;
    public float deadTime;

    public float customData1;
    public float customData2;
    public float customData3;

    //红包buff标志位
    public byte mask;

    //子弹汇总
    public int bulletSum;
    public int golfSum;


    /// <summary>
    /// Null until assigned; RTSData.Clear and StatisticData then keep per-cause HP-loss totals in
    /// it.
    /// </summary>
    public RTSData rtsData;
    public int byAttackTotal;

    public byte murderId;
    //TEAM
    public byte teamId;
    //比赛数据
    public int assistNum;
    public int killNum;
    /// <summary>
    /// Each array is fixed at 20 slots, so only indexes 0 to 19 are valid.
    /// </summary>
    public int[] robot_bullet_hurt = new int[20];
    public int[] robot_golf_hurt = new int[20];
    /// <summary>
    /// Starts at 0. BaseRobotDevice sums it over robots 1 to 7 or 11 to 17 and picks defenceType
    /// 100 only when that sum is 0.
    /// </summary>
    public int deadNum = 0;

    public int rebornNum;
    public int small_hit_num;
    public int big_hit_num;
    public int small_base_hit_num;
    public int big_base_hit_num;
    public int small_rune;
    public int big_rune;
    public bool RebornRFID = true;
    public int rescue_num;
    public int warning2;
    public int warning3;

    public float remaindReviveTime;
}
