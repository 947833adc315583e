/*
 * Turns the shooter pairing of a RecordData into per-hit rows and per-robot statistics. Each pair
 * from DetectShooter is appended to hitSourceData. Pairs with a nonzero attacker id then update
 * the hit counts and per-victim damage totals in DataManager.
 */
using System.Collections.Generic;
using RMNetwork;
using RMProto;

public class OBAnalysis
{
    private RecordData m_recordData;
    private DataManager m_data;

    public OBAnalysis( RecordData _recordData)
    {
        m_data = DataManager.Instance;
        m_recordData = _recordData;
    }

    /// <summary>
    /// 计算OB分析数据
    /// </summary>
    public void CalculateOBAnalysisData()
    {
        DetectShooter detectShooter = new DetectShooter(m_recordData);
        // One PairedShoot per bullet or golf damage record.
        List<PairedShoot> shooters = detectShooter.ShooterAnalysis();
        
        for (int i = 0; i < shooters.Count; i++)
        {
            if (m_recordData != null)
            {
                HitSourceData data = new HitSourceData();

                data.gameID = m_data.game_id;
                data.attackID = shooters[i].attacker.attackID;
                data.hpchangeID = shooters[i].victim.damageID;
                data.gameTime = shooters[i].victim.gametime;
                data.injuredRobotID = shooters[i].victim.userId;
                data.damageRobotBulletType = shooters[i].attacker.hitType;
                data.attackRobotID = shooters[i].attacker.userId;

                m_recordData.hitSourceData.Add(data);
            }

            int userID = shooters[i].attacker.userId;
            // An attacker id of 0 means no attack was paired. The row was already stored above,
            // but no statistics change.
            if (userID == 0)
            {
                continue;
            }

            int victimID = shooters[i].victim.userId;
            int damage = shooters[i].victim.hpChange;

            if (shooters[i].attacker.hitType == RMDataDef.BULLET)
            {
                m_data.robots[userID].small_hit_num++;
                // Subtracts the victim's hpChange from the attacker's total for that victim,
                // indexed by victim id.
                m_data.robots[userID].robot_bullet_hurt[victimID] -= damage;

                // A victim id of 8 or 18 also increments the attacker's base-hit counter.
                if (shooters[i].victim.userId == 8 || shooters[i].victim.userId == 18)
                {
                    m_data.robots[userID].small_base_hit_num++;
                }
            }
            else if (shooters[i].attacker.hitType == RMDataDef.GOLF)
            {
                m_data.robots[userID].big_hit_num++;
                m_data.robots[userID].robot_golf_hurt[victimID] -= damage;

                if (shooters[i].victim.userId == 8 || shooters[i].victim.userId == 18)
                {
                    m_data.robots[userID].big_base_hit_num++;
                }
            }
        }

    }

}
