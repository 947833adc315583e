//自检
public class SelfcheckState : ProgressBaseState
{
    /// <summary>
    /// Seconds spent in self-check, built up from GameService.deltaTime.
    /// </summary>
    float m_time = 0;
    public SelfcheckState():base()
    {
        m_data.progress = eContestStatus.Selfcheck;
        m_data.isPaused = false;
    }

    public override void Update()
    {
        base.Update();
        m_time += GameService.deltaTime;
        m_data.passTime = m_time;
        m_data.leftTime = ServerProgressConfig.SelfcheckTime - m_data.passTime;
        // Once SelfcheckTime is reached, the game moves to FreezeState; leftTime can dip below
        // zero on that frame.
        if (m_time >= ServerProgressConfig.SelfcheckTime)
        {
            m_time = m_time - ServerProgressConfig.SelfcheckTime;
            m_parent.SetState(typeof(FreezeState));
        }
    }
}
