/*
 * A lazily created singleton that instantiates the main screen's UI prefabs from Resources under
 * the scene object "MainUI". The private constructor finds MainUI and its RobotsLeftFrame and
 * RobotsRightFrame children once, so Instance must first be read after that hierarchy exists.
 * CreateMainUI builds the standard widgets in a fixed sequence and then unloads unused assets. The
 * static helpers build message, confirm, timer and warning panels on demand, some of them through
 * PannelManager.
 */
using UnityEngine;

/// <summary>
/// 构建UI的工厂类
/// </summary>
public class UIWidgetFactory
{
    private const string prefabPath_GameProgressWidget = "Prefabs/GameProgress/GameProgressWidget";

    private const string prefabPath_RedTeamInfoWidget = "Prefabs/TeamInfoWidget/RedTeamInfoWidget";
    private const string prefabPath_BlueTeamInfoWidget = "Prefabs/TeamInfoWidget/BlueTeamInfoWidget";

    private const string prefabPath_ExceptionInfoWidget = "Prefabs/RobotExceptionWidget/ExceptionWidget";

    private const string prefabPath_RedRobotsWidget = "Prefabs/RobotInfo/RedRobotInfoWidget";

    private const string prefabPath_RobotItem = "Prefabs/RobotItem";

    private const string prefabPath_BlueRobotsWidget = "Prefabs/RobotInfo/BlueRobotInfoWidget";

    private const string prefabPath_GameControlWidget = "Prefabs/GameControlWidget/GameControlWidget";

    private const string prefabPath_EnvWidget = "Prefabs/EnvWidget/EnvDevWidget";

    private const string prefabPath_GMWidget = "Prefabs/GMWidget/GMWidget";

    private const string prefabPath_JudgeWidget = "Prefabs/JudgeWidget";

    private const string prefabPath_GameModeBtn = "Prefabs/GameMode/GameModeBtn";

    private const string prefabPath_GameSetBtn = "Prefabs/GameSet/GameSetBtn";

    private const string prefabPath_TimingWidget = "Prefabs/TimingWidget";

    public const string prefabPath_UploadGameResult = "Prefabs/SubPannelGSResult";

    public const string prefabPath_WarningPanelWidget = "Prefabs/WarningPanelWidget";

    public const string prefabPath_ExceptionPauseWidget = "Prefabs/SelfcheckExWidget/SelfcheckExceptionWidget";
    /// <summary>
    /// 主UI界面的参考对象
    /// </summary>
    private Transform m_mainUI;
    /// <summary>
    /// 左侧整体框体的坐标
    /// </summary>
    private Transform m_LeftFrame;
    /// <summary>
    /// 右侧整体框体的坐标
    /// </summary>
    private Transform m_RightFrame;

    /// <summary>
    /// Set on first Instance access without locking; the GameObject.Find it triggers must run on
    /// Unity's main thread in any case.
    /// </summary>
    private static UIWidgetFactory m_instance;

    private UIWidgetFactory()
    {
        // 获取主UI界面
        m_mainUI = GameObject.Find("MainUI").transform;
        // Transform.Find matches direct children of MainUI by name; the trailing .transform
        // returns the same Transform.
        m_LeftFrame = m_mainUI.Find("RobotsLeftFrame").transform;
        m_RightFrame = m_mainUI.Find("RobotsRightFrame").transform;
    }

