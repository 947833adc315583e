/// <summary>
/// Robot subclass with no extra behaviour; the constructor forwards id, type and level.
/// </summary>
public class GuardRobot : Robot
{
    public GuardRobot(int id, int type, int level) : base(id, type, level)
    {

    }
}
