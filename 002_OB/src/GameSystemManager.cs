/*
 * Sends requests to an external match system by posting events to the HTTP module: login, the
 * division list, schedule polling, and two end-of-game result uploads. Each request is tagged with
 * a numeric requestType (1 divisions, 2 login, 3 schedule, 5 result, 10 result data). Start
 * registers for the HTTP preheat-end event, and that event triggers the login. Nothing in this
 * class sets token, and the schedule and result methods return early while it is empty. Update
 * polls the schedule every 5 seconds outside FREEZE and BATTLE. Every request is skipped unless
 * the game mode is standard or ICRA.
 */
using System;
using DotNetty.Common.Utilities;

public class GameSystemManager : GameServiceObject
{
    /// <summary>
    /// Created on first access; Start must still run before any request method, because m_data is
    /// only assigned there.
    /// </summary>
    static GameSystemManager m_instance;
    public static GameSystemManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GameSystemManager();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// An empty token blocks schedule polling and both result uploads; when set, it goes into both
    /// the query string and the request body.
    /// </summary>
    public String token = "";

    private DataManager m_data;
    /// <summary>
    /// Seconds accumulated toward the next schedule poll; only advanced by Update outside FREEZE
    /// and BATTLE.
    /// </summary>
    private float TimeCount;

    public override void Start()
    {
        m_data = DataManager.Instance;
        TimeCount = 0;

        // Login waits until the HTTP module reports that preheat has ended, rather than running at
        // Start.
        AddEvent(EventDef.PreheatEndNofity, OnHTTPPreheatEnd);
    }

    void OnHTTPPreheatEnd(PreheatEndNotifyEvent obj)
    {
        Shell.LogSuc_Game(LogType.Log_GameProc, 0, "HTTP 预热结束, 开始发起登录赛事系统");

        LoginGameSys();
    }

    public void Division()
    {
        // Other game modes have no match-system counterpart, so no request is built.
        if (m_data.GameMode != GameModeType.STANDARD_MODE && m_data.GameMode != GameModeType.ICRA_MODE)
        {
            return;
        }

        GameSystemGetEvent ev = new GameSystemGetEvent();
        ev.url = GameSysUrl.URL_DIVISIONS;
        ev.requestType = 1;
        PostEvent((int)ModuleID.HTTP, ev);
    }

    public void LoginGameSys()
    {
        if (m_data.GameMode != GameModeType.STANDARD_MODE && m_data.GameMode != GameModeType.ICRA_MODE)
        {
            return;
        }

        OB.UserLoginRequest user = new OB.UserLoginRequest();
        user.Login = GameSystemManagerConfig.Username;
        user.Password = GameSystemManagerConfig.Password;
        // Credentials and the division come from GameSystemManagerConfig; the same division is
        // reused in the schedule query.
        user.DivisionId = GameSystemManagerConfig.Division;

        GameSystemPostEvent ev = new GameSystemPostEvent();
        ev.eventData = user;
        ev.url = GameSysUrl.URL_LOGIN;
        ev.requestType = 2;

        PostEvent((int)ModuleID.HTTP, ev);
    }

    public void RequestSchedule()
    {
        // Until a token is present, polling does nothing, so the 5-second timer in Update fires
        // harmlessly.
        if (token.Length == 0)
        {
            return;
        }

        if (m_data.GameMode != GameModeType.STANDARD_MODE && m_data.GameMode != GameModeType.ICRA_MODE)
        {
            return;
        }

        GameSystemGetEvent ev = new GameSystemGetEvent();
        // For example, token "abc" and division 3 give
        // "api/games/schedule.json?token=abc&division_id=3".
        ev.url = GameSysUrl.URL_SCHEDULE + token + "&division_id=" + GameSystemManagerConfig.Division;
        ev.requestType = 3;
        PostEvent((int)ModuleID.HTTP, ev);
    }

