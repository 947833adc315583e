/*
 * Match progress states. Each constructor writes its progress number into DataManager (1 Free, 4
 * Freeze, 5 Battle, 6 Validate), and Update advances the timers. FreezeState counts FreezeTime and
 * then switches to BattleState; BattleState counts BattleTime and then calls SetState with
 * BattleValidateState and false. Constructing BattleValidateState settles the match in one pass.
 * It totals team HP, copies damage totals, runs a BaseResultCondition rule unless judging is on,
 * scores the winner, broadcasts the result and hands a record to the recorder. Winner 1 is red, 2
 * is blue and 3 is a draw.
 */
using System;
using System.Text;

public class BattleState : ProgressBaseState
{
    private float m_time = 0;
    public BattleState()
    {
        m_data.progress = 5;
        m_data.isPaused = false;
        m_data.passTime = 0;
        m_data.leftTime = ServerProgressConfig.BattleTime - m_data.passTime;
        m_data.InitDataManager();
        // DateTime ticks are 100 ns units, so dividing by 1000 gives an ID in 100 µs units.
        m_data.game_id = DateTime.Now.Ticks / 1000;
        // Stored as text; GameResultAccount later parses it back with Convert.ToDateTime to
        // compute gameLast.
        m_data.gameStartTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        ClearRecordEvent ev = new ClearRecordEvent(0);
        SendEvent(ev);
    }
    public override void Update()
    {
        base.Update();

        m_time += GameService.deltaTime;
        // passTime mirrors the local timer every frame and leftTime is derived from it. For
        // example, BattleTime 180 with m_time 30.5 gives leftTime 149.5.
        m_data.passTime = m_time;
        m_data.leftTime = ServerProgressConfig.BattleTime - m_data.passTime;
        if (m_time >= ServerProgressConfig.BattleTime)
        {
            // Subtracting keeps the overshoot; the state switch happens on the first frame where
            // elapsed time reaches BattleTime.
            m_time -= ServerProgressConfig.BattleTime;
            m_parent.SetState(typeof(BattleValidateState), false);
        }
    }
}

public class BattleValidateState : ProgressBaseState
{
    private bool m_judge = false;
    public BattleValidateState(bool bJudge)
    {
        m_data.progress = 6;
        m_data.isPaused = false;
        m_judge = bJudge;
        // Logs each robot's bulletSum and golfSum before settlement.
        for (int i=1;i<=8;++i)
        {
            Shell.LogInfo_Debug(LogType.Log_Robot, i, "{0}机器人 小子弹数量:{1}", Utility.GetRobotID(i), m_data.robots[i].bulletSum);
            Shell.LogInfo_Debug(LogType.Log_Robot, i, "{0}机器人 高尔夫数量:{1}", Utility.GetRobotID(i), m_data.robots[i].golfSum);
        }
        for (int i = 11; i <= 18; ++i)
        {
            Shell.LogInfo_Debug(LogType.Log_Robot, i, "{0}机器人 小子弹数量:{1}", Utility.GetRobotID(i), m_data.robots[i].bulletSum);
            Shell.LogInfo_Debug(LogType.Log_Robot, i, "{0}机器人 高尔夫数量:{1}", Utility.GetRobotID(i), m_data.robots[i].golfSum);
        }

        int red_totalHp = 0;
        int red_currentHp = 0;
        int blue_totalHp = 0;
        int blue_currentHp = 0;


        // Only robots whose state machine reports JOINSTATE count. Two joined red robots with
        // fixHp 500 each and curhp 200 and 350 give totalHP 1000 and currentHP 550.
        for (int i = 1; i <= 8; ++i)
        {
            if (m_data.robots[i].m_robotStateMachine.JOINSTATE)
            {
                red_totalHp += m_data.robots[i].fixHp;
                red_currentHp += m_data.robots[i].curhp;
            }
        }
        for (int i = 11; i <= 18; ++i)
        {
            if (m_data.robots[i].m_robotStateMachine.JOINSTATE)
            {
                blue_totalHp += m_data.robots[i].fixHp;
                blue_currentHp += m_data.robots[i].curhp;
            }
        }

        m_data.teamInfo[0].totalHP = red_totalHp;
        m_data.teamInfo[0].currentHP = red_currentHp;
        m_data.teamInfo[1].totalHP = blue_totalHp;
        m_data.teamInfo[1].currentHP = blue_currentHp;
        // All settlement and sending happens inside the constructor, so the result is produced
        // once when the state is created; Start and Update add nothing to it.
        RobotsHit();

    }

