/// <summary>
/// 红黄牌通报机制
/// </summary>
public class RobotWarningNotify : GameServiceObject
{
    public float deletaTime;
    public float warningLast;   //黄牌持续时间
    public int warningLevel;    //警告级别
    public int robotID;         //机器人ID
    public int teamID;

    public RobotWarningNotify(int robot_id, float lastTime, int level)
    {
        robotID = robot_id;
        warningLast = lastTime;
        warningLevel = level;
        // Only levels 1 to 3 switch the warning light on. Update applies the same test to switch
        // it off, so every light turned on here is turned off later.
        if (warningLevel >= 1 && warningLevel <= 3) //需要点亮（避免speccy模式运行的情况）
        {
            PostEvent(ServiceType.ServiceType_GameProc, new LightEffectEvent(robotID, LightEffetEnum.Warning, true));
        }
    }

    public override void Start()
    {
    }

    public override void Update()
    {
        // Counts the duration down each frame. Once it drops below zero, the light is switched off
        // if it was lit, and the object destroys itself.
        warningLast -= deltaTime;
        if (warningLast < 0)
        {
            if (warningLevel >= 1 && warningLevel <= 3) //需要点亮（避免speccy模式运行的情况）
            {
                PostEvent(ServiceType.ServiceType_GameProc, new LightEffectEvent(robotID, LightEffetEnum.Warning, false));
            }
            Destroy(this);
        }
    }
}
