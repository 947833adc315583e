/*
 * Builds OB message objects from the live match state and hands each one to PostOBEvent, tagged
 * with a request type and a relative path from OBSysUrl. Robot and team statistics, records and
 * the game mode come from DataManager, and buff slots come from RobotManager. Update drives the
 * periodic path, sending a full state snapshot roughly every 0.1 s. The other public methods
 * produce one-off messages: warnings, deaths, upgrades, runes, the base losing its invincible
 * buff, the schedule, and the end-of-game result and statistics. Start must run before any send,
 * because every builder reads the manager references it fills.
 */
using System;
using DotNetty.Transport.Channels;


/// <summary>
/// Singleton service whose only state of its own is the send timer; every message is read fresh
/// from the managers at call time.
/// </summary>
public class OBManager : GameServiceObject
{
    /// <summary>
    /// Holds robot statistics, team info, records and the game mode; it is null until Start runs.
    /// </summary>
    private DataManager m_data;
    /// <summary>
    /// Used only for each robot's buff slots, indexed by the same robot id as m_data.robots.
    /// </summary>
    private RobotManager m_robot_manager;
    private static OBManager m_instance;
    /// <summary>
    /// Seconds accumulated since the last snapshot.
    /// </summary>
    private float sendOBDeltaTime = 0;

    /// <summary>
    /// Created on first access and reused afterwards; Start, not this getter, fills the manager
    /// references.
    /// </summary>
    public static OBManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new OBManager();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Caches both manager singletons; until this runs, m_data is null and any send method
    /// dereferencing it throws.
    /// </summary>
    public override void Start()
    {
        m_data = DataManager.Instance;
        m_robot_manager = RobotManager.Instance;
    }

    public override void Update()
    {
        sendOBDeltaTime += GameService.deltaTime;
        // Subtracting 0.1 instead of resetting carries the leftover forward: with 0.04 s frames
        // the timer reads 0.04, 0.08, then 0.12, sends, and keeps 0.02. Only one snapshot goes out
        // per Update even after a long frame; the surplus is paid off on following frames.
        if (sendOBDeltaTime > 0.1f)
        {
            sendOBDeltaTime -= 0.1f;
            OnSendOBSyncData();
        }
    }

