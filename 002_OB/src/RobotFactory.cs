/*
 * Creates fully set-up robots from a numeric type code through a lazily created singleton. Init
 * maps each type code to a creator method. Each creator builds the matching Robot subclass, reads
 * a level-keyed data row and a type-keyed module-count row from RobotsConfig, and passes both to
 * InitRobotData. InitRobotData copies those values into m_rdata and attaches passive-skill buffs.
 * Both static CreateRobot overloads read m_instance directly, so Instance must be read once first
 * or they return null.
 */
using System.Collections.Generic;
using System;

public class RobotFactory
{
    /// <summary>
    /// Set only by the Instance getter; constructing the class with new does not assign it.
    /// </summary>
    private static RobotFactory m_instance;

    /// <summary>
    ///     储存函数指针
    /// </summary>
    private readonly Dictionary<int, Func<int, int, Robot>> m_dic = new Dictionary<int, Func<int, int, Robot>>();

    public static RobotFactory Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new RobotFactory();
            }
            return m_instance;
        }
    }

    public RobotFactory()
    {
        // Init fills m_dic with Dictionary.Add, which throws on a duplicate key, so it must run
        // only once per instance; the constructor is its only caller.
        Init();
    }

    private void Init()
    {
        // Keys are the robot type codes: 1 infantry, 2 hero, 3 sapper, 4 guard, 5 airplane and 128
        // base station. Each creator passes the same code to its robot constructor.
        m_dic.Add(1, OnCreateInfantry);
        m_dic.Add(3, OnCreateSapper);
        m_dic.Add(2, OnCreateHero);
        m_dic.Add(4, OnCreateGuard);
        m_dic.Add(5, OnCreateAirPlane);
        m_dic.Add(128, OnCreateBaseStation);
    }

    public static Robot CreateRobot(int id, int type, int level = 1)
    {
        if (m_instance == null) return null;

        // An unregistered type makes the indexer throw KeyNotFoundException. DynamicInvoke boxes
        // id and level and wraps any exception from the creator in a TargetInvocationException.
        // Example: CreateRobot(7, 2, 3) runs OnCreateHero(7, 3).
        return (Robot)m_instance.m_dic[type].DynamicInvoke(id, level);
    }

    /// <summary>
    ///     这个函数供给对战服使用
    ///     用对战服保存的机器人表来产生机器人
    /// </summary>
    public static Robot CreateRobot(int id, ref Dictionary<int, byte> robotTypeTab, int level = 1)
    {
        if (m_instance == null) return null;

        // The battle server's table takes precedence over RobotLoginConfig.StandardRobotTypeTab;
        // robotTypeTab is only read here, never changed.
        byte type = 0;
        if (robotTypeTab.ContainsKey(id))
        {
            type = robotTypeTab[id];
        }
        else
        {
            type = RobotLoginConfig.StandardRobotTypeTab[id];
        }

        // Only types 1 and 2 receive the caller's level; every other type is built at level 0. For
        // example, a guard with id 7 loads GetGuardRobotDataConfig(0) whatever level was passed.
        // The byte type widens to int for the m_dic lookup.
        if (type == 1 || type == 2)
        {
            return (Robot)m_instance.m_dic[type].DynamicInvoke(id, level);
        }
        else
        {
            return (Robot)m_instance.m_dic[type].DynamicInvoke(id, 0);
        }
    }

    private Robot OnCreateBaseStation(int id, int level)
    {
        // Each creator passes its own type code both to the constructor and to
        // GetRobotModuleNumConfig, matching its key in Init.
        Robot robot = new BaseStationRobot(id, 128, level);

        RobotDataConfigItem item = RobotsConfig.GetBaseRobotDataConfig(level);
        RobotModuleNumConfigItem moduleItem = RobotsConfig.GetRobotModuleNumConfig(128);

        InitRobotData(id, level, robot, item, moduleItem);

        return robot;
    }

    private Robot OnCreateAirPlane(int id, int level)
    {
        Robot robot = new AirplaneRobot(id, 5, level);

        RobotDataConfigItem item = RobotsConfig.GetAirplaneRobotDataConfig(level);
        RobotModuleNumConfigItem moduleItem =RobotsConfig.GetRobotModuleNumConfig(5);

        InitRobotData(id, level, robot, item, moduleItem);

        return robot;
    }

    private Robot OnCreateGuard(int id, int level)
    {
        Robot robot = new GuardRobot(id, 4, level);
        
        RobotDataConfigItem item = RobotsConfig.GetGuardRobotDataConfig(level);
        RobotModuleNumConfigItem moduleItem = RobotsConfig.GetRobotModuleNumConfig(4);

        InitRobotData(id, level, robot, item, moduleItem);

        return robot;
    }

    private Robot OnCreateHero(int id, int level)
    {
        Robot robot = new HeroRobot(id, 2, level);

        RobotDataConfigItem item = RobotsConfig.GetHeroRobotDataConfig(level);
        RobotModuleNumConfigItem moduleItem = RobotsConfig.GetRobotModuleNumConfig(2);

        InitRobotData(id, level, robot, item, moduleItem);

        return robot;
    }

    private Robot OnCreateSapper(int id, int level)
    {
        Robot robot = new SapperRobot(id, 3, level);

        RobotDataConfigItem item = RobotsConfig.GetSapperRobotDataConfig(level);
        RobotModuleNumConfigItem moduleItem=RobotsConfig.GetRobotModuleNumConfig(3);
        
        InitRobotData(id, level, robot, item, moduleItem);

        return robot;
    }

    private Robot OnCreateInfantry(int id, int level)
    {
        Robot robot = new InfantryRobot(id, 1, level);

        RobotDataConfigItem item = RobotsConfig.GetInfantaryRobotDataConfig(level);
        RobotModuleNumConfigItem moduleItem = RobotsConfig.GetRobotModuleNumConfig(1);

        InitRobotData(id, level, robot, item, moduleItem);

        return robot;
    }

    /// <summary>
    /// Copies module counts from moduleItem and level stats from item into robot.m_rdata. Fixed
    /// values come from config; most current values start at zero or at their fixed counterpart.
    /// </summary>
    private void InitRobotData(int id, int level, Robot robot, RobotDataConfigItem item, RobotModuleNumConfigItem moduleItem)
    {
        // 每种模块应该安装的数量
        robot.m_rdata.mainControlNum = moduleItem.mainControlNum;
        // Armour plates are stored as one total, e.g. 2 big plus 2 small gives 4, cast back to
        // byte.
        robot.m_rdata.amorNum = (byte)(moduleItem.bigAmorNum + moduleItem.smallAmorNum);
        robot.m_rdata.smallShooterNum = moduleItem.smallShooterNum;
        robot.m_rdata.bigShooterNum = moduleItem.bigShooterNum;
        robot.m_rdata.rfidNum = moduleItem.rfidNum;
        robot.m_rdata.cameraTxNum = moduleItem.cameraTxNum;
        robot.m_rdata.cameraRxNum = moduleItem.cameraRxNum;
        robot.m_rdata.ledbarNum = moduleItem.ledbarNum;
        robot.m_rdata.uwbNum = moduleItem.uwbNum;

        // 机器人等级
        robot.m_rdata.level = item.robotLevel;

        // 血量
        robot.m_rdata.fixHp = item.robotMaxHP;
        // Current HP starts from robotHP, which is separate from the maximum in robotMaxHP.
        robot.m_rdata.curhp = item.robotHP;

        // 预警值
        robot.m_rdata.warningCredit = WarningConfig.NormalCredit;

        // 子弹和高射炮的伤害
        robot.m_rdata.hurtBullet = item.bulletHurt;
        robot.m_rdata.hurtGolf = item.golfHurt;
        robot.m_rdata.hurtCrash = item.crashHurt;

        // 功率
        robot.m_rdata.fixPower = item.fixedPower;
        robot.m_rdata.curPower = 0;
        robot.m_rdata.cachePowerThreshlod = item.cachePowerThreshlod;
        // Must follow the threshold assignment above: the power buffer starts full, at the
        // threshold value.
        robot.m_rdata.cachePower = robot.m_rdata.cachePowerThreshlod;

        // 发射机构
        robot.m_rdata.fixSmallSpeed = item.fireSpeedSmallMuzzle;
        robot.m_rdata.curSmallSpeed = 0;

        // The cast truncates heat energy limits to int, e.g. 240.7 becomes 240.
        robot.m_rdata.fixSmallHeatEnergy = (int)item.kineticEnergySmallMuzzle;
        robot.m_rdata.curSmallHeatEnergy = 0;

        robot.m_rdata.fixSmallHeatEnergyCoolRate = item.coolDownSmallMuzzle;
        // Cool rates, exp gain rate and reborn CD start equal to their fixed values, while speed,
        // heat and exp start at zero.
        robot.m_rdata.curSmallHeatEnergyCoolRate = item.coolDownSmallMuzzle;

        robot.m_rdata.fixBigSpeed = item.fireSpeedBigMuzzle;
        robot.m_rdata.curBigSpeed = 0;

        robot.m_rdata.fixBigHeatEnergy = (int)item.kineticEnergyBigMuzzle;
        robot.m_rdata.curBigHeatEnergy = 0;

        robot.m_rdata.fixBigHeatEnergyCoolRate = item.coolDownBigMuzzle;
        robot.m_rdata.curBigHeatEnergyCoolRate = item.coolDownBigMuzzle;

        // 经验
        robot.m_rdata.expOffer = item.beKilledExp;
        robot.m_rdata.fixExpUpgradeNeed = item.upgradeExp;
        robot.m_rdata.curExp = 0;

        robot.m_rdata.fixExpAddRate = item.addExpPerMin;
        robot.m_rdata.curExpAddRate = item.addExpPerMin;
        robot.m_rdata.fixRebornCD = item.resurgenceDuration;
        robot.m_rdata.curRebornCD = item.resurgenceDuration;

        // A null or empty passiveSkill adds no buffs. Otherwise each entry goes to RobotManager in
        // order, after every stat above has been set.
        if (item.passiveSkill != null && item.passiveSkill.Length != 0)
        {
            for (int i = 0; i < item.passiveSkill.Length; i++)
            {
                RobotManager.Instance.AddBuffInRobotFactory(robot, item.passiveSkill[i]);
            }
        }
    }
}
