/*
 * Applies a robot's penalties for exceeding its shot speed, shot frequency, heat and power limits,
 * and cools heat over time. Update advances three timers, and each time one passes the step
 * m_powerTimeFactor (0.1), it runs one tick of small-projectile heat, large-projectile heat or
 * power handling. OnFire handles each fire event: it checks speed, checks frequency in chaos mode,
 * adds heat, then posts a WeaponFireNotify. Every penalty passes through one of the robot's
 * BuckleBloodBy methods, then Proc_OnDeath and Proc_HitRecord. Power ticks also switch a guard's
 * power on and off based on its cached power.
 */
using System;
using System.Collections.Generic;

public class OverLimitModule : GameServiceObject
{
    /// <summary>
    /// Heat added per large-projectile shot regardless of speed. Small shots add their speed
    /// instead.
    /// </summary>
    private static readonly int GolfHitHeat = 100;  //热量控制新增加：一次打中加100点
    /// <summary>
    /// Multiple of the fixed limit. Large heat between 1x and 2x drains HP each tick, and shots
    /// push heat no higher than 2x for both projectile sizes.
    /// </summary>
    private static readonly float SecondStageHeatThreashold = 2.0f;  //超热量第二阶段(扣血)热量阈值
    private static readonly float GolfOverHeatPenaltyFactor = 0.004f;  //大弹丸超热量惩罚系数
    /// <summary>
    /// Living infantry below 20% of max HP cool small-projectile heat BloodLustRatio times (2x)
    /// faster.
    /// </summary>
    private static readonly float BloodLustThreashold = 0.2f;      //低血量阈值（20%）
    private static readonly float BloodLustRatio = 2;           //低血量热量恢复倍数
    /// <summary>
    /// Length of every tick. It also scales per-tick cooling and damage and serves as the 10%
    /// over-frequency fraction.
    /// </summary>
    public const float m_powerTimeFactor = 0.1f;      //功率时间因子

    private Robot m_robot;
    private RobotData m_rdata;
    private DataManager m_data;

    public float m_smallHeatTime = 0;
    public float m_bigHeatTime = 0;
    public float m_powerTime = 0;
    /// <summary>
    /// Cached power that a powered-off guard must exceed before PowerUp is sent.
    /// </summary>
    public float m_guardPowerUp = 100;
    /// <summary>
    /// Starts true, so a guard begins treated as off and is sent PowerUp once cachePower exceeds
    /// m_guardPowerUp.
    /// </summary>
    public bool bPowerOff = true;

    public OverLimitModule(Robot robot)
    {
        m_robot = robot;
        m_rdata = robot.m_rdata;
    }

    public override void Start()
    {
        // Assigned in Start rather than the constructor, so OnFire and Proc_OnOverHeatEnergy
        // depend on Start having run first.
        m_data = DataManager.Instance;
    }

    public override void Update()
    {

        m_smallHeatTime += deltaTime;
        m_powerTime += deltaTime;
        m_bigHeatTime += deltaTime;
        // The test is strict and the step is subtracted, not reset. For example, an accumulated
        // 0.25 runs one tick and keeps 0.15. Each timer runs at most one tick per frame.
        if (m_smallHeatTime > m_powerTimeFactor)
        {
            m_smallHeatTime -= m_powerTimeFactor;
            OnSmallHeat();
        }

        if (m_bigHeatTime > m_powerTimeFactor)
        {
            m_bigHeatTime -= m_powerTimeFactor;
            OnBigHeat();
        }

        if (m_powerTime > m_powerTimeFactor)
        {
            m_powerTime -= m_powerTimeFactor;
            OnPower();
        }
    }