    // OB 比赛状态  每0.1s 发送此协议
    public void OnSendOBSyncData()
    {
        // Builds one GameHp snapshot with the match status, countdown and pause flag. It then
        // builds a TeamData for red (i = 0) and blue (i = 1), each holding the base robot, seven
        // roles and team totals. The snapshot is posted with request type 0 to OB_GAME_HP.
        OB.GameHp gameHp = new OB.GameHp();
        // progress is cast directly to OB.GameStatus, so its integer values must match that enum;
        // SendOBEventLostIncincible compares against the same mapping.
        gameHp.GameStatus = (OB.GameStatus)m_data.progress;
        // Rounds up so a partial second still shows: 12.3 s left becomes 13 and 0.2 becomes 1,
        // while only exactly 0 shows 0.
        gameHp.GameCountdown = (int)Math.Ceiling(m_data.leftTime);
        gameHp.PauseStatus = m_data.isPaused;
        for (int i = 0; i < 2; i++)
        {
            // Base robot id per team: 8 for red and 18 for blue, the same ids
            // SendGameResultNotifyToOB reads base HP from.
            int robotId = 8;
            if (i == 0)
                robotId = 8;
            else if (i == 1)
                robotId = 18;
            // A fresh TeamData for each team, filled below and attached to the red or blue slot at
            // the end of this iteration.
            OB.TeamData teamData = new OB.TeamData();
            teamData.BaseRobot = new OB.BaseRobot();
            teamData.BaseRobot.Hp = m_data.robots[robotId].curhp;
            teamData.BaseRobot.Type = (OB.BaseRobot.Types.Type)m_data.robots[robotId].type;
            // The base's Status is the constant 1, while roles take their surviveStatus.
            teamData.BaseRobot.Status = 1;
            teamData.BaseRobot.UserId = m_data.robots[robotId].userid;
            teamData.BaseRobot.FixHp = m_data.robots[robotId].fixHp;
            teamData.BaseRobot.ConnState = m_data.robots[robotId].m_robotStateMachine.CONNCETSTATE;
            teamData.BaseRobot.SurvivalState = m_data.robots[robotId].m_robotStateMachine.SURVIVALSTATE;
            teamData.BaseRobot.ByAttackTotal = m_data.robots[robotId].byAttackTotal;
            teamData.BaseRobot.MurderId = m_data.robots[robotId].murderId;
            teamData.BaseRobot.BuffSlot = new OB.BuffSlot();

            // Eight buff slots are scanned in slot order and empty slots are skipped. BuffArray
            // therefore holds only occupied slots, so positions do not equal slot numbers: a buff
            // in slot 3 with slots 0 to 2 empty lands at index 0.
            int num = 8;
            for (int j = 0; j < num; j++)
            {
                if (m_robot_manager.robots[robotId].buffSlots[j] == null || m_robot_manager.robots[robotId].buffSlots == null)
                {
                    continue;
                }
                OB.BuffItem buffItem = new OB.BuffItem();
                buffItem.BuffId = (OB.BuffId)m_robot_manager.robots[robotId].buffSlots[j].buffid;
                buffItem.CdTime = (int)m_robot_manager.robots[robotId].buffSlots[j].CDTime;
                teamData.BaseRobot.BuffSlot.BuffArray.Add(buffItem);
            }
            // Roles j = 0 to 6 map to robot ids 1 to 7 for red and 11 to 17 for blue, and j also
            // picks the Role1 to Role7 field in the switch below.
            for (int j = 0; j < 7; j++)
            {
                int roleId = 1;
                if (i == 0)
                    roleId = j + 1;
                else if (i == 1)
                    roleId = j + 11;
                OB.Role role = new OB.Role();
                role.Hp = m_data.robots[roleId].curhp;
                role.Type = (OB.Role.Types.Type)m_data.robots[roleId].type;
                role.X = m_data.robots[roleId].x;
                role.Y = m_data.robots[roleId].y;
                role.Z = m_data.robots[roleId].z;
                role.Compass = m_data.robots[roleId].compass;
                role.Status = m_data.robots[roleId].surviveStatus;
                role.UserId = m_data.robots[roleId].userid;
                role.FixHp = m_data.robots[roleId].fixHp;
                role.CurExp = m_data.robots[roleId].curExp;
                role.FixExp = m_data.robots[roleId].fixExpUpgradeNeed;
                role.Level = m_data.robots[roleId].level;
                role.JoinState = m_data.robots[roleId].m_robotStateMachine.JOINSTATE;
                role.ConnState = m_data.robots[roleId].m_robotStateMachine.CONNCETSTATE;
                role.SurvivalState = m_data.robots[roleId].m_robotStateMachine.SURVIVALSTATE;
                role.DeathSubState = (OB.Role.Types.DeathSubState)m_data.robots[roleId].m_robotStateMachine.DEATHSUBSTATE;
                role.ByAttackTotal = m_data.robots[roleId].byAttackTotal;
                role.MurderId = m_data.robots[roleId].murderId;
                role.DeadNum = m_data.robots[roleId].deadNum;
                // Shots are the sum of both ammunition counters, bulletSum and golfSum.
                role.ShootNum = m_data.robots[roleId].bulletSum + m_data.robots[roleId].golfSum;
                role.KillNum = m_data.robots[roleId].killNum;
                role.AssistNum = m_data.robots[roleId].assistNum;
                role.BuffSlot = new OB.BuffSlot();

                // Same eight-slot buff scan as for the base robot, applied to this role.
                num = 8;
                for (int k = 0; k < num; k++)
                {
                    if (m_robot_manager.robots[roleId].buffSlots[k] == null || m_robot_manager.robots[roleId].buffSlots == null)
                    {
                        continue;
                    }
                    OB.BuffItem buffItem = new OB.BuffItem();
                    buffItem.BuffId = (OB.BuffId)m_robot_manager.robots[roleId].buffSlots[k].buffid;
                    buffItem.CdTime = (int)m_robot_manager.robots[roleId].buffSlots[k].CDTime;
                    role.BuffSlot.BuffArray.Add(buffItem);
                }
                // The message has fixed Role1 to Role7 fields rather than a list, so the loop
                // index selects the field; with j below 7 the default branch is never taken.
                switch (j)
                {
                    case 0:
                        teamData.Role1 = role;
                        break;

                    case 1:
                        teamData.Role2 = role;
                        break;

                    case 2:
                        teamData.Role3 = role;
                        break;

                    case 3:
                        teamData.Role4 = role;
                        break;

                    case 4:
                        teamData.Role5 = role;
                        break;

                    case 5:
                        teamData.Role6 = role;
                        break;

                    case 6:
                        teamData.Role7 = role;
                        break;

                    default:
                        break;
                }
            }
            // Red takes team totals from teamInfo index 0 and its rune round from
            // AttackEnergyRune1; blue takes them from index 1 and AttackEnergyRune2.
            if (i == 0)
            {
                teamData.TeamInfo = new OB.TeamInfo();
                teamData.TeamInfo.CurrentHp = m_data.teamInfo[0].currentHP;
                teamData.TeamInfo.Warning1Count = m_data.teamInfo[0].warning1Count;
                teamData.TeamInfo.Warning2Count = m_data.teamInfo[0].warning2Count;
                teamData.TeamInfo.TotalHurt = m_data.teamInfo[0].totalHurt;
                teamData.TeamInfo.Score = m_data.teamInfo[0].score;
                teamData.TeamInfo.KillNum = m_data.teamInfo[0].killNum;
                teamData.TeamInfo.BigRuneNum = m_data.teamInfo[0].bigRuneCount;
                teamData.TeamInfo.SmallRuneNum = m_data.teamInfo[0].smallRuneCount;
                teamData.TeamInfo.ShootNum = m_data.teamInfo[0].shootNum;
                teamData.TeamInfo.DeadNum = m_data.teamInfo[0].deadNum;
                teamData.TeamInfo.AssistNum = m_data.teamInfo[0].assistNum;
                teamData.Rune = new OB.Rune();
                teamData.Rune.Round = (OB.Rune.Types.Round)EnvManager.Instance.AttackEnergyRune1.round;
                gameHp.RedTeamData = teamData;
            }
            else if (i == 1)
            {
                teamData.TeamInfo = new OB.TeamInfo();
                teamData.TeamInfo.CurrentHp = m_data.teamInfo[1].currentHP;
                teamData.TeamInfo.Warning1Count = m_data.teamInfo[1].warning1Count;
                teamData.TeamInfo.Warning2Count = m_data.teamInfo[1].warning2Count;
                teamData.TeamInfo.TotalHurt = m_data.teamInfo[1].totalHurt;
                teamData.TeamInfo.Score = m_data.teamInfo[1].score;
                teamData.TeamInfo.KillNum = m_data.teamInfo[1].killNum;
                teamData.TeamInfo.BigRuneNum = m_data.teamInfo[1].bigRuneCount;
                teamData.TeamInfo.SmallRuneNum = m_data.teamInfo[1].smallRuneCount;
                teamData.TeamInfo.ShootNum = m_data.teamInfo[1].shootNum;
                teamData.TeamInfo.DeadNum = m_data.teamInfo[1].deadNum;
                teamData.TeamInfo.AssistNum = m_data.teamInfo[1].assistNum;
                teamData.Rune = new OB.Rune();
                teamData.Rune.Round = (OB.Rune.Types.Round)EnvManager.Instance.AttackEnergyRune2.round;
                gameHp.BlueTeamData = teamData;
            }
        }
        // The snapshot is built every 0.1 s whatever the mode, even though PostOBEvent drops it
        // outside MODE_FULL.
        gameHp.PassTime = m_data.passTime;
        PostOBEvent(gameHp, 0, OBSysUrl.OB_GAME_HP);
    }

