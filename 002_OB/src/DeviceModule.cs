/*
 * Checks at a fixed interval whether a robot's armour plates, shooter speed modules and UWB module
 * are online, and takes HP for each one found offline. Update adds up unpaused frame time and runs
 * the check once per GlobeConfig.OfflineCheckTime. The check runs only during the game stage, and
 * only for a robot that has joined, is alive and is connected. It sums the per-module penalties
 * and skips bases. It hands the damage to the robot's own deduction, death and hit-record methods,
 * and posts a death notice when HP is zero.
 */
using System.Linq;
using System.Text;

public class DeviceModule : GameServiceObject
{
    private Robot m_robot;
    private RobotData m_rdata;
    private DataManager m_data;
    private float m_time;

    public DeviceModule(Robot robot)
    {
        m_robot = robot;
        m_rdata = m_robot.m_rdata;
        m_data = DataManager.Instance;
    }

    public override void Update()
    {
        // While paused, no time accumulates, so pauses do not count toward the interval.
        if (m_data.isPaused)
            return;
        m_time += deltaTime;
        if(m_time >= GlobeConfig.OfflineCheckTime)  //模块离线判断时间阈值
        {
            // Subtracting instead of zeroing keeps the leftover time. For example, an interval of
            // 1.0 and an accumulated 1.3 leave 0.3 toward the next check. At most one check runs
            // per frame.
            m_time -= GlobeConfig.OfflineCheckTime;
            OnCheckModuleOffline();
        }
    }

    //判断智能装备的离线情况
    private void OnCheckModuleOffline()
    {
        if (m_data.progress != TCPGameServer.StageDefine.START_GAME) //比赛开始才可以计算
            return;

        if((!(m_rdata.m_robotStateMachine.JOINSTATE && m_rdata.m_robotStateMachine.SURVIVALSTATE)) || !m_rdata.m_robotStateMachine.CONNCETSTATE)      //不满足入场和存活要求就不计算
            return;

        int amorSum = 0;
        int shootSum = 0;
        int uwbSum = 0;
        // Collects the offline module IDs as text for the debug log and for the robot's deduction
        // call.
        StringBuilder strBuilder = new StringBuilder();
        if (m_rdata.amorNum > 0)
        {
            for (int i = 0; i < m_rdata.amorNum; i++)
            {
                if (!m_rdata.amorOnline[i])
                {
                    if (amorSum == 0)
                        strBuilder.Append("装甲ID: ");
                    amorSum++;
                    strBuilder.AppendFormat("{0} ", i);
                }
            }
        }
        //小弹丸射速模块离线
        if (m_rdata.smallShooterNum >= 1)
        {
            if(!m_rdata.smallShooterOnline)
            {
                strBuilder.Append("测速模块(小)ID: 0 ");
                shootSum++;
            }
        }
        //大弹丸射速模块离线
        if (m_rdata.bigShooterNum >= 1)
        {
            if(!m_rdata.bigShooterOnline)
            {
                strBuilder.Append("测速模块(大)ID: 0 ");
                shootSum++;
            }
        }

        //UWB模块离线
        if (m_data.GameMode != GameModeDef.ChaosMode)
        {
            if (m_rdata.uwbNum >= 1)
            {
                if (!m_rdata.uwbOnline)
                {
                    strBuilder.Append("UWB_ID: 0 ");
                    uwbSum++;
                }
            }
        }

        if (amorSum == 0 && shootSum == 0 && uwbSum == 0)   //如果没离线部件就返回
            return;

        //扣血
        int totalSubHp = amorSum * GlobeConfig.StrikeOfflineSubHp + shootSum * GlobeConfig.SpeedOfflineSubHp + uwbSum * GlobeConfig.UwbOfflineSubHp;
        // Bases are exempt. The method logs and returns before any HP change, which also skips the
        // death notice below.
        if (m_rdata.id == (int)RobotIDs.RBTID_RedBase || m_rdata.id == (int)RobotIDs.RBTID_BlueBase)
        {
            Shell.LogError_Game(LogType.Log_Robot, m_rdata.id, "基地模块离线，扣血为0");
            return;
        }
        if(totalSubHp > 0)
        {
            Shell.LogInfo_Debug(LogType.Log_Robot, m_rdata.id, string.Format("模块离线：{0}", strBuilder.ToString()));
            // The amount is passed as a negative number. For example, two offline plates plus an
            // offline UWB give -(2*StrikeOfflineSubHp + UwbOfflineSubHp). The count passed
            // includes armour and shooters but not UWB.
            int realDamageValue = m_robot.BuckleBloodByModuleOffline(-totalSubHp, amorSum + shootSum, strBuilder.ToString());  //让子类重写扣血法则
            bool is_death = m_robot.Proc_OnDeath(RobotDeathReason.ModuleOfflineDeath);
            m_robot.Proc_HitRecord(-1, realDamageValue, RobotHurtDef.RobotHurt_ModuleOffline, is_death);
            m_robot.PostClientsHitNotify(-1, RobotHurtDef.RobotHurt_ModuleOffline);
        }
        // Checked after the deduction. The notice names killer 0 and reason 0, and it asks the
        // first-death tracker whether this is the team's first death.
        if(m_rdata.curhp == 0)      //死亡
        {
            RobotDeathNotify ntf = new RobotDeathNotify();
            ntf.bFirstBlood = RobotManager.Instance.FirstRobotDeathMechanism.Setter(m_rdata.id, 0);
            ntf.robotid_death = (byte)m_rdata.id;
            ntf.robotid_killer = 0;
            ntf.deathReason = 0;
            PostProto(ProtoDef.RobotDeathNotify, ntf, ServiceType_DEF.ServiceType_JudgeAndScene);
        }
    }
}