    public void OnFire(weapon_fire_event_t weaponFireEvent)
    {
        // Shots from a robot at zero HP are ignored entirely, including the notify.
        if (m_robot.m_rdata.curhp <= 0)
        {
            return;
        }

        // The speed penalty is applied before heat. The notify is still posted if one of these
        // penalties killed the robot.
        Proc_OnWeaponFireSpeed(weaponFireEvent);

        //只有干扰赛才会有超射频
        if (m_data.GameMode == GameModeDef.ChaosMode)
        {
            Proc_OnFreq(weaponFireEvent);
        }
        //超热量
        Proc_OnOverHeatEnergy(weaponFireEvent);
        WeaponFireNotify ntf = new WeaponFireNotify();
        ntf.robotid = weaponFireEvent.shooterID;    //哪个模块
        ntf.angle = weaponFireEvent.angle;
        ntf.bullet_type = weaponFireEvent.bullet_type;
        ntf.speed = weaponFireEvent.speed;
        PostProto(ProtoDef.WeaponFire, ntf, ServiceType_DEF.ServiceType_JudgeAndScene);       //发送给场景服务和裁判服务
    }

    /// <summary>
    /// 电量处理
    /// </summary>
    public void OnPower()
    {
        // Robots with no power limit skip power handling.
        if(m_rdata.fixPower <= 0)
        {
            return;
        }
        if (m_rdata.curhp <= 0)
        {
            return;
        }
        // 有机器人具有电量<0时强制开启保护模式,
        // 即使还处于锁定阶段并且电量 + 功率时间因子*功率值 < FixPower,此时会产生电压在上限内为正,但电量数值却会增加
        if (m_rdata.type == RobotTypeDef.GUARD)
        {
            // Guards switch with hysteresis: off until cachePower exceeds m_guardPowerUp, then on
            // until it falls to 0 or below. One command is sent per change.
            if (bPowerOff)
            {
                if (m_rdata.cachePower > m_guardPowerUp)
                {
                    bPowerOff = false;
                    m_robot.controlModule.PowerUp();
                }
            }
            else
            {
                if (m_rdata.cachePower <= 0)
                {
                    bPowerOff = true;
                    Proc_OnOverPowerGuardOff();
                }
            }
        }
        else
        {
            // Other robots take an over-power penalty on every tick while cachePower is 0 or
            // below.
            if (m_rdata.cachePower <= 0)
            {
                Proc_OnOverPower(); //超功率只有在电量耗尽之后才会开始并要求下一个满额的电量
            }
        }
    }

        //射速
    public void Proc_OnWeaponFireSpeed(weapon_fire_event_t weaponFireEvent)
    {
        if (m_robot.m_rdata.curhp <= 0)
        {
            return;
        }

        float overSpeed = 0;
        float overPercent = 0;
        int totalDamage = 0;
        float realDamageValue = 0;
        if (weaponFireEvent.bullet_type == (byte)SimulatorClientProto.BulletType.Golf)
        {
            overSpeed = weaponFireEvent.speed - m_rdata.fixBigSpeed;
            if (overSpeed <= 0)
            {
                return;
            }
            // Large shots use fixed bands of max HP: up to 10% over costs 10%, up to 20% over
            // costs 20%, and more costs 50%. For example, a limit of 16 and a speed of 18 give
            // 0.125, which costs 20%.
            overPercent = overSpeed / m_rdata.fixBigSpeed;
            if (overPercent > 0 && overPercent <= 0.1)
            {
                realDamageValue = m_rdata.fixHp * 0.1f;
            }
            else if (overPercent > 0.1f && overPercent <= 0.2f)
            {
                realDamageValue = m_rdata.fixHp * 0.2f;
            }
            else if(overPercent> 0.2f)
            {
                realDamageValue = m_rdata.fixHp * 0.5f;
            }
        }
        else if (weaponFireEvent.bullet_type == (byte)SimulatorClientProto.BulletType.Bullet)
        {
            overSpeed = weaponFireEvent.speed - m_rdata.fixSmallSpeed;
            if (overSpeed <= 0)
            {
                return;
            }
            // Small shots take their penalty from the configured table instead.
            realDamageValue = Proc_OnOverSpeed(overSpeed);
        }

        // Rounded to the nearest whole HP and negated, since every deduction call in these files
        // passes a negative amount.
        totalDamage = -(int)Math.Round(realDamageValue);
        // The robot may change the amount. The notify and the hit record use the returned value.
        totalDamage = m_robot.BuckleBloodByOverShootSpeed(totalDamage, weaponFireEvent.speed, weaponFireEvent.bullet_type);        //如果处于护盾就不扣血

        OverLimitNotify ntf = new OverLimitNotify();
        ntf.type = 8;
        ntf.value = totalDamage;
        PostProto(ProtoDef.OverLimit, ntf, ServiceType_DEF.ServiceType_CommProc + m_rdata.userid);

        bool flag = m_robot.Proc_OnDeath(RobotDeathReason.OverShootSpeedDeath);
        m_robot.Proc_HitRecord(-1, totalDamage, RobotHurtDef.RobotHurt_OverSpeed, flag);

    }