    /// <summary>
    /// Posts the match schedule with request type 1 to OB_GAME_SCHEDULE. It carries both teams'
    /// identity fields and scores (teamInfo 0 is red, 1 is blue), the round counters, the stage as
    /// text and a copy of the records.
    /// </summary>
    public void SendSchedule()
    {
        OB.GameSchedule gs = new OB.GameSchedule();
        gs.BlueScore = m_data.teamInfo[1].score;
        gs.BlueTeam = new OB.TeamMessage();
        gs.BlueTeam.CollegeLogo = m_data.teamInfo[1].college_logo;
        gs.BlueTeam.CollegeName = m_data.teamInfo[1].college_name;
        gs.BlueTeam.Draw = m_data.teamInfo[1].team_draw;
        gs.BlueTeam.Emblem = m_data.teamInfo[1].emblem;
        gs.BlueTeam.Id = m_data.teamInfo[1].team_id;
        gs.BlueTeam.Name = m_data.teamInfo[1].team_name;
        gs.GameId = m_data.webID;
        gs.RedScore = m_data.teamInfo[0].score;
        gs.RedTeam = new OB.TeamMessage();
        gs.RedTeam.CollegeLogo = m_data.teamInfo[0].college_logo;
        gs.RedTeam.CollegeName = m_data.teamInfo[0].college_name;
        gs.RedTeam.Draw = m_data.teamInfo[0].team_draw;
        gs.RedTeam.Emblem = m_data.teamInfo[0].emblem;
        gs.RedTeam.Id = m_data.teamInfo[0].team_id;
        gs.RedTeam.Name = m_data.teamInfo[0].team_name;
        gs.Round = m_data.currentRound;
        gs.TotalRound = m_data.totalRound;
        // Stage is a string field, so the stage value is formatted into text.
        gs.Stage = string.Format("{0}", m_data.stage);
        // Records are copied one by one into the message's repeated field; an empty list sends
        // none.
        for (int i = 0; i < m_data.records.Count; i++)
            gs.Records.Add(m_data.records[i]);
        PostOBEvent(gs, 1, OBSysUrl.OB_GAME_SCHEDULE);
    }

