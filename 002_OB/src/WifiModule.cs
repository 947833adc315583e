/// <summary>
/// Keeps the owning robot passed to its constructor and declares no other members.
/// </summary>
public class WifiModule : GameServiceObject
{
    private Robot m_robot;

    public WifiModule(Robot robot)
    {
        m_robot = robot;
    }
}