    /// <summary>
    /// Scans the table from the end and takes the first threshold the excess reaches, so the
    /// thresholds are expected in ascending order. For example, thresholds 0, 5 and 10 with an
    /// excess of 7 pick the 5 entry. A missing table logs an error and returns 0.
    /// </summary>
    private float Proc_OnOverSpeed(float overSpeed)
    {
        float cfgDamagePercent = 0;
        List<OverSpeedConfigItem> list = OverSpeedConfig.GetConfig();
        if (list == null)
        {
            Shell.LogError_Game(LogType.Log_GameProc, 0, "OverSpeedConfig Error");
            return 0;
        }
        int size = list.Count;
        for (int i = size - 1; i >= 0; i--)
        {
            if (overSpeed >= list[i].overSpeedThreashold)
            {
                cfgDamagePercent = m_rdata.fixHp * list[i].overSpeedPenalty;
                return cfgDamagePercent;
            }
        }
        return 0;
    }

    //射频
    public void Proc_OnFreq(weapon_fire_event_t weaponFireEvent)
    {
        // A frequency above 10 costs a tenth of max HP per event. A frequency of exactly 10 costs
        // nothing.
        if (weaponFireEvent.frequency > 10)
        {
            float realDamageValue = -m_rdata.fixHp * m_powerTimeFactor;
            Proc_OnOverFreq(realDamageValue, weaponFireEvent.frequency, weaponFireEvent.bullet_type);
        }
    }

    public void Proc_OnOverFreq(float damageHp, float frequency, int bulletType)
    {
        // Expects a negative amount. Unlike the other penalties, it posts no OverLimitNotify.
        int totalDamage = (int)Math.Round(damageHp);

        totalDamage = m_robot.BuckleBloodByOverFreq(totalDamage, frequency, bulletType);

        bool flag = m_robot.Proc_OnDeath(RobotDeathReason.OverFreqDeath);
        m_robot.Proc_HitRecord(-1, totalDamage, RobotHurtDef.RobotHurt_OverFreq, flag);
    }

    public void Proc_OnOverPower()
    {
        float cfgDamagePercent = 0;
        List<OverPowerConfigItem> list = OverPowerConfig.GetConfig();
        if (list == null)
        {
            Shell.LogError_Game(LogType.Log_GameProc, 0, "Load Overpowr Config Fail");
            return;
        }
        // The excess as a fraction of the limit; for example, curPower 90 with fixPower 60 gives
        // 0.5. The scan picks the highest threshold strictly below that fraction, and the penalty
        // is scaled by the 0.1 tick.
        float currPowerPercent = (m_rdata.curPower - m_rdata.fixPower) / m_rdata.fixPower;
        int size = list.Count;
        for (int i = size - 1; i >= 0; i--)
        {
            if (currPowerPercent > list[i].overPowerThreashold)
            {
                cfgDamagePercent = m_rdata.fixHp * m_powerTimeFactor * list[i].overPowerPenalty;
                break;
            }
        }

        //量化每次的掉血值
        int totalDamage = -(int)Math.Round(cfgDamagePercent);
        // Nothing is sent if no band matched or the rounded damage is 0.
        if(totalDamage >= 0)
        {
            return;
        }
        totalDamage = m_robot.BuckleBloodByOverPower(totalDamage, m_rdata.curPower);
        OverLimitNotify ntf = new OverLimitNotify();
        ntf.type = 6;
        ntf.value = totalDamage;
        PostProto(ProtoDef.OverLimit, ntf, ServiceType_DEF.ServiceType_CommProc + m_rdata.userid);
        bool flag = m_robot.Proc_OnDeath(RobotDeathReason.OverPowerDeath);
        m_robot.Proc_HitRecord(-1, totalDamage, RobotHurtDef.RobotHurt_OverPower, flag);
    }

