/*
 * Holds the client's view of the match in one lazily created DataManager reached through Instance,
 * together with constants for the login endpoint and the login states. The constructor allocates
 * the per-robot, per-team and per-station objects up front and then loads numbered referee comment
 * lines from a text file. Per-team arrays have three slots and are filled by TeamSide value, which
 * leaves slot 0 unused. Other code reads and writes these public fields directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class DataManager
{
    static DataManager m_instance;

    //服务器UIID
    public const int ServeruiID = 111;

    //本地IP地址
    public const string LOGIN_IP_LOCAL_ADDR = "127.0.0.1";
    public const string LOGIN_IP_REMOTE_ADDR = "192.168.0.8";
    //登录服务器端口
    public const int LOGIN_PORT = 15862;

    /// <summary>
    /// Login states count up from 0: NORMAL is 0, LOGINED is 1 and DISCONNECTED is 2. GameManager
    /// keeps retrying the connection while LoginStatus is anything but LOGINED.
    /// </summary>
    public const int LOGIN_STATUS_NORMAL = 0; //正常初始状态
    public const int LOGIN_STATUS_LOGINED = LOGIN_STATUS_NORMAL + 1; //  登录状态 未登录时 为 0 可以发起请求
    public const int LOGIN_STATUS_DISCONNECTED = LOGIN_STATUS_LOGINED + 1; // 断网/重连 1  可以发起请求
    /// <summary>
    /// Gives the length of records, one entry per MatchRound value below MAX.
    /// </summary>
    public const int MAXGAMEROUND = (int)MatchRound.MAX;

    public string[] judgeCommentArr;
    public string Version = "5.0.0.12";

    /// <summary>
    /// Starts at 0, which is NORMAL. NetManager sets it to LOGINED on a successful login reply and
    /// back to NORMAL on disconnect.
    /// </summary>
    public int LoginStatus;

    public int logsType = (int)logType.notice_logerror;  //日志类型
    public int winMode = (int)WinMode.wm_unknow;          //胜利模式

    /// <summary>
    /// Slot 0 is empty, so the first name sits at index 1; index 5 holds "Battle".
    /// </summary>
    public string[] progressText = new string[] { string.Empty, "Free", "Pro", "Check", "Start", "Battle", "Validate", "Win" };

    //倒计时
    public float passTime;
    public float leftTime;
    public int progress;
    public bool isPaused;

    //双方HP
    public float red_AllHP;
    public float blue_AllHP;

    //能量机关参数
    public float powerThreashold;
    public int redBaseHP;
    public int blueBaseHP;
    public byte redBaseInDefence;//基地护盾
    public byte blueBaseInDefence;

    //模块状态
    public RobotModuleStatus[] robotsModule;

    //--------------------机器人等-----------------
    public RobotData[] robots = new RobotData[(int)ClientID.CLIENT_ROBOT_MAX - (int)ClientID.CLIENT_ROBOT_MIN + 1];

    //机器人功率数组
    public Queue<Vector2>[] robotsPower = new Queue<Vector2>[(int)ClientID.CLIENT_ROBOT_MAX - (int)ClientID.CLIENT_ROBOT_MIN + 1];


    //机器人队列长度集合 (beta)
    public Queue<Vector2> powerThreashlodSeries = new Queue<Vector2>(200);


    //基地护甲模块状态
    public RobotModuleStatus RedBaseModule = new RobotModuleStatus();
    public RobotModuleStatus BlueBaseModule = new RobotModuleStatus();

    //0金币，1飞镖，2关卡
    public int totalRound;
    public int currentRound;
    /// <summary>
    /// Sized by MatchRound.MAX, the same value as MAXGAMEROUND.
    /// </summary>
    public int[] records = new int[(int)MatchRound.MAX];

    //仿真
    public int GameMode;

    //第一滴血
    public bool firstBlood;

    //---------------------战队双方-----------------
    public TeamInfoData[] teamInfos = new TeamInfoData[2];

    //--------------------------------------------结算星榜界面-------------------------------
    public ResultDataInfo ResultInfo = new ResultDataInfo();

    //--------------------行为---------
    public AttackRuneStatus[] attackRuneStatus = new AttackRuneStatus[3];//1红方，2蓝方
    public MagazineStatus[] magazineStatus = new MagazineStatus[3];
    /// <summary>
    /// Sized MAX minus MIN plus one so every StationPos value from MIN to MAX has a slot.
    /// </summary>
    public SupplyStatusSync[] supplyStatus = new SupplyStatusSync[(int)StationPos.MAX - (int)StationPos.MIN + 1]; //飞坡暂时没用到
    public RuneSync[] runeInfo = new RuneSync[3];
    public ElevatorSync elevatorInfo = new ElevatorSync();
    public AirportSync[] airportInfo = new AirportSync[3];//1红方，2蓝方
    public SafetySync[] safetyInfo = new SafetySync[3];
    /// <summary>
    /// 烽火台
    /// </summary>
    public FirePointStatus[] firePointStatus = new FirePointStatus[3];
    /// <summary>
    /// 基地的各种设备
    /// </summary>
    public BaseRobotDevStatus[] baseRobotDevStatus = new BaseRobotDevStatus[3];
    // 地面灯状态
    public byte[] groundLightStatus = new byte[10];


    //--------------------状态---------
    public bool[] hasRuneException = new bool[3];
    public bool[] hasBaseException = new bool[3];
    public bool[] hasMagazineException = new bool[3];
    public bool hasRobotException;

    //GM格式化命令全局
    public LinkedList<string> gm_commentLink = new LinkedList<string>();

    //设备在线发现 0--offline 1--online 2--init
    public int[] clientStatusData = new int[(int)ClientID.CLIENT_ROBOT_MAX + 1];


    //ICRA专用比赛结果
    public ICRAResultSync ICRAResult = new ICRAResultSync();

    #region 构造函数
    /// <summary>
    /// Runs once, on the first access to Instance.
    /// </summary>
    private DataManager()
    {
        // The count is MAX minus MIN plus one; ids 1 to 7, for example, give seven slots. Each
        // slot gets a RobotData.
        for (int i = 0; i < (int)ClientID.CLIENT_ROBOT_MAX - (int)ClientID.CLIENT_ROBOT_MIN + 1; ++i)
        {
            robots[i] = new RobotData();
        }

        // teamInfos has only the two slots 0 and 1, unlike the three-slot per-team arrays.
        for (int i = 0; i < 2; ++i)
        {
            teamInfos[i] = new TeamInfoData();
        }

        // Starts at 1 because slot 0 of these three-slot arrays is unused. A TeamSide.MAX above 2
        // would run past the end.
        for (int i = 1; i <= (int)TeamSide.MAX; ++i)
        {
            attackRuneStatus[i] = new AttackRuneStatus();
            magazineStatus[i] = new MagazineStatus();
            firePointStatus[i] = new FirePointStatus();
            baseRobotDevStatus[i] = new BaseRobotDevStatus();
        }

        // Only the RED and BLUE positions get objects in runeInfo, airportInfo and safetyInfo.
        runeInfo[(int)TeamSide.RED] = new RuneSync();
        runeInfo[(int)TeamSide.BLUE] = new RuneSync();

        airportInfo[(int)TeamSide.RED] = new AirportSync();
        airportInfo[(int)TeamSide.BLUE] = new AirportSync();

        safetyInfo[(int)TeamSide.RED] = new SafetySync();
        safetyInfo[(int)TeamSide.BLUE] = new SafetySync();

        // Only these four stations get an object; any other StationPos slot in supplyStatus stays
        // null.
        supplyStatus[(int)StationPos.LtFeipo] = new SupplyStatusSync();
        supplyStatus[(int)StationPos.LfFeipo] = new SupplyStatusSync();
        supplyStatus[(int)StationPos.LbFeipo] = new SupplyStatusSync();
        supplyStatus[(int)StationPos.RtFeipo] = new SupplyStatusSync();

        // The array is sized CLIENT_ROBOT_MAX + 1, so an index equal to CLIENT_ROBOT_MAX is in
        // range. All entries start at 2.
        for (int i = 0; i < clientStatusData.Length; ++i)
        {
            clientStatusData[i] = 2;
        }

        for (int i = 0; i < robotsPower.Length; ++i)
        {
            // 120 is only the starting capacity; a Queue grows past it unless callers dequeue.
            robotsPower[i] = new Queue<Vector2>(120);
        }

        // Runs last. A missing comment file leaves judgeCommentArr null, so readers must check it.
        InitJudgeComment();
    }
    #endregion

    //get instance
    public static DataManager Instance
    {
        get
        {
            if (m_instance == null) m_instance = new DataManager();
            return m_instance;
        }
    }

    //判罚语录
    private void InitJudgeComment()
    {
        string path = Path.Combine(Application.dataPath, "StreamingAssets/JudgeComment.txt");
        if (!File.Exists(path))
        {
            return;
        }

        string[] literalArr = File.ReadAllLines(path, Encoding.UTF8);
        // One slot more than the line count, so a file of N lines numbered 1 to N fits; 10 lines
        // give indexes 0 to 10. Numbers that never appear leave their slots null.
        judgeCommentArr = new string[literalArr.Length + 1];
        for (int i = 0; i < literalArr.Length; i++)
        {
            // A line such as "12、text" splits on the ideographic comma into index 12 and "text".
            // Only the part after the first such comma is kept.
            string[] splitArr = literalArr[i].Split('、');
            if (splitArr.Length <= 1)
            {
                continue;
            }

            // Lines whose first character is not a digit are skipped, which also rules out
            // negative indexes.
            char ch = splitArr[0][0];
            if (ch < '0' || ch > '9')
            {
                continue;
            }

            int index;
            // A number that does not parse or is too large, such as 50 in a 10-line file, is
            // skipped. A repeated number overwrites the earlier text.
            if (!int.TryParse(splitArr[0], out index) || index >= judgeCommentArr.Length)
            {
                continue;
            }

            judgeCommentArr[index] = splitArr[1];
        }
    }
}

public class TeamInfoData
{
    public int team_id;                 //编号
    public string team_name = "";          //战队名
    public string team_draw;            //旗帜
    public string emblem;               //队徽
    public string college_name = "";        //高校名
    public string college_logo;         //高校logo
    public int score;                   //赛制得分
    public int totalHP;                 //总血量
    public int totalHurt;               //伤害统计
    public int currentHP;               //当前所有机器人的血量
    public int warning1Count;           //一级预警次数
    public int warning2Count;           //二级预警次数
    public int warning3Count;           //三级预警次数
}

public class RobotModuleStatus
{
    public byte strike0;//前可见光
    public byte strike1;//左可见光
    public byte strike2;//右可见光
    public byte strike3;//后可见光
    public byte strike4;//顶部可见光
    public byte strike5;
    public byte strike6;
    public byte strike7;

    public byte shooter0;//前左
    public byte shooter1;//前右
    public byte shooter2;//大发射机构
}
