
/*
 * Heals a sapper robot by a fraction of its fixed HP at a fixed interval, once it has gone
 * m_limitTime seconds during the game without being hit. A hit, reported through the parent's
 * bHitted flag, restarts the delay. So does a progress event that enters the game.
 */
using GameMessageUnion;

public class RestorePCTBuff: BattleRobotBuff
{
    public float m_limitTime;

    public float m_restorePerSec;
    public float m_perSec;

    private SapperRobot m_parent;

    private float m_timeRestore;
    private DataManager m_data = DataManager.Instance;

    public bool bHit = false;

    public RestorePCTBuff(Robot robot) : base(robot)
    {
        m_parent = m_robot as SapperRobot;
        AddEvent(EventDef.NotifyGameProgress, OnNotifyGameProgress);
    }

    public override void Start()
    {
        PostEvent(EventDef.LightEffect, new LightEffectEvent(m_rdata.userid, LightEffetEnum.Restore, true));
        base.Start();
        Reset();
    }

    private void OnNotifyGameProgress(NotifyGameProgressEvent ev)
    {
       if (ev.progress == (int)gameprogress.PROGRESS_IN_GAME)
        {
            Reset();
        }
    }

    public override void Update()
    {
        if((m_data.progress != (int)gameprogress.PROGRESS_IN_GAME)|| !m_parent.m_rdata.m_robotStateMachine.JOINSTATE || !m_parent.m_rdata.m_robotStateMachine.SURVIVALSTATE)
        {
            return;
        }
        
        m_time += GameService.deltaTime;
        if (m_parent.bHitted)
        {
            Reset();
            return;
        }

        if (m_time >= m_limitTime)
        {
            RestoreHp();
        }
    }

    void Reset()
    {
        
        m_parent.bHitted = false;
        m_time = 0;
        // Starting the tick counter full makes the first heal land on the first frame after the
        // delay.
        m_timeRestore = m_perSec;
    }

    void RestoreHp()
    {
        m_timeRestore += GameService.deltaTime;
        if(m_timeRestore >= m_perSec)
        {
            m_timeRestore -= m_perSec;
            // Example: fixHp 400 and m_restorePerSec 0.02 heal 8 HP per tick. Math.Round rounds
            // halves to even, so 2.5 gives 2.
            int hp = (int)System.Math.Round(m_rdata.fixHp * m_restorePerSec) ;
            m_parent.HealBySapperSelf(hp);
        }
    }

    public override void OnDestroy()
    {
        PostEvent(EventDef.LightEffect, new LightEffectEvent(m_rdata.userid, LightEffetEnum.Restore, false));
        base.OnDestroy();
        // Unsubscribes the handler added in the constructor.
        RemoveEvent(EventDef.NotifyGameProgress, OnNotifyGameProgress);
    }
}
