/*
 * Drives the match phase machine. It holds one ProgressBaseState at a time, and each state's
 * constructor writes its phase into DataManager.progress. SetState then broadcasts that phase as
 * an in-process event and as a CurGameProgressAck to clients. Pause and resume events toggle the
 * current state. A direct-judgement event zeroes the losing side's hp and enters
 * BattleValidateState. A robot death can end the battle according to
 * ServerProgressConfig.ConditionTimeNotOver. Start opens in FreeState.
 */
using System;

public class GameProgress : GameServiceObject
{
    // Stages by the names the ground lights use: the battle, and its end with a winner.
    public const int Fight = GameProgressType.BATTLE;
    public const int EndWinner = GameProgressType.BATTLE_VALIDATE;
    /// <summary>
    /// Replaced in SetState and null only until Start runs.
    /// </summary>
    ProgressBaseState m_curState;                   // 当前状态

    private DataManager m_data = DataManager.Instance;

    private static GameProgress m_instance;
    public static GameProgress Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GameProgress();
            }
            return m_instance;
        }
    }

    private GameProgress()
    {
        m_remedyTimeComp = new TimeRemedyComponent();
        // Handlers are registered in the constructor, so they are live from the first Instance
        // access, before Start.
        AddEvent(EventDef.RobotDeath, OnRobotDeath);
        AddEvent(EventDef.JudgeWinDirect, OnJudgeWinDirectly);
        AddEvent(EventDef.PauseGame, OnPauseGame);
        AddEvent(EventDef.ResumeGame, OnResumeGame);
    }

    public override void Start()
    {
        SetState(typeof(FreeState));
        Shell.LogWarning_Game(LogType.Log_GameProc, 0, "Initial Set Free");
    }

    private void OnPauseGame(PauseGameEvent ev)
    {
        if (m_curState != null)//比赛中
        {
            // Pausing is refused in the Result, Validate, Free and End phases. Resume has no such
            // check.
            if (m_data.progress == eContestStatus.Result || m_data.progress == eContestStatus.Validate || m_data.progress == eContestStatus.Free || m_data.progress == eContestStatus.End)
            {
                return;
            }
            SetActive(m_curState, false);
            m_data.isPaused = true;

            CurrentProgress curgameProgress = new CurrentProgress();
            curgameProgress.curProgress = m_data.progress;
            curgameProgress.isPaused = m_data.isPaused;
            PostProto(ProtoDef.CurGameProgressAck, curgameProgress, (int)eDstUserID.Client);
        }
    }

    private void OnResumeGame(ResumeGameEvent ev)
    {
        if (m_curState != null)//比赛中
        {
            SetActive(m_curState, true);
            m_data.isPaused = false;

            CurrentProgress curgameProgress = new CurrentProgress();
            curgameProgress.curProgress = m_data.progress;
            curgameProgress.isPaused = m_data.isPaused;
            PostProto(ProtoDef.CurGameProgressAck, curgameProgress, (int)eDstUserID.Client);
        }
    }

    private void OnJudgeWinDirectly(GameJudgeWinDirectEvent ev)
    {
        //只有比赛阶段才能判定输赢
        if (m_data.progress != eContestStatus.Battle)
            return;
        int teamId = ev.teamId;

        // Team 1 zeroes hp on every blue id and team 2 on every red id, both ranges including the
        // End id. A draw zeroes both sides. winReasonID is 6, 7 or 8 respectively.
        if (teamId == 1)//red win
        {
            for (int id = (int)eRobotID.Robot_Begin_Blue; id <= (int)eRobotID.Robot_End_Blue; id++)
            {
                m_data.robots[id].curhp = 0;
            }
            m_data.Winner = (int)Camp.Camp_Red;
            m_data.WinReason = "主裁判手动判定胜负";
            m_data.winReasonID = 6;
        }
        else if (teamId == 2)//blue win
        {
            for (int id = (int)eRobotID.Robot_Begin_Red; id <= (int)eRobotID.Robot_End_Red; id++)
            {
                m_data.robots[id].curhp = 0;
            }
            m_data.Winner = (int)Camp.Camp_Blue;
            m_data.WinReason = "主裁判手动判定胜负";
            m_data.winReasonID = 7;
        }
        else if (teamId == (int)Camp.Camp_Draw)//draw
        {
            for (int id = (int)eRobotID.Robot_Begin_Blue; id <= (int)eRobotID.Robot_End_Blue; id++)
            {
                m_data.robots[id].curhp = 0;
            }
            for (int id = (int)eRobotID.Robot_Begin_Red; id <= (int)eRobotID.Robot_End_Red; id++)
            {
                m_data.robots[id].curhp = 0;
            }

            m_data.Winner = (int)Camp.Camp_Draw;
            m_data.WinReason = "主裁判手动判定胜负";
            m_data.winReasonID = 8;
        }

        // Any other teamId still enters BattleValidateState with the winner fields left as they
        // were. The true value reaches the state's constructor through Activator; robot deaths
        // pass false.
        SetState(typeof(BattleValidateState), true);
    }

    private TimeRemedyComponent m_remedyTimeComp;

    private void OnRobotDeath(RobotDeathEvent ev)
    {
       
        int userid = ev.userid;
        
        if (m_data.progress != eContestStatus.Battle)
            return;
        // In mode 1, only the death of Robot_End_Red or Robot_End_Blue ends the battle.
        if (ServerProgressConfig.ConditionTimeNotOver == 1)//主基地优先模式
        {
           

            if (userid == (int)eRobotID.Robot_End_Red || userid == (int)eRobotID.Robot_End_Blue)
            {
                SetState(typeof(BattleValidateState), false);
            }
        }
        else if (ServerProgressConfig.ConditionTimeNotOver == 2)//摧毁全队模式
        {
            bool b = true;
            // In mode 2, the team range stops before Robot_End_*, so the base is left out. The
            // battle ends when every other robot of the dead robot's side has curhp of 0 or below.
            if (userid >= (int)eRobotID.Robot_Begin_Red && userid < (int)eRobotID.Robot_End_Red)
            {
                for (int id = (int)eRobotID.Robot_Begin_Red; id < (int)eRobotID.Robot_End_Red; id++)
                {
                    if (m_data.robots[id].curhp > 0)
                    {
                        b = false;
                        break;
                    }

                }
                if (b == true)
                {
                    SetState(typeof(BattleValidateState), false);
                }
            }
            else if (userid >= (int)eRobotID.Robot_Begin_Blue && userid < (int)eRobotID.Robot_End_Blue)
            {
                for (int id = (int)eRobotID.Robot_Begin_Blue; id < (int)eRobotID.Robot_End_Blue; id++)
                {
                    if (m_data.robots[id].curhp > 0)
                    {
                        b = false;
                        break;
                    }
                }
                if (b == true)
                {
                    SetState(typeof(BattleValidateState), false);
                }
            }
        }
    }

    public override void Update()
    {
    }

    public void SetState(Type type,params object[] arryParas)
    {
        // The old state is destroyed before the new one is built.
        if (m_curState != null)
            Destroy(m_curState);

        // Activator picks the constructor that matches arryParas. The type must derive from
        // ProgressBaseState, or the cast yields null and GetType below throws.
        m_curState = System.Activator.CreateInstance(type, arryParas) as ProgressBaseState;
        NotifyGameProgressEvent ev = new NotifyGameProgressEvent();
        // This reads the new phase, because the new state's constructor has already set
        // m_data.progress.
        ev.progress = m_data.progress;
        SendEvent(ev);
        //发送比赛阶段给数据接口
        CurrentProgress curgameProgress = new CurrentProgress();
        curgameProgress.curProgress = m_data.progress;
        curgameProgress.isPaused = m_data.isPaused;
        PostProto(ProtoDef.CurGameProgressAck, curgameProgress, (int)eDstUserID.Client);

        Type type1 = m_curState.GetType();
        if (type1 == typeof(BattleValidateState))
        {
            Shell.LogWarning_Game(LogType.Log_GameProc, 0, "比赛结束");
        }

        // GameStateDescription.dic needs an entry for every state type passed in, or the lookup
        // throws.
        Shell.LogWarning_Game(LogType.Log_GameProc, (int)GameStateDescription.dic[type1], "比赛状态:{0}", m_curState.ToString());
        if (type1 == typeof(BattleState))
        {
            Shell.LogWarning_Game(LogType.Log_GameProc, 0, "比赛开始");
            Shell.LogWarning_Game(LogType.Log_GameProc, 0, "红队：{0} 蓝队：{1}", m_data.teamInfo[0].college_name, m_data.teamInfo[1].college_name);
        }
    }
}