    public void SendGameResultData()
    {
        // Results with winReasonID 8 are logged as referee-decided and are not uploaded.
        if (m_data.winReasonID == 8)
        {
            Shell.LogError_Game(LogType.Log_GameProc, 0, "裁判判定胜负，不发往赛事系统");
            return;
        }
        if (token.Length == 0)
        {
            Shell.LogError_Game(LogType.Log_GameProc, 0, "发送赛事比赛结果错误，token 为0");
            return;
        }

        if (m_data.GameMode != GameModeType.STANDARD_MODE && m_data.GameMode != GameModeType.ICRA_MODE)
        {
            Shell.LogError_Game(LogType.Log_GameProc, 0, "比赛模式错误");
            return;
        }

        // A webID of 0 means no match ID is known, and the upload would otherwise target
        // "api/games/0/...".
        if (m_data.webID == 0)
        {
            Shell.LogError_Game(LogType.Log_GameProc, 0, "比赛ID为0");
            return;
        }

        OB.GameResultDataRequest result = new OB.GameResultDataRequest();
        result.GameId = m_data.webID;

        // Team index 0 becomes RedTeamData and index 1 becomes BlueTeamData, as assigned after the
        // robot loop.
        for (int i = 0; i < 2; ++i)
        {
            OB.ResultTeamInfo teamInfo = new OB.ResultTeamInfo();
            teamInfo.Score = m_data.teamInfo[i].score;
            teamInfo.CurrentHp = m_data.teamInfo[i].currentHP;
            teamInfo.TotalHp = m_data.teamInfo[i].totalHP;
            teamInfo.Warning1 = m_data.teamInfo[i].warning1Count;
            teamInfo.Warning2 = m_data.teamInfo[i].warning2Count;
            teamInfo.KillCount = m_data.teamInfo[i].killNum;
            teamInfo.SmallRuneCount = m_data.teamInfo[i].smallRuneCount;
            teamInfo.BigRuneCount = m_data.teamInfo[i].bigRuneCount;
            teamInfo.Hits = m_data.teamInfo[i].totalHurt;
            teamInfo.TeamId = m_data.teamInfo[i].team_web_id;

            teamInfo.DeadNum = m_data.teamInfo[i].deadNum;
            teamInfo.AssistNum = m_data.teamInfo[i].assistNum;
            teamInfo.RebornNum = m_data.teamInfo[i].rebornNum;
            teamInfo.ShootNum = m_data.teamInfo[i].shootNum;

            // Each team has eight robot slots. Red maps to robots 1–8 and blue to robots 11–18.
            // For example, i=1, j=7 gives userid 18, which is stored as BaseRobot.
            for (int j = 0; j < 8; ++j)
            {
                // The default of 1 is always overwritten, since i only takes the values 0 and 1.
                int userid = 1;

                if (i == 0)
                {
                    userid = j + 1;
                }
                else if (i == 1)
                {
                    userid = j + 11;
                }

                OB.RobotDataInfo robot = new OB.RobotDataInfo();
                robot.RobotId = m_data.robots[userid].userid;
                robot.RobotType = m_data.robots[userid].type;
                robot.CurHp = m_data.robots[userid].curhp;
                robot.MaxHp = m_data.robots[userid].fixHp;
                robot.IsConnected = m_data.robots[userid].m_robotStateMachine.JOINSTATE;
                robot.DeadReason = m_data.robots[userid].deadReason;
                robot.BeHitedVal = m_data.robots[userid].byAttackTotal;
                // ShootNum is the sum of both ammo kinds, while BigBullet and SmallBullet below
                // send golfSum and bulletSum separately.
                robot.ShootNum = m_data.robots[userid].bulletSum + m_data.robots[userid].golfSum;
                robot.KillNum = m_data.robots[userid].killNum;
                robot.DeadNum = m_data.robots[userid].deadNum;
                robot.AssistNum = m_data.robots[userid].assistNum;
                robot.RebornNum = m_data.robots[userid].rebornNum;

                robot.BigBullet = m_data.robots[userid].golfSum;
                robot.SmallBullet = m_data.robots[userid].bulletSum;
                robot.SmallRune = m_data.robots[userid].small_rune;
                robot.BigRune = m_data.robots[userid].big_rune;
                robot.RescueNum = m_data.robots[userid].rescue_num;
                robot.SmallHitNum = m_data.robots[userid].small_hit_num;
                robot.BigHitNum = m_data.robots[userid].big_hit_num;
                robot.HitBaseBulletNum = m_data.robots[userid].small_base_hit_num;
                robot.HitBaseGolfNum = m_data.robots[userid].big_base_hit_num;
                robot.Warning2 = m_data.robots[userid].warning2;
                robot.Warning3 = m_data.robots[userid].warning3;


                // Exactly 20 entries are copied from each hurt array, so robot_bullet_hurt and
                // robot_golf_hurt must hold at least 20 elements.
                for (int j1 = 0; j1 < 20; ++j1)
                {
                    robot.HurtBullet.Add(m_data.robots[userid].robot_bullet_hurt[j1]);
                }

                for (int j2 = 0; j2 < 20; ++j2)
                {
                    robot.HurtGolf.Add(m_data.robots[userid].robot_golf_hurt[j2]);
                }

                // Slots j 0–6 fill Role1–Role7 in order, and slot 7 fills BaseRobot.
                switch (j)
                {
                    case 0:
                        teamInfo.Role1 = robot;
                        break;
                    case 1:
                        teamInfo.Role2 = robot;
                        break;
                    case 2:
                        teamInfo.Role3 = robot;
                        break;
                    case 3:
                        teamInfo.Role4 = robot;
                        break;
                    case 4:
                        teamInfo.Role5 = robot;
                        break;
                    case 5:
                        teamInfo.Role6 = robot;
                        break;
                    case 6:
                        teamInfo.Role7 = robot;
                        break;
                    case 7:
                        teamInfo.BaseRobot = robot;
                        break;
                }
            }

            if (i == 1)
            {
                result.BlueTeamData = teamInfo;
            }
            else if (i == 0)
            {
                result.RedTeamData = teamInfo;
            }
        }

        result.ResultAdvantageGraph = new OB.ResultAdvantageGraph();

        // The graph copies economyMap in index order; an empty economyMap sends an empty graph.
        for(int i=0; i< m_data.economyMap.Count; ++i)
        {
            result.ResultAdvantageGraph.AdvantageGraph.Add(m_data.economyMap[i]);
        }


        result.Token = token;

        GameSystemPostEvent ev = new GameSystemPostEvent();
        ev.eventData = result;
        ev.url = string.Format("api/games/{0}/result_data.json?token={1}", m_data.webID, token);
        // Tag 10 marks the result-data upload; SendGameResult uses tag 5 for the summary result.
        ev.requestType = 10;
        PostEvent((int)ModuleID.HTTP, ev);

    }

