/*
 * Keeps the state of one match in a single DataManager object that is built on the first read of
 * Instance and then shared. That state covers the clock and round fields, two TeamInfoData
 * entries, a 20-slot robots array, client status flags and the winner fields. The constructor
 * allocates the arrays and lists, writes the red and blue team defaults, then calls
 * InitDataManager. InitDataManager empties economyMap and resets the per-match counters of the
 * teams, the robots and the two global IDs. The remaining classes hold match results: per-robot
 * and per-team result rows gathered in GameResultData, and the win reason texts.
 */
using System.Collections.Generic;

public class DataManager
{
    public string gameStartTime = "2018-1-1 1:1:1";
    public string stage = "Local";
    public const string version = "5.0.0.12";
    public long game_id = 0;
    public int webID = 0;
    public int gameLast = 0;
    public int progress = 0;
    public bool isPaused = false;  //是否暂停
    public const float Warning_Level_1_Damage = 0f;
    public const float Warning_Level_2_Damage = 0.05f;

    public const int MAXGAMEROUND = 7;

    public int totalRound = 3;  //对战的总轮数
    public int currentRound = 1;    //当前轮数


    public float passTime = 0;  //比赛用时
    /// <summary>
    /// 700 and 0 are only starting values; InitDataManager resets neither leftTime nor passTime, so
    /// a later reset leaves the clock where it was.
    /// </summary>
    public float leftTime = 700;    //剩下的比赛时间


    public float RedHits = 0;   //红方血量
    public float BlueHits = 0;  //蓝方血量
    /// <summary>
    /// Stays null until something assigns it; neither the constructor nor InitDataManager allocates
    /// it.
    /// </summary>
    public float[] EachOneBeHitedVals = null;      //掉血残留

    /// <summary>
    /// All 20 slots start null and nothing in this class fills them; InitRobotData skips null slots
    /// and never visits slot 0 or slot 19.
    /// </summary>
    public RobotData[] robots = new RobotData[20];
    public bool firstBlood = false; //是否决定一二血
    public TeamInfoData[] teamInfo = new TeamInfoData[2];   //获取队名来进行绑定红蓝

    public int GameStyle = 0;    //英雄步兵
    public int GameMode = 0;    //对战模式

    public int[] clientStatusData = new int[20];    //判断图传端是否开启的状态

    public int Winner = 0;      //判胜负
    public string WinReason;      //判胜负的依据
    public int winReasonID = 0;

    public float CourtYawOffset = 0;    //比赛场地的偏移

    public int weapfireID;
    public int damangeSourceID;

    public List<int> records;//第一数字缓存数字类型 ， 后面从温路由器那三个数字，判断裁判端是否掉线

    public List<int> economyMap;//储蓄裁判端不同步的信息，重连之后一起发送

    public ICRAResultSync ICRAResult = new ICRAResultSync();//ICRA成绩

    public int deadCount = 1;//机器人死亡1 阵亡2

    public TechChanllengeStudentDataFromApp[] TechChanllengeStudentData = new TechChanllengeStudentDataFromApp[6];

    public float icraScore = 0;//ICRA积分

    /// <summary>
    /// Order matters here: the teamInfo entries, records and economyMap must exist before
    /// InitDataManager runs, because it dereferences teamInfo[0] and teamInfo[1] and calls
    /// economyMap.Clear(), which would throw NullReferenceException on a null list.
    /// </summary>
    private DataManager() {
        for (int i = 0; i < clientStatusData.Length; i++)
        {
            clientStatusData[i] =2;
        }
        
        for (int i = 0; i < this.teamInfo.Length; ++i)
        {
            this.teamInfo[i] = new TeamInfoData();
        }
        for (int i = 0; i < this.TechChanllengeStudentData.Length; i++)
        {
            this.TechChanllengeStudentData[i] = new TechChanllengeStudentDataFromApp();
            // Each of the six student data entries gets its own zeroed 64-byte buffer.
            this.TechChanllengeStudentData[i].data_arr = new byte[64];
        }
        this.records = new List<int>();
        this.economyMap= new List<int>();
        // Slot 0 is the red team with id 1 and slot 1 the blue team with id 2; these names and ids
        // survive InitTeamInfoData, which resets only counters.
        teamInfo[0].team_id = 1;
        teamInfo[0].team_web_id = 1;
        teamInfo[0].team_name = "Red Team";
        teamInfo[0].college_name = "Red College";
        teamInfo[1].team_id = 2;
        teamInfo[1].team_web_id = 2;
        teamInfo[1].team_name = "Blue Team";
        teamInfo[1].college_name = "Blue College";

		InitDataManager ();
    }