    /// <summary>
    /// Wraps a warning in an Event and posts it with request type 3 to OB_GAME_EVENT, the type and
    /// path shared by every single-event sender here. level becomes the warning Type, and the other
    /// arguments pass through unchanged.
    /// </summary>
    public void SendOBEventWarning(int team, int level, int robotid, bool is_team)
    {
        OB.Event evt = new OB.Event();
        evt.WarningNotify = new OB.WarningNotify();
        evt.WarningNotify.Type = level;
        evt.WarningNotify.Team = team;
        evt.WarningNotify.RobotId = robotid;
        evt.WarningNotify.IsTeam = is_team;

        PostOBEvent(evt, 3, OBSysUrl.OB_GAME_EVENT);
    }

    /// <summary>
    /// Posts a death event carrying the victim, killer id and reason, plus the per-cause breakdown
    /// copied field by field from hp_change_detail_val. nthBlood and achievement are cast straight
    /// to their enums, so callers' integers must line up with those enum values.
    /// </summary>
    public void SendOBEventDeath(int robotID, int murder_id, int reason, hp_change_detail_val detail, int nthBlood, int achievement)
    {
        OB.Event evt = new OB.Event();
        evt.RobotDeathNotify = new OB.RobotDeathNotify();
        evt.RobotDeathNotify.RobotId = robotID;
        evt.RobotDeathNotify.DeathReason = reason;
        evt.RobotDeathNotify.Detail = new OB.HpChangeDetailPct();
        evt.RobotDeathNotify.Detail.ByAttack = detail.byattack;
        evt.RobotDeathNotify.Detail.ByOverspeed = detail.byoverspeed;
        evt.RobotDeathNotify.Detail.ByOverfreq = detail.byoverfreq;
        evt.RobotDeathNotify.Detail.ByOverpower = detail.byoverpower;
        evt.RobotDeathNotify.Detail.ByOverheat = detail.byoverheat;
        evt.RobotDeathNotify.Detail.ByModuleOffline = detail.bymoduleoffline;
        evt.RobotDeathNotify.Detail.ByPunish = detail.bypunish;
        evt.RobotDeathNotify.Detail.ByKill = detail.bykill;
        evt.RobotDeathNotify.Detail.ByCrash = detail.bycrash;
        evt.RobotDeathNotify.Detail.ByWifiOffline = detail.bywifioffline;
        evt.RobotDeathNotify.Detail.ByWifiOffline = detail.bywifioffline;
        evt.RobotDeathNotify.MurderId = murder_id;
        evt.RobotDeathNotify.NthBlood = (OB.RobotDeathNotify.Types.Blood)nthBlood;
        evt.RobotDeathNotify.Achievement = (OB.RobotDeathNotify.Types.Achievement)achievement;

        PostOBEvent(evt, 3, OBSysUrl.OB_GAME_EVENT);
    }

    /// <summary>
    /// Sent only while the match is in Battle; in any other status the call returns without
    /// posting.
    /// </summary>
    public void SendOBEventLostIncincible(int teamID)
    {
        if (m_data.progress != (int)OB.GameStatus.Battle)
            return;
        OB.Event evt = new OB.Event();
        evt.BaseLostIncincibleBuff = new OB.BaseLostIncincibleBuff();
        evt.BaseLostIncincibleBuff.TeamId = teamID;

        PostOBEvent(evt, 3, OBSysUrl.OB_GAME_EVENT);
    }

    /// <summary>
    /// Posts a level-up event for one robot with request type 3.
    /// </summary>
    public void SendOBEventRobotUpgrade(int robotID, int level)
    {
        OB.Event evt = new OB.Event();
        evt.RobotUpgrade = new OB.RobotUpgrade();
        evt.RobotUpgrade.RobotId = robotID;
        evt.RobotUpgrade.CurrentLevel = level;

        PostOBEvent(evt, 3, OBSysUrl.OB_GAME_EVENT);
    }