    public void Proc_OnOverPowerGuardOff()
    {
        m_robot.controlModule.PowerOff();       //super哨兵断电
    }

    //广义 超热量
    public void OnSmallHeat()
    {
        if(m_rdata.fixSmallHeatEnergy <= 0)
        {
            return;
        }
        // First stage: heat above the limit but below FirstFactor times the limit drains HP each
        // tick in proportion to the excess. The damage uses the heat from before this tick's
        // cooling.
        if (m_rdata.curSmallHeatEnergy > m_rdata.fixSmallHeatEnergy && m_rdata.curSmallHeatEnergy < m_rdata.fixSmallHeatEnergy * OverHeatConfig.FirstFactor)
        {
            float overHeatEnergy = m_rdata.curSmallHeatEnergy - m_rdata.fixSmallHeatEnergy;
            float realDamageValue = overHeatEnergy * m_rdata.fixHp * -1 * OverHeatConfig.FirstPenalty;
            Proc_OnOverHeatEnergyDesHP(realDamageValue, m_rdata.curSmallHeatEnergy,1 /* bullet_type 为1 内带的语义：小弹丸*/);
        }
        //低血量加倍
        if (m_rdata.type == RobotTypeDef.INFANTRY && m_rdata.curhp > 0 && m_rdata.curhp < m_rdata.fixHp * BloodLustThreashold)
        {
            // Only living infantry under 20% HP get double cooling; for example, with max HP 200,
            // that means HP below 40.
            m_rdata.curSmallHeatEnergy -= m_rdata.curSmallHeatEnergyCoolRate * m_powerTimeFactor * BloodLustRatio;
        }
        else
        {
            m_rdata.curSmallHeatEnergy -= m_rdata.curSmallHeatEnergyCoolRate * m_powerTimeFactor;
        }
        // Heat is clamped to 0. Proc_OnOverHeatEnergy checks for exactly 0 to restart the tick
        // timer.
        if (m_rdata.curSmallHeatEnergy < 0)
            m_rdata.curSmallHeatEnergy = 0;
    }

    public void OnBigHeat()
    {
        if(m_rdata.fixBigHeatEnergy <= 0)
        {
            return;
        }
        // At exactly 2x or above there is no tick damage, and shots clamp large heat to exactly
        // 2x. Tick damage resumes once cooling brings heat below 2x.
        if (m_rdata.curBigHeatEnergy > m_rdata.fixBigHeatEnergy && m_rdata.curBigHeatEnergy < m_rdata.fixBigHeatEnergy * SecondStageHeatThreashold)
        {
            float overHeatEnergy = m_rdata.curBigHeatEnergy - m_rdata.fixBigHeatEnergy;
            // Example: limit 200, heat 300 and max HP 500 give 100*500*0.004*0.1 = 20 HP per tick,
            // passed on as -20.
            float realDamageValue = overHeatEnergy * m_rdata.fixHp * -1 * GolfOverHeatPenaltyFactor * m_powerTimeFactor;
            Proc_OnOverHeatEnergyDesHP(realDamageValue, m_rdata.curBigHeatEnergy,2 /* bullet_type 为2 内带的语义：大弹丸*/);
        }
        m_rdata.curBigHeatEnergy -= m_rdata.curBigHeatEnergyCoolRate * m_powerTimeFactor;
        if (m_rdata.curBigHeatEnergy < 0)
            m_rdata.curBigHeatEnergy = 0;
    }

