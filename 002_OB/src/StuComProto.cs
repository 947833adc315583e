/// <summary>
/// Integer ids for student-side data messages, grouped by their high byte: 0x0001–0x0003 for game
/// state, 0x0101–0x0103 for field and supply events, 0x0201–0x0207 for robot state and 0x0301 for
/// player communication. ChatManager is a singleton ChatServiceObject, created on first access to
/// Instance, whose Start, OnDestroy and Update overrides do nothing.
/// </summary>
public class StuComEventID
{
    // 比赛进程
    public const int game_progress = 1;

    // 比赛结果
    public const int game_result = 2;

    // 比赛机器人存活数据
    public const int robot_alive = 3;

    // 场地事件数据
    public const int env_event = 257;

    public const int supply_event = 258;

    public const int supply_addbullets = 259;

    // 机器人状态
    public const int robot_state = 513;

    // 实时功率热量数据
    public const int robot_powerheat = 514;

    // 机器人位置
    public const int robot_pos = 515;

    // 机器人增益
    public const int robot_buff = 516;

    // 空中机器人能量状态
    public const int airRobot_power = 517;

    // 伤害状态
    public const int hit_state = 518;

    // 实时射击信息
    public const int robot_shoot = 519;

    // 选手通信
    public const int communication = 769;
}

// 学生端聊天服务
public class ChatManager : ChatServiceObject
{
    private static ChatManager m_instance = null;
    public static ChatManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new ChatManager();
            }
            return m_instance;

        }
    }

    /// <summary>
    /// The constructor is private, so Instance is the only way to get an object.
    /// </summary>
    private ChatManager()
    {
    }

    public override void Start()
    {
    }

    public override void OnDestroy()
    {
    }

    public override void Update()
    {

    }

}
