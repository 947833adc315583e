/// <summary>
/// One sentry robot row, filled by GuardRobotConfig.ParseEntityString from CSV columns 0 to 6 in
/// field order.
/// </summary>
public class GuardRobotConfigItem
{
    public int robotLevel;	            //机器人等级（1,2,3）	
    public int robotHP;		            //机器人最大HP（无上限）

    public float fireSpeedSmallMuzzle;	//发射子弹的速度，枪弹的冲量（哨兵用一支炮）	
    public float kineticEnergySmallMuzzle;//每个子弹的动能
    public int coolDownSmallMuzzle;     //子弹冷却时间间隔（枪口的冷却时间，一把枪一个枪口）

    public float beKilledExp;		    //哨兵被击杀获得的经验值（被谁所击杀则在重生动作后增加击杀者的经验值）

    public string description;		    //描述
}