    private static DataManager m_instance;
    /// <summary>
    /// Creates the object on the first read and returns that same object on every later read, so
    /// all callers share one set of fields.
    /// </summary>
    public static DataManager Instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new DataManager();
            return m_instance;
        }
    }

    /// <summary>
    /// Resets per-match data without touching names, ids, clock, rounds or winner fields:
    /// economyMap is emptied, then team counters, robot counters and finally the two global IDs are
    /// zeroed.
    /// </summary>
    public void InitDataManager()
    {

        this.economyMap.Clear();
        InitTeamInfoData();
        InitRobotData();
        InitGlobalData();
    }

    /// <summary>
    /// Only the counters are reset; score, totalHP, currentHP and the name fields keep their
    /// values, and the bound of 2 matches the length of teamInfo.
    /// </summary>
    public void InitTeamInfoData()
    {
        for (int i = 0; i < 2; ++i)
        {
            teamInfo[i].totalHurt = 0;
            teamInfo[i].warning1Count = 0;
            teamInfo[i].warning2Count = 0;
            teamInfo[i].warning3Count = 0;
            teamInfo[i].killNum = 0;
            teamInfo[i].bigRuneCount = 0;
            teamInfo[i].smallRuneCount = 0;
            teamInfo[i].shootNum = 0;
            teamInfo[i].deadNum = 0;
            teamInfo[i].assistNum = 0;
            teamInfo[i].rebornNum = 0;
        }
    }

    public void InitGlobalData()
    {
        weapfireID = 0;
        damangeSourceID = 0;
    }

    public void InitRobotData()
    {
        // Visits robot slots 1 to 18 only, so robots[0] and robots[19] are never reset, and a null
        // slot is passed over rather than created.
        for (int i = 1; i <= 18; i++)
        {

            if (robots[i] == null)
            {
                continue;
            }

            robots[i].deadNum = 0;
            robots[i].assistNum = 0;
            robots[i].killNum = 0;
            robots[i].rebornNum = 0;
            robots[i].bulletSum = 0;
            robots[i].golfSum = 0;
            // The warning credit is restored to 9 rather than zeroed like the other counters.
            robots[i].warningCredit = 9;
            robots[i].small_hit_num = 0;
            robots[i].big_hit_num = 0;
            robots[i].small_base_hit_num = 0;
            robots[i].big_base_hit_num = 0;
            robots[i].small_rune = 0;
            robots[i].big_rune = 0;
			robots [i].rescue_num = 0;


            // Writes indexes 0 to 19 of both hurt arrays, so each robot's arrays must hold at
            // least 20 elements or this throws IndexOutOfRangeException.
            for (int j = 0; j < 20; j++)
            {
                robots[i].robot_bullet_hurt[j] = 0;
                robots[i].robot_golf_hurt[j] = 0;
            }

            robots[i].warning2 = 0;
            robots[i].warning3 = 0;
        }
    }
}
//每一支队伍的统计数据
public class TeamInfoData
{
    public int team_id = 0;         //did
    public int team_web_id = 0;         //did
    public string team_name;     //dname
    public string team_draw;     //picture
    public string emblem;       //发送给客户端的学校logo，类似于队徽
    public string college_name;  //sname
    public string college_logo;  //picture