    public void Proc_OnOverHeatEnergy(weapon_fire_event_t weaponFireEvent)
    {
        // No heat is counted while progress equals 2.
        if (m_data.progress == 2)
        {
            return;
        }
        float nowSpeed = weaponFireEvent.speed;
        float realDamageValue = 0;
        float overHeatEnergy = 0; //超热量值
        //小弹丸
        if (weaponFireEvent.bullet_type == (byte)SimulatorClientProto.BulletType.Bullet)
        {
            if(m_rdata.fixSmallHeatEnergy <= 0)
            {
                return;
            }
            // Restarting the timer when heat is 0 makes the first cooling tick come a full step
            // after this shot.
            if (m_rdata.curSmallHeatEnergy == 0)
            {
                m_smallHeatTime = 0;
            }
            m_rdata.curSmallHeatEnergy += nowSpeed;
            Shell.LogSuc_Debug(LogType.Log_Robot, m_rdata.userid, "机器人:{0} 射速模块ID:{1} 子弹类型:{2} 射速:{3} 射频:{4} 热量:{5}", m_rdata.userid, weaponFireEvent.shooterID, weaponFireEvent.bullet_type, weaponFireEvent.speed, weaponFireEvent.frequency, m_rdata.curSmallHeatEnergy);
            // Second stage: reaching FirstFactor times the limit costs SecondPenalty of max HP per
            // unit of excess at once, and heat is then set to 2x the limit.
            float overHeatValue = m_rdata.curSmallHeatEnergy - m_rdata.fixSmallHeatEnergy*OverHeatConfig.FirstFactor;
            if (overHeatValue < 0)
            {
                return;
            }
            realDamageValue = overHeatValue * m_rdata.fixHp * OverHeatConfig.SecondPenalty;
            m_rdata.curSmallHeatEnergy = SecondStageHeatThreashold * m_rdata.fixSmallHeatEnergy;
            overHeatEnergy = m_rdata.curSmallHeatEnergy;
        }
        else if (weaponFireEvent.bullet_type == (byte)SimulatorClientProto.BulletType.Golf)
        {
            if(m_rdata.fixBigHeatEnergy <= 0)
            {
                return;
            }
            if (m_rdata.curBigHeatEnergy == 0)
            {
                m_bigHeatTime = 0;
            }
            m_rdata.curBigHeatEnergy += GolfHitHeat;
            Shell.LogSuc_Debug(LogType.Log_Robot, m_rdata.userid, "机器人:{0} 射速模块ID:{1} 子弹类型:{2} 射速:{3} 射频:{4} 热量:{5}", m_rdata.userid, weaponFireEvent.shooterID, weaponFireEvent.bullet_type, weaponFireEvent.speed, weaponFireEvent.frequency, m_rdata.curBigHeatEnergy);
            float overHeatValue = m_rdata.curBigHeatEnergy - m_rdata.fixBigHeatEnergy*SecondStageHeatThreashold;
            if (overHeatValue < 0)      //如果没到阈值，就不减血
            {
                return;
            }
            // Example: limit 200, heat 380 plus 100 gives 480. That is 80 over 400, so
            // 80*0.004*max HP is lost and heat is set to 400.
            realDamageValue = overHeatValue * GolfOverHeatPenaltyFactor * m_rdata.fixHp;
            m_rdata.curBigHeatEnergy = SecondStageHeatThreashold * m_rdata.fixBigHeatEnergy;
            overHeatEnergy = m_rdata.curBigHeatEnergy;
        }
        // Both branches leave a positive amount, and this negation turns it into a deduction.
        realDamageValue *= -1;
        Proc_OnOverHeatEnergyDesHP(realDamageValue, overHeatEnergy, weaponFireEvent.bullet_type);
    }
    //超热量个人版
    public void Proc_OnOverHeatEnergyDesHP(float damageHp, float curheat, int bulletType)
    {
        // Shared by the per-shot and per-tick heat penalties. Nothing happens once HP is 0.
        if (m_robot.m_rdata.curhp <= 0)
        {
            return;
        }
        int totalDamage = 0;
        totalDamage = m_robot.BuckleBloodByOverHeat((int)Math.Round(damageHp), curheat, bulletType);
        OverLimitNotify ntf = new OverLimitNotify();
        ntf.type = 9;
        ntf.value = totalDamage;
        PostProto(ProtoDef.OverLimit, ntf, ServiceType_DEF.ServiceType_CommProc + m_rdata.userid);
        bool flag = m_robot.Proc_OnDeath(RobotDeathReason.OverHeatDeath);
        m_robot.Proc_HitRecord(-1, totalDamage, RobotHurtDef.RobotHurt_OverHeat, flag);
    }
}
