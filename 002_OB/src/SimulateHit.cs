//This file is used to simulate robot get hit to debug life changing logic

public class SimulateHit
{
    int m_hitType;//2:bullet 1:golf
    int m_robotid;
    int m_hitNum;
    RobotManager m_robotManager;
    DataManager m_data;
    private float m_time;
    /// <summary>
    /// Seconds between simulated hits: 0.5 for golf, 1.0 for bullet. Any other type leaves it at 0,
    /// which hits on every Update.
    /// </summary>
    private float m_interval;

    public SimulateHit(int HitType, int robotID, int hitNum)
    {
        m_hitType = HitType;
        m_robotid = robotID;
        m_hitNum = hitNum;
    }

    public void Start()
    {
        m_robotManager = RobotManager.Instance;
        m_data = DataManager.Instance;
        if (m_hitType == 1)//golf
        {
            m_interval = 0.5f;
        }
        else if (m_hitType == 2)//bullet
        {
            m_interval = 1.0f;
        }
    }

    public void Update()
    {
        m_time += GameService.deltaTime;
        if (m_time >= m_interval)
        {
            // Subtracting keeps the leftover time; at most one hit lands per Update, however large
            // deltaTime is.
            m_time -= m_interval;

            OnHit();
        }
    }

    public void OnHit()
    {
        // The hit goes through the robot's normal hit handling, so HP and death logic run as for a
        // real hit.
        m_robotManager.robots[m_robotid].Proc_OnHit(m_hitType, 0, 0);

        if (m_robotManager.robots[m_robotid].m_rdata.curhp == 0)
        {
            GMManager.Instance.EndSimulateHit();
        }

        // The simulation stops after hitNum hits; with hitNum 3, the third OnHit calls
        // EndSimulateHit.
        m_hitNum--;
        if (m_hitNum == 0)
        {
            GMManager.Instance.EndSimulateHit();
        }
    }

    public void OnDestroy()
    {
        Shell.LogWarning_Debug(LogType.Log_GameProc, 0, "Hit End");
    }
}
