/// <summary>
/// Sapper robot that drops its self-heal buff when hit and restores it after a quiet period, plus a
/// config sync tab that only passes its type to the base class. The first hit removes the buff and
/// creates a LoseBuffBox timer, and later hits reset its time to zero. Update advances the timer
/// and re-adds the buff once it reaches loseTime. The first death discards the timer without
/// re-adding the buff.
/// </summary>
public class SapperRoboConfigtSyncTab : RobotConfigSyncTab
{
    public SapperRoboConfigtSyncTab(int type)
        : base(type)
    {
    }
}

public class SapperRobot : Robot
{
    /// <summary>
    /// 是否被打中
    /// </summary>
    public bool bHitted = false;

    /// <summary>
    /// 工程车buff流失
    /// </summary>
    public LoseBuffBox lose = null;

    public SapperRobot(int id,int type,int level)
        : base(id,type,level)
    { }

    public override void OnWound(int val, int hpChangeType)
    {
        bHitted = true;

        base.OnWound(val, hpChangeType);

        if (lose != null)
        {
            lose.curTime = 0;
        }
        else
        {
            RobotManager.Instance.RemoveBuffInTop(m_rdata.id, "工程车自身回血符");

            lose = new LoseBuffBox(GlobeConfig.SapperLostBuffTime);
        }
    }

    public override void Update()
	{
        base.Update();

        // A loseTime of zero or less never counts down, so the buff stays removed until death
        // discards the timer.
        if (lose != null && lose.loseTime > 0)
        {
            lose.curTime += GameService.deltaTime;
        }

        if (lose != null && lose.loseTime > 0 && lose.curTime >= lose.loseTime)
        {
            RobotManager.Instance.AddBuffInTop(m_rdata.id, "工程车自身回血符");

            lose = null;
        }
	}

    /// <summary>
    /// 处理死亡
    /// </summary>
    /// <returns>第一次死亡返回true</returns>
    public override bool Proc_OnDeath(int deathType)
    {
        bool result = base.Proc_OnDeath(deathType);

        if(result)
        {
            if (lose != null)
                lose = null;
        }

        return result;
    }
}

public class LoseBuffBox
{
    public float loseTime;
    public float curTime = 0;

    public LoseBuffBox(float _loseTime)
    {
        loseTime = _loseTime;
    }
}
