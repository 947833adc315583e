/// <summary>
/// One infantry robot row, filled by InfantryConfig.ParseEntityString from CSV columns 0 to 11 in
/// field order.
/// </summary>
public class InfantryRobotConfigItem
{
    public int robotLevel;	    //机器人等级（1,2,3）	
    public int robotHP;		    //机器人最大HP（无上限）

    /// <summary>
    /// Read from the third CSV column, the same position the hero table uses for fixedPower.
    /// </summary>
    public float power;	        //固定充能的充能速度
    public float cachePowerThreshlod;//储能阀值，当储能即将存满的时候，将储存的能量发射出去（释放大炮）	
	
    public float fireSpeedSmallMuzzle;	//发射子弹的速度，枪弹的冲量	
    public float kineticEnergySmallMuzzle;//每个子弹的动能
    public int coolDownSmallMuzzle;     //子弹冷却时间间隔（枪口的冷却时间，一把枪一个枪口）

    public float beKilledExp;		    //步兵被击杀获得的经验值（被谁所击杀则在重生动作后增加击杀者的经验值）	
    public float upgradeExp;		    //机器人每升一级所需的经验值	
    public float addExpPerMin;		    //机器人存活自动增加的经验值（每分钟）
    public int resurgenceDuration;      //重生持续时间（单位为秒，还没被击杀不用倒计时）
	
    public string description;          //描述
}
