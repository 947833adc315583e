/// <summary>
/// 存储、管理全部机器人
/// </summary>
public class RobotManager
{
    /// <summary>
    /// Twenty fixed slots, with no resizing, for the robot rows.
    /// </summary>
    public Robot_Item[] robot_Items = new Robot_Item[20];
    private DataManager m_data;

    /// <summary>
    /// Created lazily by the first Instance read, which also captures the DataManager instance at
    /// that moment.
    /// </summary>
    private static RobotManager instance;
    private RobotManager()
    {
        m_data = DataManager.Instance;
    }

    public static RobotManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new RobotManager();
            }
            return instance;
        }
    }
}
