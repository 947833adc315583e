/// <summary>
/// 所有Buff都归属于Robot对象
/// </summary>
public class BuffModule : GameServiceObject
{
    /// <summary>
    /// The owning robot, set once by the constructor and not read here.
    /// </summary>
    private Robot m_robot;
    public BuffModule(Robot robot)
    {
        m_robot = robot;
    }
}
