//准备
public class PrepareState : ProgressBaseState
{
    /// <summary>
    /// Seconds spent in this phase, built up from GameService.deltaTime.
    /// </summary>
    float m_time = 0;
    public PrepareState():base()
    {
        m_data.progress = eContestStatus.Prepare;
        m_data.isPaused = false;

    }

    public override void Update()
    {
        base.Update();
        m_time += GameService.deltaTime;
        m_data.passTime = m_time;
        m_data.leftTime = ServerProgressConfig.PrepareTime - m_data.passTime;
        // Once PrepareTime is reached, SelfcheckState replaces this state; leftTime can be
        // slightly negative on that frame.
        if (m_time >= ServerProgressConfig.PrepareTime)
        {
            m_time = m_time - ServerProgressConfig.PrepareTime;
            m_parent.SetState(typeof(SelfcheckState));
        }
    }
}
