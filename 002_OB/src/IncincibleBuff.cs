/*
 * Makes a robot take no damage for RemainTime seconds, or until something else removes it when
 * RemainTime is negative. Start and OnDestroy turn a light effect on and off according to the buff
 * key. When a buff with either base key ends on a base robot, it also reports the loss and clears
 * the first-blood lights for that team.
 */
using GameMessageUnion;

public class IncincibleBuff : BattleRobotBuff
{
    public IncincibleBuff(Robot robot) : base(robot)
    {

    }

    /// <summary>
    /// Returns 0 for every amount and hit type.
    /// </summary>
    public override float CalculateDamage(float _damageVal, int _hittype)
    {
        float _damage = 0f;
        return _damage;
    }

    public override void Update()
    {
        // A negative duration never counts down, so the buff stays until something else removes
        // it.
        if (RemainTime < 0)
            return;

        m_time += GameService.deltaTime;
        CDTime = RemainTime - m_time;
        if (m_time > RemainTime)
        {
            // The overrun stays in m_time: for example, 10.03 s elapsed against a 10 s duration
            // leaves 0.03.
            m_time -= RemainTime;
            RobotManager.Instance.RemoveBuffInTop(m_rdata.userid, this);
        }
    }
    public override void Start()
    {
        if (buffKey == "持续无敌符")
        {
            PostEvent(EventDef.LightEffect, new LightEffectEvent(m_rdata.userid, LightEffetEnum.Defendence, true));
        }
        else if (buffKey == "无敌符")
        {
            PostEvent(EventDef.LightEffect, new LightEffectEvent(m_rdata.userid, LightEffetEnum.ResurgeInVincible, true));
        }
        base.Start();

        Shell.LogSuc_Game(LogType.Log_Robot, m_robot.m_rdata.id, "{0}机器人获得了无敌buff", Utility.GetRobotID(m_robot.m_rdata.id));
    }
    public override void OnDestroy()
    {
        if (buffKey == "持续无敌符")
        {
            PostEvent(EventDef.LightEffect, new LightEffectEvent(m_rdata.userid, LightEffetEnum.Defendence, false));
        }
        else if (buffKey == "无敌符")
        {
            PostEvent(EventDef.LightEffect, new LightEffectEvent(m_rdata.userid, LightEffetEnum.ResurgeInVincible, false));
        }
        else if (buffKey == "基地永久无敌符" || buffKey == "基地临时无敌符")
        {
            // Only base robots send these events; other robot types with a base key just log.
            if (m_rdata.type == (int)objecttype.ROBOT_TYPE_BASE)
            {
                OBManager.Instance.SendOBEventLostIncincible(m_rdata.teamId);
                PostEvent(EventDef.BaseLossIncincibleBuff, new BaseLossIncincibleBuffEvent(m_rdata.teamId));
                //基地战时删除一血
                if (m_rdata.teamId == 1)
                {
                    // Team 1 clears ids 1 to 8 and team 2 clears ids 11 to 18, each through the
                    // outer network service.
                    for (int i = 1; i <= 8; i++)
                    {
                        ServiceManager.Instance.m_svcArr[(int)EnumNetOuter.OuterNetServer].PostEvent(EventDef.LightEffect, new LightEffectEvent(i, LightEffetEnum.FirstBlood, false));
                    }
                }
                else if (m_rdata.teamId == 2)
                {
                    for (int i = 11; i <= 18; i++)
                    {
                        ServiceManager.Instance.m_svcArr[(int)EnumNetOuter.OuterNetServer].PostEvent(EventDef.LightEffect, new LightEffectEvent(i, LightEffetEnum.FirstBlood, false));
                    }
                }
            }
        }
        base.OnDestroy();

        Shell.LogSuc_Game(LogType.Log_Robot, m_robot.m_rdata.id, "{0}机器人失去了无敌buff", Utility.GetRobotID(m_robot.m_rdata.id));
    }
}
