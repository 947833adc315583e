/// <summary>
/// Scales incoming damage by m_subPercent, so 100 at 0.8 gives 80; hit type 3 passes unchanged.
/// Update counts elapsed time and CDTime against m_remainTime, and a negative m_remainTime stops
/// the clock.
/// </summary>
public class SubDEFDebuff : BattleRobotBuff
{
    public float m_remainTime;    
    public float m_subPercent;
    public SubDEFDebuff(Robot robot) : base(robot)
    {
        
    }

    public override float CalculateDamage(float _damageVal,int _hittype)
    {
        if (_hittype == 3)//热量伤害不衰减
            return _damageVal;
        float _damage = _damageVal * m_subPercent;

        return _damage;
    }

    public override void Update()
    {
        if (m_remainTime < 0)
            return;

        m_time += GameService.deltaTime;

        CDTime = m_remainTime-m_time;
        if (m_time > m_remainTime)
        {
        }
    }

}
