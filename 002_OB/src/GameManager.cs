/*
 * Builds the game's single process-wide manager. Its private constructor creates every other
 * manager by reading each one's Instance property, so the first read of GameManager.Instance
 * creates them all in the order written. Along the way it logs whether the game is a simulator or
 * a real match. Only in match or group match mode does it also create the system manager.
 */
using System.Net.Sockets;
using Google.Protobuf;
using Google.Protobuf.Collections;

public class GameManager : GameServiceObject
{
    private static GameManager m_instance;
    public static GameManager Instance
    {
        get
        {
            // Created lazily on first read; later reads return the same object.
            if (m_instance == null)
            {
                m_instance = new GameManager();
            }
            return m_instance;
        }
    }

    private float m_frameTime = 0.0f;
    private int m_frameCount = 0;
    private int m_passTime = 0;

    private GameManager()
    {
        // 初始化配置
        RobotConfigTabFactory robotTabfactory = RobotConfigTabFactory.Instance;
        ConfigManager cm = ConfigManager.Instance;

        RobotFactory robotFactory = RobotFactory.Instance;
        EnvManager em = EnvManager.Instance;

        // 初始化 相关管理器
        BuffFactory buffFactory = BuffFactory.Instance;
        RobotManager robotManager = RobotManager.Instance;

        GMManager robotGm = GMManager.Instance;

        ChallengeManager challengeManager = ChallengeManager.Instance;
        GameProgress gp = GameProgress.Instance;

        // ServerClientManager是跨服服务器与服务器之间互相连接的管理器；
        ServerClientManager serverClientMgr = ServerClientManager.Instance;
        DataSyncManager dsm = DataSyncManager.Instance;
        OBManager obMgr = OBManager.Instance;
 
        // 回放管理器record
        RecordManager recordMgr = RecordManager.Instance;
        RobotCommunicationManager robotComMgr = RobotCommunicationManager.Instance;

        StudentInterface studentInter = StudentInterface.Instance;

        // 应该都是做模拟器使用的
        if (DataManager.Instance.GameStyle == (int) GameStyleDef.Simulator)
        {
            // 裁判系统通信管理器
            NetObjectManager netObjectMgr = NetObjectManager.Instance;
            
            Shell.LogSuc_Game(LogType.Log_All, 0, "**************************** 当前比赛是：模拟器比赛 ****************************");
        }
        else
        {
            Shell.LogSuc_Game(LogType.Log_All, 0, "**************************** 当前比赛是：  真实比赛 ****************************");
        }

        Shell.LogWarning_Game(LogType.Log_All, 0, "当前服务器版本：5.0.0.12");

        /// 裁判系统内没有系统管理器，所以这里做一下判断
        if (cm.GetGameMode() == (int)GameModeDef.MatchMode || cm.GetGameMode() == (int)GameModeDef.GroupMatchMode)
        {
            GameSystemManager gameSystemMgr = GameSystemManager.Instance;
        }

    }

    public override void OnDestroy()
    {
    }

    public override void Update()
    {
    }

    private void OnFPS()
    {
        m_frameTime += GameService.deltaTime;
        if (m_frameTime > 1.0f)
        {
            m_frameTime -= 1.0f;
            ++m_passTime;

            Shell.LogWarning_Debug(LogType.Log_GameProc, 0, "FPS : {0}", (float)m_frameCount / (float)m_passTime);
        }
        ++m_frameCount;
    }
}