    // 比赛验证状态开始
    public override void Start()
    {
        
    }

    public override void Update()
    {
        base.Update();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        Shell.LogSuc_Debug(LogType.Log_Debug, 0, "Validate state 成功释放");
    }

    /// <summary>
    /// 统计红方蓝方机器人受到的伤害
    /// </summary>
    private void RobotsHit()
    {
        // These must be copied before GameResultAccount, because the time-out rule that breaks
        // base-HP ties by damage reads RedHits and BlueHits.
        m_data.RedHits = m_data.teamInfo[0].totalHurt;
        m_data.BlueHits = m_data.teamInfo[1].totalHurt;
        GameResultAccount();
        Shell.LogSuc_Game(LogType.Log_GameProc, 0, "比赛结果获胜方 " + m_data.Winner);
        Shell.LogSuc_Game(LogType.Log_GameProc, 0, "获胜原因 " + m_data.WinReason);
        SendGameResultInfo();
        SendGameInfoDataToRecordServive();

    }

    private void SendGameResultInfo()
    {
        ResultDataInfo resultDataInfo = new ResultDataInfo();
        resultDataInfo.gameOrder = (byte)m_data.currentRound;
        resultDataInfo.total_round = (byte)m_data.totalRound;
        resultDataInfo.gameOverReasonID = (byte)m_data.winReasonID;
        // The reason text is UTF-8 encoded into a fixed 512-byte zero-padded buffer, and
        // Array.Copy throws if the encoded text is longer. The start time uses a 64-byte buffer
        // the same way.
        byte[] winReasonByte = Encoding.UTF8.GetBytes(m_data.WinReason);
        resultDataInfo.gameOverReason = new byte[512];
        Array.Copy(winReasonByte, 0, resultDataInfo.gameOverReason, 0, winReasonByte.Length);
        byte[] gameStartTimeByte = Encoding.UTF8.GetBytes(m_data.gameStartTime);
        resultDataInfo.startTime = new byte[64];
        Array.Copy(gameStartTimeByte, 0, resultDataInfo.startTime, 0, gameStartTimeByte.Length);
        resultDataInfo.GameID = m_data.game_id;
        resultDataInfo.durationTime = m_data.gameLast;
        resultDataInfo.winner = (byte)m_data.Winner;
        // Holds up to seven round results. Entries beyond the count of m_data.records stay 0, and
        // for currentRound 1–7 that round's slot takes this Winner; for example, round 3 writes
        // index 2.
        resultDataInfo.records = new int[7];
        for (int i = 0; i < 7; i++)
        {
            if (m_data.records.Count <= i)
                break;
            resultDataInfo.records[i] = m_data.records[i];
        }
        if (m_data.currentRound > 0 && m_data.currentRound <= 7)
            resultDataInfo.records[m_data.currentRound - 1] = m_data.Winner;
        resultDataInfo.ScoreRed = m_data.teamInfo[0].score;
        resultDataInfo.redCurrentHP = m_data.teamInfo[0].currentHP;
        resultDataInfo.redTotalHP = m_data.teamInfo[0].totalHP;
        resultDataInfo.redWarning1 = m_data.teamInfo[0].warning1Count;
        resultDataInfo.redWarning2 = m_data.teamInfo[0].warning2Count;
        resultDataInfo.redWarning3 = m_data.teamInfo[0].warning3Count;
        resultDataInfo.ScoreBlue = m_data.teamInfo[1].score;
        resultDataInfo.blueCurrentHP = m_data.teamInfo[1].currentHP;
        resultDataInfo.blueTotalHP = m_data.teamInfo[1].totalHP;
        resultDataInfo.blueWarning1 = m_data.teamInfo[1].warning1Count;
        resultDataInfo.blueWarning2 = m_data.teamInfo[1].warning2Count;
        resultDataInfo.blueWarning3 = m_data.teamInfo[1].warning3Count;
        resultDataInfo.redHits = m_data.teamInfo[0].totalHurt;
        resultDataInfo.blueHits = m_data.teamInfo[1].totalHurt;
        // Twenty entries let robot slot numbers index directly, so slots 0, 9, 10 and 19 keep
        // default values.
        resultDataInfo.RobotsInfo = new RobotDataInfo[20];

        for (int i = 0; i < 20;++i)
        {
            resultDataInfo.RobotsInfo[i] = new RobotDataInfo();
        }

        for (int i = 1; i <= 8; i++)
        {
            resultDataInfo.RobotsInfo[i].RobotID = m_data.robots[i].id;
            resultDataInfo.RobotsInfo[i].RobotType = m_data.robots[i].type;
            resultDataInfo.RobotsInfo[i].MaxHP = m_data.robots[i].fixHp;
            resultDataInfo.RobotsInfo[i].CurHP = m_data.robots[i].curhp;
            resultDataInfo.RobotsInfo[i].isConnected = m_data.robots[i].m_robotStateMachine.JOINSTATE;
            resultDataInfo.RobotsInfo[i].deadReason = m_data.robots[i].deadReason;
            resultDataInfo.RobotsInfo[i].behitedVal = m_data.robots[i].byAttackTotal;
        }
        for (int i = 11; i <= 18; i++)
        {
            resultDataInfo.RobotsInfo[i].RobotID = m_data.robots[i].id;
            resultDataInfo.RobotsInfo[i].RobotType = m_data.robots[i].type;
            resultDataInfo.RobotsInfo[i].MaxHP = m_data.robots[i].fixHp;
            resultDataInfo.RobotsInfo[i].CurHP = m_data.robots[i].curhp;
            resultDataInfo.RobotsInfo[i].isConnected = m_data.robots[i].m_robotStateMachine.JOINSTATE;
            resultDataInfo.RobotsInfo[i].deadReason = m_data.robots[i].deadReason;
            resultDataInfo.RobotsInfo[i].behitedVal = m_data.robots[i].byAttackTotal;
        }
        PostProto(ProtoDef.ResultDataAck, resultDataInfo, UserID.CLIENTS_ALL);
        StudentInterface.SendGameResult(191);
        OBManager.Instance.SendGameResultNotifyToOB();
        GameSystemManager.Instance.SendGameResult();
        PostProto(ProtoDef.GameFinish, null, UserID.ServerLog);
        Shell.LogSuc_Game(LogType.Log_GameProc, 0, "结算饼状图已从服务器发送");
    }