    public int score;       //得分
    public int totalHP;     //总血量
    public int totalHurt;   //总伤害

    public int currentHP;       //当前血量

    public int warning1Count;   //severity 1 的次数
    public int warning2Count;   // severity 2 的次数
    public int warning3Count;   //severity 3 的次数

    public int killNum;         //击杀数
    public int bigRuneCount;    //大符次数
    public int smallRuneCount;  //小符次数
    public int shootNum;    //击打次数
    public int deadNum;     //死亡次数
    public int assistNum;   //助攻次数
    public int rebornNum;   //复活次数
}

//机器人的结果，用于计算排名，写入数据库
public class RobotResultData
{
    public int robot_id;
    public int robot_type;
    public int cur_hp;
    public int max_hp;

    public int is_connected;     //比赛结束时是否处于连接状态
    public int is_joined;        //是否加入比赛

    public int dead_reason;       //死亡原因

    public int be_hited_val;    //被击中损失的hp
    public int shoot_num;       //击打次数
    public int kill_num;        //击杀次数
    public int dead_num;        //死亡次数
    public int assist_num;      //助攻次数
    public int reborn_num;      //复活次数
    public int cur_level;       //当前等级
    public int small_hit_num;       //小前哨战激活数
    public int big_hit_num;     //大前哨战激活数
    public int hit_base_bullet_num;      //打中基地17mm子弹的次数
    public int hit_base_golf_num;       //打中基地42mm子弹的次数
    public int warning2;
    public int warning3;       //死亡警告统计 对应显示在规则界面
}

//双方队伍比赛的统计数据，用于计算排名，写入数据库
public class TeamResultData
{
    public int score;   //比赛结果积分
    public int team_id;
    public int current_hp;
    public int total_hp;
    public int warning1;    //预警1统计
    public int warning2;    //预警2统计
    public int warning3;    //预警3统计
    public int kill_count;  //击杀数
    public int small_rune_count;    //小符数
    public int big_rune_count;      //大符数
    public int hits;    //对方信号塔 造成击打次数
    public int team_web_id=0;   //本地化数据填充
    public int shoot_num;   //击打次数
    public int reborn_num;  //复活次数
    public int assist_num;  //助攻次数
    public int dead_num;    //死亡次数
}

public class GameResultData
{
    public long GameID;

    public RobotResultData[] robotsData = new RobotResultData[20];
    public TeamResultData[] teamData = new TeamResultData[2];

    /// <summary>
    /// Unlike DataManager.robots, all 20 robot rows and both team rows are created here, so callers
    /// can write their fields without null checks.
    /// </summary>
    public GameResultData()
    {
        for (int i = 0; i < 20; ++i)
        {
            robotsData[i] = new RobotResultData();
        }

        for (int i = 0; i < 2; ++i)
        {
            teamData[i] = new TeamResultData();
        }
    }
}

/// <summary>
/// reason6, reason7 and reason8 hold the same text, so the text alone cannot tell those three cases
/// apart.
/// </summary>
public class WinReasonStr {
    public const string reason1 = "败方基地已被摧毁";
    public const string reason2 = "败方机器人已被全部歼灭";
    public const string reason3 = "时间到、按基地血量（再按总血量，总血量一样则平局）";
    public const string reason4 = "时间到、按总血量（总血量一样则平局）";
    public const string reason5 = "时间到，按基地血量判定";
    public const string reason6 = "主裁判手动判定胜负";
    public const string reason7 = "主裁判手动判定胜负";
    public const string reason8 = "主裁判手动判定胜负";
    public const string reason9 = "时间到，按总伤害血量判定";
    public const string reason10 = "败方基地掉线时间过长";
    public const string reason11 = "时间到、基地血量和总伤害一致，按总血量判定胜负";
}