    /// <summary>
    /// Posts a rune-achieved event for a team, passing runeModel through unchanged, with request
    /// type 3.
    /// </summary>
    public void SendOBEventRune(int teamID, int runeModel)
    {
        OB.Event evt = new OB.Event();
        evt.RuneAchieved = new OB.RuneAchieved();
        evt.RuneAchieved.TeamId = teamID;
        evt.RuneAchieved.RuneModel = runeModel;

        PostOBEvent(evt, 3, OBSysUrl.OB_GAME_EVENT);
    }

    /// <summary>
    /// Posts the final outcome with request type 4 to OB_GAME_RESULT_NOTIFY: the game id, the win
    /// criterion, timing, round counters, the winner's web team id, records and each team's base HP
    /// and totals.
    /// </summary>
    public void SendGameResultNotifyToOB()
    {
        OB.GameOverData _GameOverData = new OB.GameOverData();
        _GameOverData.GameId = m_data.webID;
        _GameOverData.Criterion = m_data.winReasonID;
        _GameOverData.StartTime = m_data.gameStartTime;
        _GameOverData.DurationTime = m_data.gameLast;
        // GameCountdown receives gameLast, the same value as DurationTime.
        _GameOverData.GameCountdown = m_data.gameLast;
        _GameOverData.GameOrder = m_data.currentRound;
        // Winner 1 maps to red (teamInfo 0) and 2 maps to blue (teamInfo 1); any other value
        // yields WinnerTeamId -1.
        if (m_data.Winner == 1)
        {
            _GameOverData.WinnerTeamId = m_data.teamInfo[0].team_web_id;
        }
        else if (m_data.Winner == 2)
        {
            _GameOverData.WinnerTeamId = m_data.teamInfo[1].team_web_id;
        }
        else
        {
            _GameOverData.WinnerTeamId = -1;
        }
        _GameOverData.TotalRound = m_data.totalRound;
        for (int i = 0; i < m_data.records.Count; i++)
        {
            _GameOverData.Records.Add(m_data.records[i]);
        }
        // Winner is appended after the copied records, so records [1, 2] with Winner 1 are sent as
        // [1, 2, 1]; m_data.records itself is not changed.
        _GameOverData.Records.Add(m_data.Winner);

        OB.GameOverInfo redInfo = new OB.GameOverInfo();
        // Base HP is read from robot ids 8 and 18, the base ids used in the 0.1 s snapshot.
        redInfo.BaseHp = m_data.robots[8].curhp;
        redInfo.TotalDamage = m_data.teamInfo[0].totalHurt;
        redInfo.TotalHp = m_data.teamInfo[0].totalHP;
        redInfo.TeamId = m_data.teamInfo[0].team_web_id;

        OB.GameOverInfo blueInfo = new OB.GameOverInfo();
        blueInfo.BaseHp = m_data.robots[18].curhp;
        blueInfo.TotalDamage = m_data.teamInfo[1].totalHurt;
        blueInfo.TotalHp = m_data.teamInfo[1].totalHP;
        blueInfo.TeamId = m_data.teamInfo[1].team_web_id;
        _GameOverData.RedTeam = redInfo;
        _GameOverData.BlueTeam = blueInfo;

        PostOBEvent(_GameOverData, 4, OBSysUrl.OB_GAME_RESULT_NOTIFY);
    }

