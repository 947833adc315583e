
/*
 * Reduces all incoming damage by the fraction SubAdPct for RemainTime seconds and shows a defence
 * light while active. A negative RemainTime keeps it until something else removes it.
 */
using GameMessageUnion;

public class SubADPCTBuff : BattleRobotBuff
{
    public float SubAdPct;

    public SubADPCTBuff(Robot robot) : base(robot)
    {

    }

    public override float CalculateDamage(float _damageVal, int _hittype)
    {
        float _damage = 0f;
        // Applies to every hit type: 100 damage with SubAdPct 0.25 becomes 75.
        _damage = _damageVal * (1f-SubAdPct);

        return _damage;
    }

    public override void Update()
    {
        if (RemainTime < 0)
            return;

        m_time += GameService.deltaTime;
        CDTime = RemainTime - m_time;
        if (m_time > RemainTime)
        {
            m_time -= RemainTime;
            RobotManager.Instance.RemoveBuffInTop(m_rdata.userid, this);
        }
    }

    /// <summary>
    /// Restarts the full duration from zero, unlike Update, which keeps the overrun.
    /// </summary>
    public override void ResetTime()
    {
        m_time = 0f;
    }
    public override void Start()
    {
        PostEvent(EventDef.LightEffect, new LightEffectEvent(m_rdata.userid, LightEffetEnum.Defendence, true));
        base.Start();
        // The percent is logged as SubAdPct * 100, and the duration is truncated to whole seconds.
        Shell.LogSuc_Game(LogType.Log_Robot, m_rdata.id, "{0}机器人获得了减伤百分之{1}buff, 时长为{2}s", Utility.GetRobotID(m_rdata.id),SubAdPct * 100, (int)RemainTime);
    }
    public override void OnDestroy()
    {
        PostEvent(EventDef.LightEffect, new LightEffectEvent(m_rdata.userid, LightEffetEnum.Defendence, false));
        base.OnDestroy();
        Shell.LogSuc_Game(LogType.Log_Robot, m_rdata.id, "{0}机器人失去了减伤百分之{1}buff", Utility.GetRobotID(m_rdata.id), SubAdPct * 100);
    }
}
