/*
 * Pairs every bullet or golf damage record in a RecordData with the attack record most likely to
 * have caused it. ShooterAnalysis scans the attacks in a time window around each damage and keeps
 * the one with the highest total weight. CalculateWeight builds that weight from the same
 * distance, angle and team formulas used in DetectKiller. The constructor only reads
 * configuration, so a single call produces the whole list.
 */
using RMProto;
using System;
using System.Collections.Generic;

public class DetectShooter
{
    /// <summary>
    /// The record whose damage and attack lists are scanned. It is read but never modified.
    /// </summary>
    private RecordData m_recordData;

    private float attack_foreTime;
    private float attack_backTime;
    private float damage_foreTime;
    private float damage_backTime;
    private float dead_time;
    private float waitTime;
    private float world_angle_offset;

    // 计算权重因子
    private float factor_distance;
    private float factor_angle;
    private float factor_bulletType;
    private float factor_bullet2Golf;
    private float factor_golf2Bullet;
    private float factor_team;

    private const float BULLET_THRESHOLD_SPEED = 25.0f;
    private const float ABOVE_THRESHOLD_BULLET2GOLF_FACTOR = 0.6f;
    private const float UNDER_THRESHOLD_BULLET2GOLF_FACTOR = 0.1f;
    private const float GOLF_THRESHOLD_SPEED = 10.0f;
    private const float ABOVE_THRESHOLD_GOLF2BULLET_FACTOR = 0.1f;
    private const float UNDER_THRESHOLD_GOLF2BULLET_FACTOR = 0.6f;
    private const float ERROR_ANGLE_FACTOR = 0.01f;
    private const float ANGLE_THRESHOLD_lIMIT = 60.0f;

    private const float DISTANCE_NORMAL_NOISE = -0.3f;

    private float m_curTime = 0;
    private Delegate m_findKillerComplete = null;

    public DetectShooter(RecordData _record_data)
    {
        m_recordData = _record_data;

        // 击杀检测参数读表
        waitTime = DetectKillerConfig.Waittime;
        attack_foreTime = DetectKillerConfig.AttackForeTime;
        attack_backTime = DetectKillerConfig.AttackBackTime;
        damage_foreTime = DetectKillerConfig.DamageForeTime;
        damage_backTime = DetectKillerConfig.DamageBackTime;

        factor_distance = DetectKillerConfig.DistanceFactor;
        factor_angle = DetectKillerConfig.AngleFactor;
        factor_bulletType = DetectKillerConfig.BulletTypeFactor;
        factor_bullet2Golf = DetectKillerConfig.Bullet2GolfFactor;
        factor_golf2Bullet = DetectKillerConfig.Golf2BulletFactor;
        factor_team = DetectKillerConfig.TeamFactor;

        world_angle_offset = MapOffsetConfig.MapOffsetAngle;
    }

    /// <summary>
    /// Returns one PairedShoot per bullet or golf damage record, in record order. A damage record
    /// with no attack in its window keeps the attacker and weight that new PairedShoot() provides.
    /// </summary>
    public List<PairedShoot> ShooterAnalysis()
    {
        List<PairedShoot> DeterminedJudgement = new List<PairedShoot>();

        // 命中数据
        List<DamageSrcData> damageDataList = m_recordData.dmgSrcList;
        List<DamageSrcData> filterList = new List<DamageSrcData>();

        // Damage records of any other hpChangeType are dropped before pairing.
        for (int i = 0; i < damageDataList.Count; i++)
        {
            if ((damageDataList[i].hpChangeType == RMDataDef.BULLET) || (damageDataList[i].hpChangeType == RMDataDef.GOLF))
            {
                filterList.Add(damageDataList[i]);
            }
        }
        int damageDataListSize = filterList.Count;

        // 攻击数据
        List<AttackSrcData> attackDataList = m_recordData.atkSrcList;
        int atkDataListSize = attackDataList.Count;

        // 比较数据，交叉配对
        for (int i = 0; i < damageDataListSize; i++)
        {
            float damageDataGameTime = filterList[i].gametime;
            // Starting at -1 lets the first candidate win even when its weight is 0.
            float maxWeight = -1;
            PairedShoot pairedShoot = new PairedShoot();
            pairedShoot.victim = filterList[i];

            for (int j = 0; j < atkDataListSize; j++)
            {
                // Attacks earlier than damage time - attack_foreTime are skipped.
                if (attackDataList[j].gametime < (damageDataGameTime - attack_foreTime))
                {
                    continue;
                }
                if (attackDataList[j].gametime > (damageDataGameTime + attack_backTime))
                {
                    // The scan stops at the first attack past damage time + attack_backTime. This
                    // cuts off the right candidates only if atkSrcList is ordered by gametime.
                    break;
                }

                AttackResult item = new AttackResult();

                // src
                item.src = attackDataList[j];
                item.weight = new KillerWeightData();
                item.weight.factorDistance = 1;
                item.weight.factorAngle = 1;
                item.weight.factorBulletType = 1;
                item.weight.factorTeam = 1;


                CalculateWeight(filterList[i], ref item);

                // 权重，取最大值
                if (item.weight.total > maxWeight)
                {
                    // A tie keeps the earlier attack, because the comparison is strict.
                    maxWeight = item.weight.total;
                    pairedShoot.attacker = item.src;
                    pairedShoot.weight = item.weight;
                }
            }

            DeterminedJudgement.Add(pairedShoot);
        }

        return DeterminedJudgement;
    }