    /// <summary>
    /// 结果统计
    /// </summary>
    public void GameResultAccount()
    {
        // With judging on, the Winner already stored is kept and scored; otherwise BattleAccount
        // computes it.
        if (!m_judge)
        {
            BattleAccount();
        }

        //----ICRA比赛 根据结果 如红方胜则红方积分+1 兰方胜则蓝方+1 平局双方均+0分
        if (m_data.Winner == 1)
        {
            // Each win adds one point to that team, and a draw (3) adds nothing.
            m_data.teamInfo[0].score++;
        }
        else if (m_data.Winner == 2)
        {
            m_data.teamInfo[1].score++;
        }

        if (m_data.gameStartTime != null)
        {
            if (m_data.gameStartTime != null)
            {
                // Duration is in wall-clock seconds since the stored start string, truncated, so a
                // start 185.7 s ago gives 185.
                DateTime gameStart = Convert.ToDateTime(m_data.gameStartTime);
                TimeSpan ts = DateTime.Now - gameStart;
                m_data.gameLast = (int)ts.TotalSeconds;
            }
            else
            {
                m_data.gameLast = 0;
            }
        }
    }

    //这把交给记录器services吧
    private void SendGameInfoDataToRecordServive()
    {
        // Packs identity, team and score data for the recorder. game_duration is passTime
        // truncated, which differs from the wall-clock gameLast.
        GameInfoDataReqEvent ev = new GameInfoDataReqEvent(0);
        ev.gameInfoData.game_id = m_data.game_id;
        ev.gameInfoData.webID = m_data.webID;
        ev.gameInfoData.startTime = m_data.gameStartTime;
        ev.gameInfoData.stage = m_data.stage;
        ev.gameInfoData.round = m_data.currentRound;
        ev.gameInfoData.red_team_id = m_data.teamInfo[0].team_id;
        ev.gameInfoData.red_team_name = m_data.teamInfo[0].team_name;
        ev.gameInfoData.red_team_draw = m_data.teamInfo[0].team_draw;
        ev.gameInfoData.red_emblem = m_data.teamInfo[0].emblem;
        ev.gameInfoData.red_college_name = m_data.teamInfo[0].college_name;
        ev.gameInfoData.red_college_logo = m_data.teamInfo[0].college_logo;
        ev.gameInfoData.red_score = m_data.teamInfo[0].score;
        ev.gameInfoData.blue_team_id = m_data.teamInfo[1].team_id;
        ev.gameInfoData.blue_team_name = m_data.teamInfo[1].team_name;
        ev.gameInfoData.blue_team_draw = m_data.teamInfo[1].team_draw;
        ev.gameInfoData.blue_emblem = m_data.teamInfo[1].emblem;
        ev.gameInfoData.blue_college_name = m_data.teamInfo[1].college_name;
        ev.gameInfoData.blue_college_logo = m_data.teamInfo[1].college_logo;
        ev.gameInfoData.blue_score = m_data.teamInfo[1].score;
        ev.gameInfoData.winner_team = m_data.Winner;
        ev.gameInfoData.win_reason = m_data.WinReason;
        ev.gameInfoData.game_duration = (int)m_data.passTime;
        SendEvent(ev);
    }


