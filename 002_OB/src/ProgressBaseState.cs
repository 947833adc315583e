/// <summary>
/// Base for match phases that binds each state to GameProgress and DataManager. Update sends game
/// status to everyone about once per second; the reset to 0 drops any overshoot.
/// </summary>
public class ProgressBaseState : GameServiceObject
{
    public GameProgress m_parent;
    public DataManager m_data;
    private float m_timing = 0.0f;
    public ProgressBaseState()
    {
        m_parent = GameProgress.Instance;
        m_data = DataManager.Instance;
    }

    public override void Update()
    {
        m_timing += GameService.deltaTime;
        if (m_timing > 1.0f)
        {
            m_timing = 0;
            StudentInterface.SendGameStatus((int)eDstUserID.All);
        }
    }
}