    public void SendGameResult()
    {
        if (m_data.winReasonID == 8)
        {
            Shell.LogError_Game(LogType.Log_GameProc, 0, "裁判判定胜负，不发往赛事系统");
            return;
        }
        if (token.Length == 0)
        {
            Shell.LogError_Game(LogType.Log_GameProc, 0, "发送赛事比赛结果错误，token 为0");
            return;
        }

        if (m_data.GameMode != GameModeType.STANDARD_MODE && m_data.GameMode != GameModeType.ICRA_MODE)
        {
            Shell.LogError_Game(LogType.Log_GameProc, 0, "比赛模式错误");
            return;
        }

        if (m_data.webID==0)
        {
            Shell.LogError_Game(LogType.Log_GameProc, 0, "比赛ID为0");
            return;
        }

        OB.GameResultRequest result = new OB.GameResultRequest();
        result.GameId = m_data.webID;
        // Criterion carries winReasonID, which by this point cannot be 8.
        result.Criterion = m_data.winReasonID;
        result.StartTime = m_data.gameStartTime;
        result.DurationTime = m_data.gameLast;
        result.GameCountdown = m_data.gameLast;

        result.GameStatus = "archived";
        result.GameOrder = m_data.currentRound;

        // Winner 1 maps to the red team's web ID and Winner 2 to blue's; any other value sends -1.
        if (m_data.Winner == 1)
        {
            result.WinnerTeamId = m_data.teamInfo[0].team_web_id;
        }
        else if (m_data.Winner == 2)
        {
            result.WinnerTeamId = m_data.teamInfo[1].team_web_id;
        }
        else
        {
            result.WinnerTeamId = -1;
        }

        OB.GameOverInfo RedTeam = new OB.GameOverInfo();
        // Base HP is read from the robot table at the fixed base user IDs, not from teamInfo.
        RedTeam.BaseHp = m_data.robots[UserID.ROBOT_REDBASE].curhp;
        
        RedTeam.TotalDamage = m_data.teamInfo[0].totalHurt;
        RedTeam.TotalHp = m_data.teamInfo[0].totalHP;
        RedTeam.TeamId = m_data.teamInfo[0].team_web_id;

        OB.GameOverInfo BlueTeam = new OB.GameOverInfo();
        BlueTeam.BaseHp = m_data.robots[UserID.ROBOT_BLUEBASE].curhp;
        BlueTeam.TotalDamage = m_data.teamInfo[1].totalHurt;
        BlueTeam.TotalHp = m_data.teamInfo[1].totalHP;
        BlueTeam.TeamId = m_data.teamInfo[1].team_web_id;

        result.RedTeam = RedTeam;
        result.BlueTeam = BlueTeam;

        result.Token = token;

        // IcraScore is sent only in ICRA mode.
        if (m_data.GameMode == GameModeType.STANDARD_MODE)
        {
            // Modes other than standard and ICRA have already returned, so exactly one branch runs
            // here.
            result.GameModel = 1;
        }
        else if (m_data.GameMode == GameModeType.ICRA_MODE)
        {
            result.GameModel = 2;
            result.IcraScore = m_data.icraScore;
        }

        GameSystemPostEvent ev = new GameSystemPostEvent();
        ev.eventData = result;
        ev.url = string.Format("api/games/{0}/result.json?token={1}", m_data.webID,token);
        ev.requestType = 5;
        PostEvent((int)ModuleID.HTTP, ev);
    }

    public override void Update()
    {
        // Schedule polling pauses while the match is in FREEZE or BATTLE.
        if (m_data.progress != GameProgressType.FREEZE && m_data.progress != GameProgressType.BATTLE)
        {
            TimeCount += GameService.deltaTime;

            if (TimeCount > 5)
            {
                // Subtracting 5 instead of zeroing keeps the remainder, e.g. 5.02 becomes 0.02; at
                // most one poll is sent per frame, however large deltaTime is.
                TimeCount -= 5;
                RequestSchedule();
            }
        }
    }

}