    private void BattleAccount()
    {
        BaseResultCondition resultObj = null;

        // leftTime at or below 0 means the battle clock ran out, so ConditionTimeOver picks rule
        // 3, 4 or 5; otherwise ConditionTimeNotOver picks rule 1 or 2.
        if (m_data.leftTime <= 0)
        {
            switch (ServerProgressConfig.ConditionTimeOver)
            {
                // Cases 3 and 4 set the reason here because their rules do not; rules 1 and 5
                // write their own reason.
                case 3:
                    resultObj = new ResultOfTimeOutAndBasePerish();
                    m_data.WinReason = "时间到、按基地血量（再按总血量，总血量一样则平局）";
                    m_data.winReasonID = 3;
                    break;
                case 4:
                    resultObj = new ResultOfTimeOutAndAccordingTotal();
                    m_data.WinReason = "时间到、按总血量（总血量一样则平局）";
                    m_data.winReasonID = 4;
                    // In GameMode 2 the ICRA score is also computed, before the rule decides the
                    // winner.
                    if (m_data.GameMode == 2)
                    {
                        ICRAScoreAccount();
                    }
                    break;
                case 5:
                    resultObj = new ResultOfTimeOutAndFirstBaseHpThenAllHits();
                    break;
                // An unknown value only logs an error and leaves resultObj null, so the
                // ExcCalculateGameResult call below then throws NullReferenceException.
                default:
                    Shell.LogError_Game(LogType.Log_GameProc, 0, "结算方式异常");
                    break;
            }
        }
        else
        {
            switch (ServerProgressConfig.ConditionTimeNotOver)
            {
                case 1:
                    resultObj = new ResultOfGamingAndBasePerish();
                    break;

                case 2:
                    resultObj = new ResultOfGamingAndAccordingTotal();
                    m_data.WinReason = "败方机器人已被全部歼灭";
                    m_data.winReasonID = 2;
                    if (m_data.GameMode == 2)
                    {
                        ICRAScoreAccount();
                    }
                    break;
                default:
                    Shell.LogError_Game(LogType.Log_GameProc, 0, "结算方式异常");
                    break;
            }
        }

        //执行结算
        resultObj.ExcCalculateGameResult();

        RobotResultAck resultMsgRobot = new RobotResultAck();
        resultMsgRobot.CmdID = 6;
        resultMsgRobot.Winner = (byte)m_data.Winner;
        PostProto(ProtoDef.RobotResultAck, resultMsgRobot, UserID.ROBOTS_ALL);

        resultObj = null;
    }