    /// <summary>
    /// Produces the final statistics twice. First it posts an OB ResultDataInfo with request type 2
    /// to OB_GAME_RESULT. Then it sends a GameResultData save request through SendEvent, which does
    /// not pass through the MODE_FULL check.
    /// </summary>
    public void SendResultDataToOB()
    {
        OB.ResultDataInfo reqResync = new OB.ResultDataInfo();
        reqResync.GameId = m_data.webID;

        // 队伍统计数据
        for (int teamIndex = 0; teamIndex < 2; teamIndex++)
        {
            // Team totals are read with teamIndex directly: 0 is red and 1 is blue.
            OB.ResultTeamInfo _ResultTeamInfo = new OB.ResultTeamInfo();
            _ResultTeamInfo.Score = m_data.teamInfo[teamIndex].score;
            _ResultTeamInfo.CurrentHp = m_data.teamInfo[teamIndex].currentHP;
            _ResultTeamInfo.TotalHp = m_data.teamInfo[teamIndex].totalHP;
            _ResultTeamInfo.Warning1 = m_data.teamInfo[teamIndex].warning1Count;
            _ResultTeamInfo.Warning2 = m_data.teamInfo[teamIndex].warning2Count;
            _ResultTeamInfo.KillCount = m_data.teamInfo[teamIndex].killNum;
            _ResultTeamInfo.SmallRuneCount = m_data.teamInfo[teamIndex].smallRuneCount;
            _ResultTeamInfo.BigRuneCount = m_data.teamInfo[teamIndex].bigRuneCount;
            _ResultTeamInfo.Hits = m_data.teamInfo[teamIndex].totalHurt;
            _ResultTeamInfo.TeamId = m_data.teamInfo[teamIndex].team_web_id;
            _ResultTeamInfo.DeadNum = m_data.teamInfo[teamIndex].deadNum;
            _ResultTeamInfo.AssistNum = m_data.teamInfo[teamIndex].assistNum;
            _ResultTeamInfo.RebornNum = m_data.teamInfo[teamIndex].rebornNum;
            _ResultTeamInfo.ShootNum = m_data.teamInfo[teamIndex].shootNum;

            // Eight entries per team: i = 0 to 7 maps to ids 1 to 8 for red and 11 to 18 for blue,
            // and the last entry (8 or 18) is the base, stored in BaseRobot by case 7.
            for (int i = 0; i < 8; i++)
            {
                int robotIndex = 1;
                if (teamIndex == 0) robotIndex = i + 1; else if (teamIndex == 1) robotIndex = i + 11;
                OB.RobotDataInfo robotinfo = new OB.RobotDataInfo();
                // RobotId receives the robot's user id, not its index.
                robotinfo.RobotId = m_data.robots[robotIndex].userid;
                robotinfo.RobotType = m_data.robots[robotIndex].type;
                robotinfo.CurHp = m_data.robots[robotIndex].curhp;
                robotinfo.MaxHp = m_data.robots[robotIndex].fixHp;
                // IsConnected is filled from JOINSTATE; the web request below stores is_connected
                // from CONNCETSTATE and is_joined from JOINSTATE separately.
                robotinfo.IsConnected = m_data.robots[robotIndex].m_robotStateMachine.JOINSTATE;
                robotinfo.DeadReason = m_data.robots[robotIndex].deadReason;
                robotinfo.BeHitedVal = m_data.robots[robotIndex].byAttackTotal;
                robotinfo.ShootNum = m_data.robots[robotIndex].bulletSum + m_data.robots[robotIndex].golfSum;
                robotinfo.KillNum = m_data.robots[robotIndex].killNum;
                robotinfo.DeadNum = m_data.robots[robotIndex].deadNum;
                robotinfo.AssistNum = m_data.robots[robotIndex].assistNum;
                robotinfo.RebornNum = m_data.robots[robotIndex].rebornNum;
                // Both ammunition counts are reported separately here as well as summed in
                // ShootNum.
                robotinfo.BigBullet = m_data.robots[robotIndex].golfSum;
                robotinfo.SmallBullet = m_data.robots[robotIndex].bulletSum;
                robotinfo.SmallRune = m_data.robots[robotIndex].small_rune;
                robotinfo.BigRune = m_data.robots[robotIndex].big_rune;
                robotinfo.RescueNum = m_data.robots[robotIndex].rescue_num;

                robotinfo.SmallHitNum = m_data.robots[robotIndex].small_hit_num;
                robotinfo.BigHitNum = m_data.robots[robotIndex].big_hit_num;
                robotinfo.HitBaseBulletNum = m_data.robots[robotIndex].small_base_hit_num;
                robotinfo.HitBaseGolfNum = m_data.robots[robotIndex].big_base_hit_num;
                robotinfo.Warning2 = m_data.robots[robotIndex].warning2;
                robotinfo.Warning3 = m_data.robots[robotIndex].warning3;

                if (teamIndex == 0) robotIndex = i + 1; else if (teamIndex == 1) robotIndex = i + 11;
                // Twenty entries are read from each hurt array, so both arrays must hold at least
                // 20 elements or indexing throws.
                for (int j = 0; j < 20; j++)
                {
                    robotinfo.HurtBullet.Add(m_data.robots[robotIndex].robot_bullet_hurt[j]);
                }
                for (int j = 0; j < 20; j++)
                {
                    robotinfo.HurtGolf.Add(m_data.robots[robotIndex].robot_golf_hurt[j]);
                }
                switch (i)
                {
                    case 0:
                        _ResultTeamInfo.Role1 = robotinfo;
                        break;

                    case 1:
                        _ResultTeamInfo.Role2 = robotinfo;
                        break;

                    case 2:
                        _ResultTeamInfo.Role3 = robotinfo;
                        break;

                    case 3:
                        _ResultTeamInfo.Role4 = robotinfo;
                        break;

                    case 4:
                        _ResultTeamInfo.Role5 = robotinfo;
                        break;

                    case 5:
                        _ResultTeamInfo.Role6 = robotinfo;
                        break;

                    case 6:
                        _ResultTeamInfo.Role7 = robotinfo;
                        break;

                    case 7:
                        _ResultTeamInfo.BaseRobot = robotinfo;
                        break;

                    default:
                        break;
                }
            }
            //red blue数据统计区别
            if (teamIndex == 1)
            {
                reqResync.BlueTeamData = _ResultTeamInfo;
            }
            else if (teamIndex == 0)
            {
                reqResync.RedTeamData = _ResultTeamInfo;
            }
        }

        // economyMap is copied in order into the advantage graph; an empty map gives an empty
        // graph.
        reqResync.ResultAdvantageGraph = new OB.ResultAdvantageGraph();
        for (int i = 0; i < m_data.economyMap.Count; i++)
        {
            reqResync.ResultAdvantageGraph.AdvantageGraph.Add(m_data.economyMap[i]);
        }
        // The OB post happens before the web request is built.
        PostOBEvent(reqResync, 2, OBSysUrl.OB_GAME_RESULT);
        //发送web  比赛结果
        GameResultData request = new GameResultData();
        request.GameID = m_data.game_id;
        // robotsData is indexed by the E_ROBOT_NAME value itself, the same index used for
        // m_data.robots, over the red range here and the blue range in the next loop.
        for (int index = (int)E_ROBOT_NAME.RED_HERO; index <= (int)E_ROBOT_NAME.RED_BASE; index++)
        {
            request.robotsData[index].robot_id = m_data.robots[index].userid;
            request.robotsData[index].robot_type = m_data.robots[index].type;
            request.robotsData[index].cur_hp = m_data.robots[index].curhp;
            request.robotsData[index].max_hp = m_data.robots[index].fixHp;
            // The state-machine flags are booleans, and the web record stores them as 1 or 0.
            request.robotsData[index].is_connected =
            (m_data.robots[index].m_robotStateMachine.CONNCETSTATE == true) ? 1 : 0;
            request.robotsData[index].is_joined = (m_data.robots[index].m_robotStateMachine.JOINSTATE == true) ? 1 : 0;
            request.robotsData[index].dead_reason = m_data.robots[index].deadReason;
            request.robotsData[index].be_hited_val = m_data.robots[index].byAttackTotal;
            request.robotsData[index].shoot_num = m_data.robots[index].bulletSum + m_data.robots[index].golfSum;
            request.robotsData[index].kill_num = m_data.robots[index].killNum;
            request.robotsData[index].dead_num = m_data.robots[index].deadNum;
            request.robotsData[index].assist_num = m_data.robots[index].assistNum;
            request.robotsData[index].reborn_num = m_data.robots[index].rebornNum;
            request.robotsData[index].cur_level = m_data.robots[index].level;

            request.robotsData[index].small_hit_num = m_data.robots[index].small_hit_num;
            request.robotsData[index].big_hit_num = m_data.robots[index].big_hit_num;
            request.robotsData[index].hit_base_bullet_num = m_data.robots[index].small_base_hit_num;
            request.robotsData[index].hit_base_golf_num = m_data.robots[index].big_base_hit_num;
            request.robotsData[index].warning2 = m_data.robots[index].warning2;
            request.robotsData[index].warning3 = m_data.robots[index].warning3;
        }
        // Same field mapping as the red loop, applied over the blue range.
        for (int index = (int)E_ROBOT_NAME.BLUE_HERO; index <= (int)E_ROBOT_NAME.BLUE_BASE; index++)
        {
            request.robotsData[index].robot_id = m_data.robots[index].userid;
            request.robotsData[index].robot_type = m_data.robots[index].type;
            request.robotsData[index].cur_hp = m_data.robots[index].curhp;
            request.robotsData[index].max_hp = m_data.robots[index].fixHp;
            request.robotsData[index].is_connected =
            (m_data.robots[index].m_robotStateMachine.CONNCETSTATE == true) ? 1 : 0;
            request.robotsData[index].is_joined = (m_data.robots[index].m_robotStateMachine.JOINSTATE == true) ? 1 : 0;
            request.robotsData[index].dead_reason = m_data.robots[index].deadReason;
            request.robotsData[index].be_hited_val = m_data.robots[index].byAttackTotal;
            request.robotsData[index].shoot_num = m_data.robots[index].bulletSum + m_data.robots[index].golfSum;
            request.robotsData[index].kill_num = m_data.robots[index].killNum;
            request.robotsData[index].dead_num = m_data.robots[index].deadNum;
            request.robotsData[index].assist_num = m_data.robots[index].assistNum;
            request.robotsData[index].reborn_num = m_data.robots[index].rebornNum;
            request.robotsData[index].cur_level = m_data.robots[index].level;

            request.robotsData[index].small_hit_num = m_data.robots[index].small_hit_num;
            request.robotsData[index].big_hit_num = m_data.robots[index].big_hit_num;
            request.robotsData[index].hit_base_bullet_num = m_data.robots[index].small_base_hit_num;
            request.robotsData[index].hit_base_golf_num = m_data.robots[index].big_base_hit_num;
            request.robotsData[index].warning2 = m_data.robots[index].warning2;
            request.robotsData[index].warning3 = m_data.robots[index].warning3;
        }
        // Team records use index 0 for red and 1 for blue, and include warning3Count, which the OB
        // team messages do not carry.
        for (int teamId = 0; teamId < 2; teamId++)
        {
            request.teamData[teamId].team_id = m_data.teamInfo[teamId].team_id;
            request.teamData[teamId].current_hp = m_data.teamInfo[teamId].currentHP;
            request.teamData[teamId].total_hp = m_data.teamInfo[teamId].totalHP;
            request.teamData[teamId].warning1 = m_data.teamInfo[teamId].warning1Count;
            request.teamData[teamId].warning2 = m_data.teamInfo[teamId].warning2Count;
            request.teamData[teamId].warning3 = m_data.teamInfo[teamId].warning3Count;
            request.teamData[teamId].kill_count = m_data.teamInfo[teamId].killNum;
            request.teamData[teamId].small_rune_count = m_data.teamInfo[teamId].smallRuneCount;
            request.teamData[teamId].big_rune_count = m_data.teamInfo[teamId].bigRuneCount;
            request.teamData[teamId].hits = m_data.teamInfo[teamId].totalHurt;
            request.teamData[teamId].team_web_id = m_data.teamInfo[teamId].team_web_id;
            request.teamData[teamId].dead_num = m_data.teamInfo[teamId].deadNum;
            request.teamData[teamId].assist_num = m_data.teamInfo[teamId].assistNum;
            request.teamData[teamId].reborn_num = m_data.teamInfo[teamId].rebornNum;
            request.teamData[teamId].shoot_num = m_data.teamInfo[teamId].shootNum;
        }

        // Built with Type.Save and sent through SendEvent rather than PostOBEvent, so it goes out
        // in every game mode.
        GameResultDataReqEvent req = new GameResultDataReqEvent((int)GameResultDataReqEvent.Type.Save);
        req.resultGameData = request;
        SendEvent(req);
    }

