/*
 * Runs GM text commands. OnGMCommand decodes the command bytes as UTF-8 and cuts them at the first
 * NUL. ParseCommand splits the text on spaces, and ExcuteCommand lowercases the first token and
 * looks it up in the table that Start builds. The matching handler gets the whole token array, so
 * its arguments start at index 1. Handlers change robots through RobotManager, jump the match
 * phase through GameProgress.SetState, or touch field devices, data and config. One SimulateHit
 * instance at a time is driven from Update.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

/// <summary>
/// 用于处理非标准赛模块的GM指令
/// </summary>
public class GMManager : GameServiceObject
{
    private static GMManager m_instance;

    private RobotManager m_robotMgr;
    /// <summary>
    /// At most one hit simulation exists. StartSimulateHit replaces it, EndSimulateHit clears it,
    /// and Update ticks it every frame.
    /// </summary>
    private SimulateHit m_simulateHit;
    private DataManager m_dateMgr;
    /// <summary>
    /// Maps a lowercase command token to an Action&lt;string[]&gt; that receives the full token
    /// array, command name included.
    /// </summary>
    private Dictionary<string, Delegate> m_gmDic;


    public static GMManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GMManager();
            }
            return m_instance;
        }
    }

    private GMManager()
    {

    }
    public override void Start()
    {
        AddEvent(ProtoDef.GMCommand, OnGMCommand);
        m_robotMgr = RobotManager.Instance;
        m_dateMgr = DataManager.Instance;

        m_gmDic = new Dictionary<string, Delegate>();

        // Lookups use the lowercased first token, so every key has to be lowercase. Dictionary.Add
        // throws on a duplicate key, so Start may build this table only once.
        m_gmDic.Add("-kill", new Action<string[]>(KillRobotDel));
        m_gmDic.Add("-killall", new Action<string[]>(KillAllRobotDel));
        m_gmDic.Add("-reset", new Action<string[]>(ReSetRobotDel));
        m_gmDic.Add("-resetall", new Action<string[]>(ReSetAllRobotDel));
        m_gmDic.Add("-resurgence", new Action<string[]>(Resurgence));
        m_gmDic.Add("-find", new Action<string[]>(FindRobotDel));
        m_gmDic.Add("-findall", new Action<string[]>(FindAllRobot));

        m_gmDic.Add("-kickrobot", new Action<string[]>(KickRobotDel));
        m_gmDic.Add("-kickallrobot", new Action<string[]>(KickAllRobotDel));
        m_gmDic.Add("-kickclient", new Action<string[]>(KickClient));
        m_gmDic.Add("-kickallclient", new Action<string[]>(KickAllClient));


        m_gmDic.Add("-addbuff", new Action<string[]>(AddBuffToRobotDel));
        m_gmDic.Add("-rmbuff", new Action<string[]>(RemoveBuffToRobotDel));
        m_gmDic.Add("-clearbuff", new Action<string[]>(RemoveAllBuffToRobotDel));

        m_gmDic.Add("-hitsmall", new Action<string[]>(StartSimulateHitDel));
        m_gmDic.Add("-hitbig", new Action<string[]>(StartSimulateBigHitDel));

        m_gmDic.Add("-query", new Action<string[]>(QueryRobotInfo));
        m_gmDic.Add("-queryall", new Action<string[]>(QueryAllRobotInfo));

        m_gmDic.Add("-upgrade", new Action<string[]>(OnRobotUpgrade));
        m_gmDic.Add("-amorlife", new Action<string[]>(OnAmorLifeQuery));
        m_gmDic.Add("-shock", new Action<string[]>(OnChassisShock));
        m_gmDic.Add("-resetbaseamor", new Action<string[]>(OnRestartBaseAmor)); //重置基地护甲

        m_gmDic.Add("-free", new Action<string[]>(FreeGame));
        m_gmDic.Add("-pre", new Action<string[]>(PrepareGame));
        m_gmDic.Add("-check", new Action<string[]>(SelfCheckGame));
        m_gmDic.Add("-start", new Action<string[]>(StartGame));
        m_gmDic.Add("-pause", new Action<string[]>(PauseGame));
        m_gmDic.Add("-resume", new Action<string[]>(ResumeGame));
        m_gmDic.Add("-battle", new Action<string[]>(StartBattle));
        m_gmDic.Add("-validate", new Action<string[]>(ValidateGame));
        m_gmDic.Add("-win", new Action<string[]>(JudgeWinDirect));
        m_gmDic.Add("-warning", new Action<string[]>(Warning));
        m_gmDic.Add("-credit", new Action<string[]>(Credit));
        m_gmDic.Add("-sendmsgtoall", new Action<string[]>(SendMsgToAll));
        m_gmDic.Add("-sendmsgtoteam", new Action<string[]>(SendMsgToTeam));
        m_gmDic.Add("-sendmsgtoclient", new Action<string[]>(SendMsgToClient));
        m_gmDic.Add("-magzine", new Action<string[]>(Magazine));
        m_gmDic.Add("-rune", new Action<string[]>(Rune));
        m_gmDic.Add("-basedev", new Action<string[]>(BaseDevControl));

        m_gmDic.Add("-mode", new Action<string[]>(OnGameMode));
        // This key has no leading dash, so the command is matched only when typed as winmode.
        m_gmDic.Add("winmode", new Action<string[]>(OnGameWinMode));

        m_gmDic.Add("-down", new Action<string[]>(OnTestDownDelay));
        m_gmDic.Add("-up", new Action<string[]>(OnTestUpDelay));

        m_gmDic.Add("-resetround", new Action<string[]>(OnResetRound));
        m_gmDic.Add("-mapoffset", new Action<string[]>(OnMapOffset));

        m_gmDic.Add("-queryclient", new Action<string[]>(OnClientVersionQuery));

        m_gmDic.Add("-gslogin", new Action<string[]>(OnGameSystemLogin));

        m_gmDic.Add("-logweb", new Action<string[]>(OnOpenLogWeb));
    }

    public override void Update()
    {
        // Nothing happens between simulations, because EndSimulateHit sets the field back to null.
        if (m_simulateHit != null)
        {
            m_simulateHit.Update();
        }
    }

    private void OnGMCommand(RecvProtoEvent ev)
    {
        GameMangerCommand gmc = ev.proto as GameMangerCommand;
        // The raw command bytes are decoded as UTF-8 before any parsing.
        String str = Encoding.UTF8.GetString(gmc.cmd);
        ParseCommand(str);
    }

    private void ParseCommand(String strcmd)
    {
        // The command arrives in a fixed-size byte buffer, and the padding after the text is NUL.
        // For example "-kill 3\0\0" becomes "-kill 3". A NUL at position 0 gives index 0, which
        // leaves the string unchanged.
        int index = strcmd.IndexOf('\0');
        if (index > 0)
            strcmd = strcmd.Substring(0, index);
        // Splitting on single spaces keeps empty tokens. For example "-kill  3" gives ["-kill",
        // "", "3"], so arguments need exactly one space between them.
        String[] paramArr = strcmd.Split(' ');
        ExcuteCommand(paramArr);
    }
    private void ExcuteCommand(params string[] paramArr)
    {
        // Only the command token is lowercased; arguments keep their case, which matters to the
        // case-sensitive "red"/"blue" checks below.
        string cmd = paramArr[0].ToLower();
        // Unknown commands are ignored without any log.
        if (m_gmDic.ContainsKey(cmd))
        {
            Delegate dele = m_gmDic[cmd];
            if (dele != null)
            {
                try
                {
                    // The array is wrapped in object[] so that it binds to the single string[]
                    // parameter instead of being spread out as separate arguments. A handler
                    // exception, such as a FormatException from int.Parse, arrives wrapped in
                    // TargetInvocationException and is printed, not rethrown. A bad command
                    // therefore aborts only itself.
                    dele.DynamicInvoke(new object[] { paramArr });
                }
                catch (Exception e)
                {
                    Utility.PrintException(e);
                }
            }
        }
    }

    private void KillRobotDel(string[] paramArr)
    {
        if (paramArr.Length < 1)
            return;
        int id = int.Parse(paramArr[1]);
        // Ids outside 0 to Robot_Max-1 and empty slots are ignored.
        if (id < 0 || id >= (int)eRobotID.Robot_Max)
            return;
        Robot robot = m_robotMgr.robots[id];
        if (robot == null)
            return;
        // The server-kill path sets a death substate that Resurgence later checks before allowing
        // a revive.
        robot.Proc_ServerKill();
    }

    private void KillAllRobotDel(string[] paramArr)
    {
        int count = m_robotMgr.robots.Length;
        // Every non-null slot in the robot array is killed, whatever its team.
        for (int i = 0; i < count; i++)
        {
            Robot robot = m_robotMgr.robots[i];
            if (robot == null)
            {
                continue;
            }
            robot.Proc_ServerKill();
        }
    }

    private void ReSetRobotDel(string[] paramArr)
    {
        if (paramArr.Length < 1)
            return;
        int id = int.Parse(paramArr[1]);
        // The id goes to InitRobotByID with no range check here.
        m_robotMgr.InitRobotByID(id);
    }

    private void ReSetAllRobotDel(string[] paramArr)
    {
        m_robotMgr.InitRobots();
    }

    private void Resurgence(string[] paramArr)
    {
        if (paramArr.Length < 2)
            return;
        int id = int.Parse(paramArr[1]);
        if (id < 0 || id >= m_robotMgr.robots.Length || m_robotMgr.robots[id] == null)
            return;
        // A robot killed by the server stays dead; the warning is logged instead of reviving it.
        if (m_robotMgr.robots[id].m_rdata.m_robotStateMachine.DEATHSUBSTATE == (int)RobotDeathState.Kill)
        {
            Shell.LogWarning_Game(LogType.Log_GameProc, 0, "服务器杀死，不予复活!");
        }
        else
            m_robotMgr.robots[id].Resurgence();
    }

    private void FindRobotDel(string[] paramArr)
    {
        if (paramArr.Length < 1)
            return;
        int id = int.Parse(paramArr[1]);
        m_robotMgr.FindRobot(id);
    }

    private void FindAllRobot(string[] paramArr)
    {
        // With exactly one argument, "red" or "blue" (case-sensitive) limits the search to that
        // team, and any other word does nothing. With no argument or with several arguments, every
        // robot is searched.
        if (paramArr.Length == 2)
        {
            if (String.Equals(paramArr[1], "red"))
                m_robotMgr.FindRobot((int)eDstUserID.Team_Red);
            else if (String.Equals(paramArr[1], "blue"))
                m_robotMgr.FindRobot((int)eDstUserID.Team_Blue);
        }
        else
        {
            if (paramArr.Length < 1)
                return;
            m_robotMgr.FindRobot((int)eDstUserID.All);
        }
    }

    private void KickRobotDel(string[] paramArr)
    {
        if (paramArr.Length < 1)
            return;
        int id = int.Parse(paramArr[1]);
        m_robotMgr.KickRobot(id);
    }

    private void KickAllRobotDel(string[] paramArr)
    {
        // eDstUserID.All is used as a broadcast target id instead of a single robot.
        m_robotMgr.KickRobot((int)eDstUserID.All);
    }

    private void KickClient(string[] paramArr)
    {
        if (paramArr.Length < 1)
            return;
        int id = int.Parse(paramArr[1]);
        m_robotMgr.KickClient(id);
    }

    private void KickAllClient(string[] paramArr)
    {
        // Targets every client through the eDstUserID.Client group id.
        m_robotMgr.KickClient((int)eDstUserID.Client);
    }

    private void AddBuffToRobotDel(string[] paramArr)
    {
        if (paramArr.Length < 2)
            return;
        // Buff commands take the robot id first and then the buff id, for example "-addbuff 3 12".
        int robotId = int.Parse(paramArr[1]);
        int buffId = int.Parse(paramArr[2]);
        m_robotMgr.AddBuffInTop(robotId, buffId);
    }

    private void RemoveBuffToRobotDel(string[] paramArr)
    {
        if (paramArr.Length < 2)
            return;
        int robotId = int.Parse(paramArr[1]);
        int buffId = int.Parse(paramArr[2]);
        m_robotMgr.RemoveBuffInTop(robotId, buffId);
    }

    private void RemoveAllBuffToRobotDel(string[] paramArr)
    {
        if (paramArr.Length < 1)
            return;
        int robotId = int.Parse(paramArr[1]);
        m_robotMgr.ClearBuffInTop(robotId);
    }

    private void StartSimulateHitDel(string[] paramArr)
    {
        if (paramArr.Length < 2)
            return;
        int robotID = int.Parse(paramArr[1]);
        int hitNum = int.Parse(paramArr[2]);
        // Small and big hits share StartSimulateHit and differ only in the damage type passed.
        StartSimulateHit((int)eDamageType.BulletSmall, robotID, hitNum);
    }

    private void StartSimulateBigHitDel(string[] paramArr)
    {
        if (paramArr.Length < 2)
            return;
        int robotID = int.Parse(paramArr[1]);
        int hitNum = int.Parse(paramArr[2]);
        StartSimulateHit((int)eDamageType.BulletBig, robotID, hitNum);
    }

    private void QueryRobotInfo(string[] paramArr)
    {
        if (paramArr.Length<1)
        {
            return;
        }
        int robotid = int.Parse(paramArr[1]);

        m_robotMgr.OnQueryRobotInfo(robotid);
    }

    private void QueryAllRobotInfo(string[] paramArr)
    {
        Shell.LogWarning_Debug(LogType.Log_GameProc, 0, "GMCommand : QueryAllRobotInfo");
        m_robotMgr.OnQueryRobotInfo((int)eDstUserID.All);
    }

    private void OnRobotUpgrade(string[] paramArr)
    {
        if (paramArr.Length < 3)
            return;
        int id = int.Parse(paramArr[1]);
        // Experience is parsed as a float with the current culture. For example "-upgrade 3 50"
        // adds 50 experience to robot 3, and out-of-range or empty slots are skipped.
        float exp = float.Parse(paramArr[2]);
        if (id < 0 || id >= m_robotMgr.robots.Length || m_robotMgr.robots[id] == null)
            return;
        m_robotMgr.robots[id].AddExp(exp);
    }

    private void OnAmorLifeQuery(string[] paramArr)
    {
        // Exactly one argument, the robot id, is required; any other count is ignored.
        if (paramArr.Length != 2)
        {
            return;
        }

        int robotid = int.Parse(paramArr[1]);
        m_robotMgr.OnQueryAmorLife(robotid);

        Shell.LogInfo_Game(LogType.Log_Robot, robotid, "装甲寿命查询{0}号机器人", robotid);
    }

    private void OnRestartBaseAmor(string[] paramArr)
    {
        Shell.LogInfo_Game(LogType.Log_All, 0, "重置基地装甲");
        // Both base slots are reset together: Robot_End_Red and Robot_End_Blue, the ids whose
        // death ends the battle in the base-priority mode of GameProgress.
        m_robotMgr.OnRestartBaseAmor((int)eRobotID.Robot_End_Red);
        m_robotMgr.OnRestartBaseAmor((int)eRobotID.Robot_End_Blue);
    }

    private void OnChassisShock(string[] paramArr)
    {
        if(paramArr.Length!=3)
        {
            return;
        }

        int robotid = int.Parse(paramArr[1]);
        int onoff = int.Parse(paramArr[2]);
        // Ids outside the robot array and empty slots are skipped before the control module is
        // touched.
        if (robotid < 0 || robotid >= m_robotMgr.robots.Length)
        {
            return;
        }
        if(m_robotMgr.robots[robotid]==null)
        {
            return;
        }

        // An onoff of 1 powers the chassis off and any other value powers it back up. For example
        // "-shock 5 1" cuts power to robot 5.
        if(onoff==1)
        {
            m_robotMgr.robots[robotid].controlModule.PowerOff();
        }
        else
        {
            m_robotMgr.robots[robotid].controlModule.PowerUp();
        }

    }

    private void ResetRobots()
    {
        m_robotMgr.InitRobots();
    }

    private void FreeGame(string[] paramArr)
    {
        // Robots are reinitialised before the switch to FreeState. The other phase commands jump
        // straight to their state without a reset.
        ResetRobots();
        GameProgress.Instance.SetState(typeof(FreeState));
    }

    private void PrepareGame(string[] paramArr)
    {
        GameProgress.Instance.SetState(typeof(PrepareState));
    }

    private void SelfCheckGame(string[] paramArr)
    {
        GameProgress.Instance.SetState(typeof(SelfcheckState));
    }

    private void StartGame(string[] paramArr)
    {
        // "-start" enters FreezeState, the same state SelfcheckState hands over to, while
        // "-battle" skips straight to BattleState.
        GameProgress.Instance.SetState(typeof(FreezeState));
    }

    private void PauseGame(string[] paramArr)
    {
        PauseGameEvent pauseEvent = new PauseGameEvent();
        // Pause and resume go out as events; GameProgress handles them by toggling the current
        // state and reporting isPaused to clients.
        SendEvent(pauseEvent);
        Shell.LogInfo_Game(LogType.Log_GameProc, 0, "技术暂停");
    }

    private void ResumeGame(string[] paramArr)
    {
        ResumeGameEvent resumeEvent = new ResumeGameEvent();
        SendEvent(resumeEvent);
        Shell.LogInfo_Game(LogType.Log_GameProc, 0, "技术继续");
    }

    private void StartBattle(string[] paramArr)
    {
        GameProgress.Instance.SetState(typeof(BattleState));
    }

    private void ValidateGame(string[] paramArr)
    {
        GameJudgeWinDirectEvent judgeEvent = new GameJudgeWinDirectEvent();
        judgeEvent.teamId = (int)Camp.Camp_Draw;    //按照平局处理，由数据接口判定输赢
        // The GameProgress handler for this event ignores it outside the Battle phase.
        PostEvent((int)eDstUserID.Service, judgeEvent);
    }

    private void JudgeWinDirect(string[] paramArr)
    {
        if (paramArr.Length < 1)
            return;
        GameJudgeWinDirectEvent judgeEvent = new GameJudgeWinDirectEvent();
        judgeEvent.teamId = int.Parse(paramArr[1]);
        // Team ids from Camp_Red to Camp_Draw are accepted. Anything else throws, and
        // ExcuteCommand prints it. GameProgress reads 1 as a red win, 2 as a blue win and
        // Camp_Draw as a draw.
        if (judgeEvent.teamId < (int)Camp.Camp_Red || judgeEvent.teamId > (int)Camp.Camp_Draw)
        {
            throw new Exception("比赛获胜类型有误");
        }
        //icra不能直接判胜
        if (m_dateMgr.GameMode == (int)eContestMode.Icra)
        {
            Shell.LogError_Game(LogType.Log_GameProc, 0, "ICRA比赛模式无法直接判胜");
            return;
        }

        // The range check and the ICRA check both run before posting, so a rejected command sends
        // nothing.
        PostEvent((int)eDstUserID.Service, judgeEvent);
    }

    private void Warning(string[] paramArr)
    {
        // Expects a team, a level and a credit change, for example "-warning red 2 10". That
        // example calls Warning_Level2("red", "10") and then SendOBEventWarning(1, 2, 10, false).
        if (paramArr.Length < 4)
            return;
        string team = paramArr[1];
        int level = int.Parse(paramArr[2]);
        string credit_str = paramArr[3];
        // The credit is parsed before the team and level are checked, so a non-numeric credit
        // aborts the command before any warning is issued.
        int creditChange = int.Parse(credit_str);
        // Team names are case-sensitive; "Red" is rejected.
        if (team != "red" && team != "blue")
            return;
        if (level == 1)
        {
            RobotManager.Instance.Warning_Level1(team, credit_str);
        }
        else if (level == 2)
        {
            RobotManager.Instance.Warning_Level2(team, credit_str);
        }
        else if (level == 3)
        {
            RobotManager.Instance.Warning_Level3(team, credit_str);
        }
        else
        {
            // A level other than 1 to 3 logs and returns before anything is sent to OBManager.
            Shell.LogWarning_Game(LogType.Log_GameProc, 0, "WarningEvent Error");
            return;
        }
        //发送OB警告事件
        int teamID = 0;
        // Maps the team name to 1 for red and 2 for blue, the same numbering OnJudgeWinDirectly
        // uses.
        if (team == "red")
        {
            teamID = 1;
        }
        else if (team == "blue")
        {
            teamID = 2;
        }

        // The last flag is true only for a level-1 warning.
        if (level == 1)
        {
            OBManager.Instance.SendOBEventWarning(teamID, level, creditChange,true);
        }
        else
        {
            OBManager.Instance.SendOBEventWarning(teamID, level, creditChange, false);
        }
      
    }

    private void Credit(string[] paramArr)
    {
        if (paramArr.Length < 3)
            return;
        // Unlike Warning, the team here is numeric and is passed to SubCredit without a check.
        int team = int.Parse(paramArr[1]);
        int credit = int.Parse(paramArr[2]);
        RobotManager.Instance.SubCredit(team, credit);
    }

    private void SendMsgToAll(string[] paramArr)
    {
        if (paramArr.Length < 1)
            return;
        // Only the first word after the command is sent, because the line was split on spaces. For
        // example "-sendmsgtoall hello world" sends "hello".
        string str = paramArr[1];
        m_robotMgr.SendJudgeMsg((int)eDstUserID.All, str);
    }

    private void SendMsgToTeam(string[] paramArr)
    {
        if (paramArr.Length < 2)
            return;
        int teamId = int.Parse(paramArr[1]);
        string str = paramArr[2];
        // The team is given as a Camp value; other values send nothing.
        if (teamId == (int)Camp.Camp_Red)
            m_robotMgr.SendJudgeMsg((int)eDstUserID.Team_Red, str);
        else if (teamId == (int)Camp.Camp_Blue)
            m_robotMgr.SendJudgeMsg((int)eDstUserID.Team_Blue, str);
    }

    private void SendMsgToClient(string[] paramArr)
    {
        if (paramArr.Length < 2)
            return;
        int userId = int.Parse(paramArr[1]);
        string str = paramArr[2];
        m_robotMgr.SendJudgeMsg(userId, str);
    }

    private void Magazine(string[] paramArr)
    {
        if (paramArr.Length < 2)
            return;
        string team = paramArr[1];
        int bullet = int.Parse(paramArr[2]);
        // magazine1 serves red and magazine2 serves blue. Any other team word does nothing.
        if (team == "red")
        {
            EnvManager.Instance.magazine1.ManualAddBullet(bullet);
        }
        else if (team == "blue")
        {
            EnvManager.Instance.magazine2.ManualAddBullet(bullet);
        }
    }

    private void Rune(string[] paramArr)
    {
        if (paramArr.Length < 2)
            return;
        int teamId = int.Parse(paramArr[1]);
        int stateId = int.Parse(paramArr[2]);
        // AttackEnergyRune1 belongs to red and AttackEnergyRune2 to blue. Other team ids are
        // ignored.
        if (teamId == (int)Camp.Camp_Red)
        {
            EnvManager.Instance.AttackEnergyRune1.SetStateById(stateId);
        }
        else if (teamId == (int)Camp.Camp_Blue)
        {
            EnvManager.Instance.AttackEnergyRune2.SetStateById(stateId);
        }
    }

    private void BaseDevControl(string[] paramArr)
    {
        if (paramArr.Length < 2)
            return;

        int teamId = int.Parse(paramArr[1]);
        int stateId = int.Parse(paramArr[2]);

        if (teamId == (int)Camp.Camp_Red)
        {
            // The cast to byte keeps only the low 8 bits, so 257 becomes 1.
            EnvManager.Instance.baseRoboDev1.setBaseDevStatus((byte)stateId);
        }
        else if (teamId == (int)Camp.Camp_Blue)
        {
            EnvManager.Instance.baseRoboDev2.setBaseDevStatus((byte)stateId);
        }
        else { }
    }

    private void OnGameMode(string[] paramArr)
    {
        if (paramArr.Length < 2)
        {
            return;
        }

        int modeValue = int.Parse(paramArr[1]);
        // The mode changes only if it differs from the current one, lies between Standard and
        // Single, and the game is in the Free phase.
        if (modeValue == m_dateMgr.GameMode)
        {
            return;
        }

        if (modeValue < (int)eContestMode.Standard || modeValue > (int)eContestMode.Single)
        {
            return;
        }

        if (m_dateMgr.progress != eContestStatus.Free)
        {
            return;
        }

        m_dateMgr.GameMode = modeValue;
        //赛制切换后，把赛制信息写入配置文件
        ConfigManager.Instance.WriteGameMode(modeValue);

        string contestName = "";

        switch (modeValue)
        {
            case (int)eContestMode.Standard:
                contestName = "标准赛";
                break;
            case (int)eContestMode.Icra:
                contestName = "ICRA赛";
                break;
            case (int)eContestMode.Challenge:
                contestName = "技术挑战赛";
                break;
            case (int)eContestMode.Student:
                contestName = "学生模式";
                break;
            case (int)eContestMode.CustomA:
                contestName = "自定义A模式";
                break;
            case (int)eContestMode.CustomB:
                contestName = "自定义B模式";
                break;
            case (int)eContestMode.Single:
                contestName = "单项赛";
                break;
            default:
                contestName = "标准赛";
                break;
        }

        Shell.LogInfo_Game(LogType.Log_GameProc, 0, "赛制切换成功：" + contestName);

        //赛制切换完成后，关闭服务器
        CloseServer();
    }

    private void CloseServer()
    {
        // Kill ends this process at once, without any further handlers or shutdown code in this
        // program running.
        Process.GetCurrentProcess().Kill();
    }

    private void OnGameWinMode(string[] paramArr)
    {
        if (paramArr.Length < 2)
        {
            return;
        }
                int modeValue = int.Parse(paramArr[1]);
    
    }

    public void StartSimulateHit(int HitType, int robotID, int hitNum)
    {
        // Only robot ids 1 to 20 are accepted, and they must also lie inside the robot array and
        // hold a robot.
        if (robotID < 1 || robotID > 20 || robotID >= m_robotMgr.robots.Length)
        {
            return;
        }

        if (m_robotMgr.robots[robotID] == null)
        {
            return;
        }
        // A running simulation is destroyed before the new one starts, so two never run together.
        if (m_simulateHit != null)
            EndSimulateHit();
        m_simulateHit = new SimulateHit(HitType, robotID, hitNum);
        // The new simulation starts here and is then ticked by GMManager.Update.
        m_simulateHit.Start();
    }
    public void EndSimulateHit()
    {
        // Does nothing when no simulation is running.
        if (m_simulateHit != null)
        {
            m_simulateHit.OnDestroy();
            m_simulateHit = null;
        }
    }

    private void OnTestDownDelay(string[] paramArr)
    {
        if (paramArr.Length < 3)
        {
            return;
        }

        int robotid = int.Parse(paramArr[1]);
        float time = float.Parse(paramArr[2]);
        // Seconds are turned into whole milliseconds by truncation, for example 1.5 becomes 1500
        // and 0.0009 becomes 0.
        TestTimeDelayManager.Instance.StartDownTestDelay(robotid, (int)(time * 1000));
    }

    private void OnTestUpDelay(string[] paramArr)
    {
        if (paramArr.Length < 3)
        {
            return;
        }

        int robotid = int.Parse(paramArr[1]);
        float time = float.Parse(paramArr[2]);
        TestTimeDelayManager.Instance.StartUpTestDelay(robotid, (int)(time * 1000));
    }

    private void OnResetRound(string[] paramArr)
    {
        // Resets the round counter to 1 and zeroes both team scores, index 0 for red and 1 for
        // blue as in the GameProgress battle log.
        m_dateMgr.currentRound = 1;
        m_dateMgr.teamInfo[0].score = 0;
        m_dateMgr.teamInfo[1].score = 0;
    }

    private void OnMapOffset(string[] paramArr)
    {
        if (paramArr.Length!=2)
        {
            return;
        }

        // The offset is stored in config, copied into DataManager, and saved, and then every
        // client is told through MapOffsetAck.
        float yawOffset = float.Parse(paramArr[1]);
        MapOffsetConfig.UpdateValue(yawOffset);
        m_dateMgr.CourtYawOffset = yawOffset;
        MapOffsetConfig.WriteConfig();
        Shell.LogError_Game(LogType.Log_All, 0, "小地图偏移角设置为{0:0.00}", yawOffset);

        MapAngleOffset offset = new MapAngleOffset();
        offset.yawOffset = yawOffset;
        PostProto(ProtoDef.MapOffsetAck, offset, (int)eDstUserID.Client);
    }

    private void OnClientVersionQuery(string[] paramArr)
    {
        ClientVersion clientVersion = new ClientVersion();
        // Sends an empty ClientVersion query to all clients.
        PostProto(ProtoDef.ClientVersionQuery, clientVersion, (int)eDstUserID.Client);
    }

    private void OnGameSystemLogin(string [] paramArr)
    {
        GameSystemManager.Instance.LoginGameSys();
    }

    /// <summary>
    /// 打开日志网页
    /// </summary>
    /// <param name="paramArr"></param>
    private void OnOpenLogWeb(string [] paramArr)
    {
        // Opens the local log page with explorer on the machine running the server.
        Process.Start("explorer.exe", "http://127.0.0.1:8088/");
    }
}