    /// <summary>
    /// 计算权重 
    /// </summary>
    /// <param name="dead">权重计算时的受击源</param>
    /// <param name="atkResult">传入权重计算结果的攻击结果</param>
    private void CalculateWeight(DamageSrcData dead, ref AttackResult atkResult)
    {
        WeightFunc_Distance(dead, ref atkResult);
        WeightFunc_Angle(dead, ref atkResult);
        WeightFunc_Bullet(dead, ref atkResult);
        WeightFunc_Team(dead, ref atkResult);

        // total = 100 × angle × distance × type × team. Every factor starts at 1 and is only ever
        // multiplied.
        atkResult.weight.total = 100.0f * atkResult.weight.factorAngle * atkResult.weight.factorDistance * atkResult.weight.factorBulletType * atkResult.weight.factorTeam;
    }

    private void WeightFunc_Distance(DamageSrcData dead, ref AttackResult atkResult)
    {
        float deadTime = dead.gametime;
        // Expected travel is speed × time gap. A negative value costs an extra ×0.1.
        float bulletAttr = atkResult.src.speed * (deadTime - atkResult.src.gametime);
        if (bulletAttr < 0)
        {
            atkResult.weight.factorDistance *= 0.1f;
        }

        float realDistanceNoDelay = (float)(Math.Sqrt(Math.Pow((atkResult.src.x - dead.gps.x), 2) + Math.Pow((atkResult.src.y - dead.gps.y), 2))); ;
        float distanceError = Math.Abs(bulletAttr - realDistanceNoDelay - DISTANCE_NORMAL_NOISE);

        // An error of 0 gives 1, and an error of 1 gives about 0.37.
        atkResult.weight.factorDistance *= (float)Math.Exp(-distanceError);
    }

    private void WeightFunc_Angle(DamageSrcData dead, ref AttackResult atkResult)
    {
        float p1_x = dead.gps.x;
        float p1_y = dead.gps.y;
        float p2_x = atkResult.src.x;
        float p2_y = atkResult.src.y;

        // Bearing from attacker to victim, converted below so that 0 is +y and 90 is +x.
        float calcYaw = (float)(Math.Acos(((float)(p1_x - p2_x) / Math.Sqrt((p2_x - p1_x) * (p2_x - p1_x) + (p2_y - p1_y) * (p2_y - p1_y)))) / Math.PI * 180);
        if (p1_y - p2_y <= 0)
        {
            calcYaw = -calcYaw;
        }
        calcYaw = 90 - calcYaw; // 正右

        // 计算攻击者射击角
        while (calcYaw > 360)
        {
            calcYaw -= 360;
        }

        while (calcYaw < 0)
        {
            calcYaw += 360;
        }

        // 角度偏移
        float shooterYaw = atkResult.src.yaw - world_angle_offset;

        // 修正角度到0-360
        while (shooterYaw > 360)
        {
            shooterYaw -= 360;
        }

        while (shooterYaw < 0)
        {
            shooterYaw += 360;
        }

        // 攻击者射击角与计算角度差
        float yawGap = shooterYaw - calcYaw;
        while (yawGap > 360)
        {
            yawGap -= 360;
        }
        while (yawGap < 0)
        {
            yawGap += 360;
        }

        // Penalised ×0.01 only when the aim is more than 60 degrees off both ways. A gap of 350
        // counts as 10.
        if (Math.Abs(yawGap) > ANGLE_THRESHOLD_lIMIT && Math.Abs(360 - yawGap) > ANGLE_THRESHOLD_lIMIT)
        {
            atkResult.weight.factorAngle *= ERROR_ANGLE_FACTOR;
        }

    }

    private void WeightFunc_Bullet(DamageSrcData dead, ref AttackResult atkResult)
    {
        // 受击源相同
        if (dead.hpChangeType == atkResult.src.hitType)
        {
            // Same type multiplies by factor_bulletType. Other GOLF/BULLET mismatches are scaled
            // by speed against the thresholds below.
            atkResult.weight.factorBulletType *= factor_bulletType;
        }
        else
        {
            // 子弹↘高尔夫
            if ((dead.hpChangeType == RMDataDef.GOLF) && (atkResult.src.hitType == RMDataDef.BULLET) && atkResult.src.speed >= BULLET_THRESHOLD_SPEED)
            {
                atkResult.weight.factorBulletType *= ABOVE_THRESHOLD_BULLET2GOLF_FACTOR;
            }
            else if ((dead.hpChangeType == RMDataDef.GOLF) && (atkResult.src.hitType == RMDataDef.BULLET) && atkResult.src.speed < BULLET_THRESHOLD_SPEED)
            {
                atkResult.weight.factorBulletType *= UNDER_THRESHOLD_BULLET2GOLF_FACTOR;
            }
            // 高尔夫↘子弹
            else if ((dead.hpChangeType == RMDataDef.BULLET) && (atkResult.src.hitType == RMDataDef.GOLF) && atkResult.src.speed >= GOLF_THRESHOLD_SPEED)
            {
                atkResult.weight.factorBulletType *= UNDER_THRESHOLD_BULLET2GOLF_FACTOR;
            }
            else if ((dead.hpChangeType == RMDataDef.BULLET) && (atkResult.src.hitType == RMDataDef.GOLF) && atkResult.src.speed < GOLF_THRESHOLD_SPEED)
            {
                atkResult.weight.factorBulletType *= UNDER_THRESHOLD_GOLF2BULLET_FACTOR;
            }
        }
    }

    private void WeightFunc_Team(DamageSrcData dead, ref AttackResult atkResult)
    {
        // Ids both at or above 11 or both at or below 8 get factor_team.
        if ((dead.userId >= 11 && atkResult.src.userId >= 11) || (dead.userId <= 8 && atkResult.src.userId <= 8))
        {
            atkResult.weight.factorTeam *= factor_team;
        }
    }

}