    public static UIWidgetFactory Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new UIWidgetFactory();
            }
            return m_instance;
        }
    }
    /// <summary>
    /// 创建主界面对象
    /// </summary>
    public void CreateMainUI()
    {
        // Widgets are instantiated in this order, so later ones become later siblings under
        // MainUI, while the robot items go into the two grid frames instead of MainUI.
        CreateGameProgressWidget();
        CreateTeamInfoWidget();
        CreateExceptionInfoWidget();
        CreateRobotItems();
        CreateMapWidget();
        CreateGameControlWidget();
        CreateEnvWidget();
        CreateLogWidget();
        CreateGameModeBtn();
        CreateGameSetBtn();
        CreateUploadGSResultWidget();
        CreateSelfcheckExWidget();
        // UnloadUnusedAssets frees loaded assets that nothing references any more; it runs
        // asynchronously and its returned AsyncOperation is not awaited.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 创建游戏进度条对象
    /// </summary>
    public void CreateGameProgressWidget()
    {
        GameObject go = Resources.Load(prefabPath_GameProgressWidget) as GameObject;
        // With worldPositionStays false, the prefab keeps its own local position, rotation and
        // scale relative to MainUI.
        Object.Instantiate(go, m_mainUI, false);
    }

    /// <summary>
    /// 创建机器人信息界面
    /// </summary>
    public void CreateTeamInfoWidget()
    {
        // 红队信息
        GameObject go = Resources.Load(prefabPath_RedTeamInfoWidget) as GameObject;
        // Red and blue are separate prefabs; nothing in this method configures a team on them.
        Object.Instantiate(go, m_mainUI, false);

        // 蓝队信息
        GameObject go2 = Resources.Load(prefabPath_BlueTeamInfoWidget) as GameObject;
        Object.Instantiate(go2, m_mainUI, false);
    }

    /// <summary>
    /// 创建异常信息界面
    /// </summary>
    public void CreateExceptionInfoWidget()
    {
        GameObject go = Resources.Load(prefabPath_ExceptionInfoWidget) as GameObject;
        Object.Instantiate(go, m_mainUI, false);
    }

    /// <summary>
    /// 创建地图视角相关对象
    /// </summary>
    public void CreateMapWidget()
    {

    }

    /// <summary>
    /// 创建上传数据的界面
    /// </summary>
    public void CreateUploadGSResultWidget()
    {
        GameObject go = Resources.Load(prefabPath_UploadGameResult) as GameObject;
        Object.Instantiate(go, m_mainUI, false);
    }

    /// <summary>
    /// 创建自检异常提示的界面
    /// </summary>
    public void CreateSelfcheckExWidget()
    {
        GameObject go = Resources.Load(prefabPath_ExceptionPauseWidget) as GameObject;
        Object.Instantiate(go, m_mainUI, false);
    }

    /// <summary>
    /// 创建机器人详细数据对象
    /// </summary>
    public void CreateRobotItems()
    {
        GameObject itemObj = null;
        Robot_Item item = null;
        RobotManager RobotMgr = RobotManager.Instance;

        // 获取排布组件
        SpriteGrid LeftGrid = m_LeftFrame.GetComponent<SpriteGrid>();
        SpriteGrid RightGrid = m_RightFrame.GetComponent<SpriteGrid>();

        // 加载预制
        GameObject prefabObj = (GameObject)Resources.Load(prefabPath_RobotItem);

        // 创建左侧的机器人
        for (int i = 1; i <= 8; i++)
        {
            // 创建对象
            itemObj = GameObject.Instantiate<GameObject>(prefabObj, m_LeftFrame, false);
            // AddItem assigns the slot right after creation in id order, so id 1 takes slot 1 and
            // id 8 takes slot 8.
            LeftGrid.AddItem(itemObj);
            // 初始化机器人的信息显示
            item = itemObj.GetComponent<Robot_Item>();
            // Ids run 1..8 on the left and 11..18 on the right. The same id indexes
            // RobotManager.robot_Items, so it must accept index 18, and indices 9 and 10 are
            // skipped by this method.
            item.SetRobotID(i);
            RobotMgr.robot_Items[i] = item;
        }

        // 创建右侧的机器人
        for (int i = 11; i <= 18; i++)
        {
            // 创建对象
            itemObj = GameObject.Instantiate<GameObject>(prefabObj, m_RightFrame, false);
            // Right-side slots restart at 1, so id 11 takes the first slot of the right grid.
            RightGrid.AddItem(itemObj);
            // 初始化机器人的信息显示
            item = itemObj.GetComponent<Robot_Item>();
            item.SetRobotID(i);
            RobotMgr.robot_Items[i] = item;
        }
    }

    /// <summary>
    /// 创建游戏控制器界面
    /// </summary>
    public void CreateGameControlWidget()
    {
        GameObject go = Resources.Load(prefabPath_GameControlWidget) as GameObject;
        Object.Instantiate(go, m_mainUI, false);
    }

    /// <summary>
    /// 创建环境控制框体界面
    /// </summary>
    public void CreateEnvWidget()
    {
        GameObject go = Resources.Load(prefabPath_EnvWidget) as GameObject;
        Object.Instantiate(go, m_mainUI, false);
    }

    /// <summary>
    /// 创建日志界面
    /// </summary>
    public void CreateLogWidget()
    {

    }

    /// <summary>
    /// 创建GM指令界面
    /// </summary>
    public GameObject CreateGMWidget()
    {
        GameObject go = Resources.Load(prefabPath_GMWidget) as GameObject;
        // These on-demand creators start the unload before instantiating and return the new
        // instance to the caller.
        Resources.UnloadUnusedAssets();
        return Object.Instantiate(go, m_mainUI, false);
    }

    /// <summary>
    /// 加载游戏模式切换的按钮
    /// </summary>
    public void CreateGameModeBtn()
    {
        GameObject go = Resources.Load(prefabPath_GameModeBtn) as GameObject;
        GameObject.Instantiate(go, m_mainUI, false);
    }

    /// <summary>
    /// 加载比赛开始按钮
    /// </summary>
    public void CreateGameSetBtn()
    {
        GameObject go = Resources.Load(prefabPath_GameSetBtn) as GameObject;
        GameObject.Instantiate(go, m_mainUI, false);
    }

    /// <summary>
    /// 创建判罚信息界面
    /// </summary>
    /// <param name="stringIndex">格式化字符串的数组下标</param>
    public GameObject CreateJudgeWidget(int stringIndex)
    {
        // 检查是否已经读取前置字段
        if (DataManager.Instance.judgeCommentArr == null)
        {
            return null;
        }
        // 检查前置字段是否超出索引
        if (stringIndex < 0 || stringIndex >= DataManager.Instance.judgeCommentArr.Length)
        {
            return null;
        }
        // 检查前置字段是否为空值
        if (DataManager.Instance.judgeCommentArr[stringIndex] == null)
        {
            return null;
        }

        GameObject go = Resources.Load(prefabPath_JudgeWidget) as GameObject;
        return GameObject.Instantiate(go, m_mainUI, false);
    }

    /// <summary>
    /// 显示消息框
    /// </summary>
    /// <param name="msg"></param>
    public static GameObject ShowMessageBox(string msg)
    {
        // 创建提示框
        GameObject go = PannelManager.CreatePannel("Prefabs/PannelWidget/MessageBox");

        MessageBox messageBox = go.GetComponent<MessageBox>();

        messageBox.SetMessage(msg);

        return go;
    }

    /// <summary>
    /// 显示消息框
    /// </summary>
    public static GameObject ShowMessageBox(string format, params object[] formatList)
    {
        // The message is formatted before display, and a placeholder index beyond formatList's
        // length throws FormatException.
        string msg = string.Format(format, formatList);
        return ShowMessageBox(msg);
    }

    /// <summary>
    /// 点击确定后发送信息的提示框
    /// </summary>
    /// <param name="text"></param>
    /// <param name="order"></param>
    public static GameObject ConfirmOrder(string text, string order)
    {
        // 创建消息框
        GameObject go = PannelManager.CreatePannel("Prefabs/PannelWidget/ConfirmWidget");
               
        ConfirmWidget confirm = go.GetComponent<ConfirmWidget>();

        // SetWidget takes the order first and the text second, the reverse of ConfirmOrder's
        // parameter order.
        confirm.SetWidget(order, text);

        return go;
    }
    /// <summary>
    /// 点击确定后发送信息的提示框
    /// </summary>
    /// <param name="textFormat"></param>
    /// <param name="orderFormat"></param>
    /// <param name="formatList"></param>
    public static GameObject ConfirmOrder(string textFormat, string orderFormat, params object[] formatList)
    {
        // The same formatList fills both strings, so text and order share placeholders; a
        // textFormat of "Robot {0}" and an orderFormat of "{0}" with argument 5 give "Robot 5" and
        // "5".
        string order = string.Format(orderFormat, formatList);
        string text = string.Format(textFormat, formatList);
        return ConfirmOrder(text, order);
    }

    /// <summary>
    /// 创建计时器界面
    /// </summary>
    /// <returns></returns>
    public static GameObject CreateTimingWidget()
    {
        // Static creators reach m_mainUI through Instance, so their first use also constructs the
        // factory.
        GameObject go = Resources.Load(prefabPath_TimingWidget) as GameObject;
        Resources.UnloadUnusedAssets();
        // 创建对象
        return GameObject.Instantiate(go, Instance.m_mainUI, false);
    }

    /// <summary>
    /// Builds the warning panel the same way as the timer, under MainUI.
    /// </summary>
    public static GameObject CreateWarningPanel()
    {
        GameObject go = Resources.Load(prefabPath_WarningPanelWidget) as GameObject;
        Resources.UnloadUnusedAssets();
        // 创建对象
        return GameObject.Instantiate(go, Instance.m_mainUI, false);
    }
}
