 /// <summary>
 /// Ground robot that adds nothing to Robot beyond forwarding constructor arguments.
 /// </summary>
 public class InfantryRobot : Robot
{
    public InfantryRobot(int id, int type, int level) : base(id, type, level)
    {
    }
}