    #region 八进制游戏结算方式

    /// <summary>
    /// 结算方式3：比赛时间结束 - 基地血量高者胜利，若基地血量相同者，则总血量高者胜利。
    /// </summary>
    private void AccountMethod3()
    {
        // Same comparisons as ResultOfTimeOutAndBasePerish: slot 8 against slot 18, then full side
        // sums.
        if (m_data.robots[8].curhp > m_data.robots[18].curhp)
        {
            m_data.Winner = 1;
        }
        else if (m_data.robots[8].curhp < m_data.robots[18].curhp)
        {
            m_data.Winner = 2;
        }
        else
        {
            int redTotalHP = 0;
            int blueTotalHP = 0;

            for (int i = 1; i <= 8; ++i)
            {
                redTotalHP += m_data.robots[i].curhp;
            }

            for (int i = 11; i <= 18; ++i)
            {
                blueTotalHP += m_data.robots[i].curhp;
            }

            if (redTotalHP > blueTotalHP)
            {
                m_data.Winner = 1;
            }
            else if (redTotalHP < blueTotalHP)
            {
                m_data.Winner = 2;
            }
            else
            {
                m_data.Winner = 3;
            }
        }
    }

    /// <summary>
    /// 结算方式4： 比赛时间结束—总血量高者胜利，相同为平局。
    /// </summary>
    private void AccountMethod4()
    {
        int totalRedHP = 0;
        int totalBlueHP = 0;

        for (int i = 1; i <= 8; ++i)
        {
            totalRedHP += m_data.robots[i].curhp;
        }

        for (int i = 11; i <= 18; ++i)
        {
            totalBlueHP += m_data.robots[i].curhp;
        }
 
        if (totalRedHP > totalBlueHP)
        {
            m_data.Winner = 1;
        }
        else if (totalRedHP < totalBlueHP)
        {
            m_data.Winner = 2;
        }
        else
        {
            m_data.Winner = 3;
        }
    }


    /// <summary>
    /// 结算方式 1：基地血量为零，该方胜利；双方同时为零，则平局。
    /// </summary>
    private void AccountMethod1()
    {
        if (m_data.robots[8].curhp == 0 && m_data.robots[18].curhp == 0)
        {
            m_data.Winner = 3;
        }
        else if (m_data.robots[8].curhp == 0)
        {
            m_data.Winner = 2;
        }
        else if (m_data.robots[18].curhp == 0)
        {
            m_data.Winner = 1;
        }
    }

    /// <summary>
    /// 结算方式2： 全部机器人被歼灭：败方机器人所有血条清零（比赛经 过尚未结束），该方胜利，双方同时被歼灭，则平局。  
    /// </summary> 
    private void AccountMethod2()
    {
        // Like ResultOfGamingAndAccordingTotal, this sums slots 1–7 and 11–17 only and leaves
        // Winner unchanged while both sides still have HP.
        int totalRedHP = 0;
        int totalBlueHP = 0;

        for (int i = 1; i < 8; ++i)
        {
            totalRedHP += m_data.robots[i].curhp;
        }

        for (int i = 11; i < 18; ++i)
        {
            totalBlueHP += m_data.robots[i].curhp;
        }

        if (totalRedHP == 0 && totalBlueHP == 0)
        {
            //双方平局
            m_data.Winner = 3;
        }
        else if (totalRedHP == 0)
        {
            //蓝方胜利
            m_data.Winner = 2;
        }
        else if (totalBlueHP == 0)
        {
            //红方胜利
            m_data.Winner = 1;
        }
    }


    #endregion