    //发送数据到OB
    public void PostOBEvent(object eventData, int requestType, string url)
    {
        // Every OB message built here passes this check; outside MODE_FULL it is dropped and
        // nothing is posted.
        if (m_data.GameMode == (int)AppConfig.GAMEMODE.MODE_FULL)
        {
            // The payload, its request type (0 snapshot, 1 schedule, 2 statistics, 3 event, 4
            // result) and the relative path travel together in one OBEvent, posted as
            // GAME_EVENT_OB_SEND_EVENT.
            OBEvent evt = new OBEvent();
            evt.eventData = eventData;
            evt.requestType = requestType;
            evt.url = url;
            PostEvent((int)E_GAME_EVENT.GAME_EVENT_OB_SEND_EVENT, evt);
        }
    }
}

// OB接口地址
public class OBSysUrl
{
    /// <summary>
    /// Relative JSON paths carried in OBEvent.url; OBManager uses OB_GAME_HP, OB_GAME_RESULT,
    /// OB_GAME_EVENT, OB_GAME_SCHEDULE and OB_GAME_RESULT_NOTIFY.
    /// </summary>
    public const string OB_GAME_PERI = "/game_peri.json";  //比赛信息
    public const string OB_GAME_HP = "/game_hp.json";      //血量信息
    public const string OB_GAME_RESULT = "/statistics.json";                 //比赛统计
    public const string OB_GAME_WEAPONFIRE = "/weaponfire.json";             //武器发射
    public const string OB_GAME_HP_CHANGE = "/hpchange.json";                //伤害详情
    public const string OB_GAME_RUNE = "/game_rune.json";                    //比赛信息
    public const string OB_GAME_PUNISH = "/game_punish.json";                //比赛信息
    public const string OB_GAME_STATISTICS = "/game_statistics.json";        //比赛信息
    public const string OB_GAME_EVENT = "/game_event.json";                  //ob比赛中发生的事件
    public const string OB_GAME_SCHEDULE = "/game_schedule.json";            //比赛赛程
    public const string OB_GAME_RESULT_NOTIFY = "/game_result.json";            //比赛结果
}