    /// <summary>
    /// 计算ICRA比赛得分
    /// </summary>
    private void ICRAScoreAccount()
    {
        // FobRedHP sums damage taken (fixHp minus curhp) by joined robots in slots 1–6, and
        // TeamRemainHP sums their curhp. BlueTotalHP sums damage taken by joined robots in slots
        // 11–16, and AttendRobotNumber counts those robots.
        Int32 TeamRemainHP = 0,
              AttendRobotNumber = 0,
              FobRedHP = 0,
              BlueTotalHP = 0,
              TimeLeft = 0;

        float curScore = 0;

        for (int i = 1; i < 7; ++i)        //蓝方总伤害
        {
            // Null slots and robots without JOINSTATE are skipped.
            if (m_data.robots[i] != null)
            {
                if (m_data.robots[i].m_robotStateMachine.JOINSTATE)
                {
                    FobRedHP += m_data.robots[i].fixHp - m_data.robots[i].curhp;
                    TeamRemainHP += m_data.robots[i].curhp;
                }
            }
        }
        
        for (int i = 11; i < 17; ++i)        //红方总伤害
        {
            if (m_data.robots[i] != null)
            {
                if (m_data.robots[i].m_robotStateMachine.JOINSTATE)
                {
                    BlueTotalHP += m_data.robots[i].fixHp - m_data.robots[i].curhp;
                    AttendRobotNumber += 1;
                }
            }

        }

        // The time bonus applies only when the slot 1–6 robots have no HP left, and leftTime is
        // rounded up, so 12.2 s gives 13.
        if (TeamRemainHP <= 0)
        {
            TimeLeft = (int)Math.Ceiling(m_data.leftTime);
        } 
        else
        {
            TimeLeft = 0;
        }
        // With n = AttendRobotNumber, score = FobRedHP·6/(4+n) + TimeLeft·75/(4+n) −
        // BlueTotalHP·2/(1+n) in float arithmetic. For example, 1000, 0, 200 and n = 2 give 1000 −
        // 133.3 = 866.7.
        curScore = (float)(FobRedHP * 6.0f / (4 + AttendRobotNumber) + TimeLeft * 75.0f / (4 + AttendRobotNumber) - BlueTotalHP * 2.0f / (1 + AttendRobotNumber));
        ICRAResultSync sendData = new ICRAResultSync();

        sendData.attendRobotNumber = AttendRobotNumber;
        // blueTeamDamage carries FobRedHP and redTeamDamage carries BlueTotalHP.
        sendData.blueTeamDamage = FobRedHP;
        sendData.gameLeftTime = TimeLeft;
        sendData.redTeamDamage = BlueTotalHP;
        sendData.round = m_data.currentRound;
        sendData.score = curScore;

        m_data.icraScore = curScore;
    
        Shell.LogSuc_Game(LogType.Log_GameProc, 0, "ICRA比赛结束， 蓝方伤害值:{0}, 出场机器人数量{1}， 剩余奖励时间:{2}，红方伤害值:{3}， 得分:{4}",
        FobRedHP, AttendRobotNumber, TimeLeft, BlueTotalHP, curScore);
        PostProto(ProtoDef.ICRAResultAck, sendData, UserID.SERVERUI_ALL);
    }
}

public class FreeState : ProgressBaseState
{
    public FreeState()
    {
        m_data.progress = 1;
        m_data.isPaused = false;
        m_data.passTime = 0;
        DataManager.Instance.InitDataManager();
        // The clear event is sent with 194 here, while BattleState sends 0.
        ClearRecordEvent ev = new ClearRecordEvent(194);
        SendEvent(ev);
    }
    public override void Update()
    {
        base.Update();
    }
}

public class FreezeState : ProgressBaseState
{
    private float m_time = 0;
    public FreezeState()
    {
        m_data.progress = 4;
        m_data.isPaused = false;
        DataManager.Instance.InitDataManager();
        GameSystemManager.Instance.RequestSchedule();
        ClearRecordEvent ev = new ClearRecordEvent(194);
        SendEvent(ev);
    }
    public override void Update()
    {
        base.Update();
        m_time += GameService.deltaTime;
        // passTime and leftTime count the freeze period here; BattleState's constructor then
        // resets passTime to 0.
        m_data.passTime = m_time;
        m_data.leftTime = ServerProgressConfig.FreezeTime - m_data.passTime;
        if (m_time >= ServerProgressConfig.FreezeTime)
        {
            m_time -= ServerProgressConfig.FreezeTime;
            // SetState gets no extra argument here, unlike the switch into BattleValidateState.
            m_parent.SetState(typeof (BattleState));
        }
    }
}
