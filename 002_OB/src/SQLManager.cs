/*
 * Writes one game's RecordData into the SQLite file ServerDataBase.db. SQLManager is a lazily
 * created singleton whose constructor opens the database through a static SqLiteHelper and
 * subscribes to SqlDataRecord events, which RecordManager posts when a game's info arrives.
 * OnSqlDataRecord opens a transaction, calls one Write method per table, commits, and logs the
 * elapsed time; OnDestroy closes the connection. Each Write method turns every field into a string
 * and passes the values to InsertValues by position. The order of arguments must therefore match
 * the column order of the target table.
 */
using System;
using System.Collections.Generic;



public class SQLManager : SQLServiceObject
{
    /// <summary>
    /// Static and assigned once in the constructor. It is shared by all calls, so every write goes
    /// through the same connection and transaction.
    /// </summary>
    private static SqLiteHelper sql;

    private static SQLManager m_instance = null;

    public static SQLManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new SQLManager();
            }
            return m_instance;
        }
    }
    /// <summary>
    /// The file name is relative, so it resolves against the process's current directory.
    /// SqLiteHelper creates the file and runs Server.sql only when it does not exist yet.
    /// </summary>
    private SQLManager()
    {
        sql = new SqLiteHelper("ServerDataBase.db");
        AddEvent(EventDef.SqlDataRecord, OnSqlDataRecord);
    }

    public override void Start()
    {

    }

    /// <summary>
    /// CloseConnection leaves the helper without a connection, so OnSqlDataRecord must not run
    /// after this point.
    /// </summary>
    public override void OnDestroy()
    {
        sql.CloseConnection();
    }

    /// <summary>
    /// Empty; writing happens only when an SqlDataRecord event reaches OnSqlDataRecord.
    /// </summary>
    public override void Update()
    {
    }

    void OnSqlDataRecord(SqlDataRecordEvent ev)
    {
        // Wall-clock start for the timing log below; the measured span covers every table write
        // and the commit.
        DateTime t1 = DateTime.Now;
        // The same RecordData object RecordManager handed off. This method only reads it.
        RecordData recordData = ev.data;

        // Opened before the try, so the finally block commits only a transaction that has actually
        // begun; if opening throws, no commit is attempted.
        sql.OpenTransaction();
        try
        {
        //游戏结构
        WriteTableGameInfo(recordData.gameInfoData);

        // 机器人血量
        WriteTableHPChange(recordData.dmgSrcList);

        //机器人状态
        WriteTableRobotStatus(recordData.robotStatusDataList);

        // 机器人死亡
        WriteTableDeadRobotInfo(recordData.deadInfoList);

        // 攻击记录
        WriteTableDmgSrc(recordData.atkSrcList);

        //警告处罚记录
        WriteWarningData(recordData.warningData);

        //杀戮数据
        WriteKillInfoData(recordData.killInfoList);

        //增益状态数据
        WriteBuffInfoData(recordData.RecordBuffInfoList);

        //升级信息
        WriteUpgradeInfoData(recordData.UpgradeInfoList);

        //结果数据
        WriteGameResultInfo(recordData.resultData);

        //伤害来源数据
        WriteHitSourceData(recordData.hitSourceData);

        //定位信息
        WriteUWBRFIDData(recordData.m_uwbData);
        }
        finally
        {
            // Commits the rows of all tables together, and a commit failure rolls all of them back.
            // If a write throws, the rows written so far are committed and the transaction ends.
            sql.CommitTransaction();
        }

        // The int cast truncates toward zero, so 12.8 ms is logged as 12.
        TimeSpan t2 = DateTime.Now - t1;
        Shell.LogInfo_Game(LogType.Log_All, 0, "数据库写入耗时 {0}ms", (int)t2.TotalMilliseconds);
    }

    //统计伤害来源占比
    void WriteHitSourceData(List<HitSourceData> hitSourceData)
    {
        // One row per entry: game id, 1-based position, attack id, HP change id, time, injured
        // robot, bullet type, attacker. The position restarts at 1 on every call, so the same
        // number appears once for each game written. An empty list writes nothing.
        for (int i = 0; i < hitSourceData.Count; i++)
        {
            // Concatenating with "" converts each value through ToString, so float values such as
            // gameTime are formatted by the current culture.
            sql.InsertValues("HitSource", hitSourceData[i].gameID + "",
                (i + 1) + "",   //自新增下标
                hitSourceData[i].attackID + "",
                hitSourceData[i].hpchangeID + "",
                hitSourceData[i].gameTime + "",
                hitSourceData[i].injuredRobotID + "",
                hitSourceData[i].damageRobotBulletType + "",
                hitSourceData[i].attackRobotID + ""
                );
        }
    }

    void WriteUWBRFIDData(List<UWBPosData> uwb_rfid)
    {
        for (int i = 0; i < uwb_rfid.Count; i++)
        {
            // Positions and RFID card reads share one row layout of twelve columns. These are game
            // id, position, pass time and robot, then x, y, z and yaw, then effect, RFID type,
            // subtype and card id.
            sql.InsertValues("rfiduwb", uwb_rfid[i].gameId + "",
                                                   (i + 1) + "",       //自新增下标
                                                   uwb_rfid[i].passTime + "",
                                                   uwb_rfid[i].robotId + "",
                                                   uwb_rfid[i].x + "",
                                                   uwb_rfid[i].y + "",
                                                   uwb_rfid[i].z + "",
                                                   uwb_rfid[i].yaw + "",
                                                   uwb_rfid[i].effect + "",
                                                   uwb_rfid[i].rfidType + "",
                                                   uwb_rfid[i].subType + "",
                                                   uwb_rfid[i].cardId + ""
                                                  );
        }
    }

    void WriteWarningData(List<WarningNotifyRecord> warningData)
    {
        for (int i = 0; i < warningData.Count; i++)
        {
            // After the position come time, punish type, team and robot, in the field order of
            // WarningNotifyRecord.
            sql.InsertValues("punishment", warningData[i].gameID + "",
                                                    (i + 1) + "",   //自新增下标
                                                    warningData[i].gameTime + "",
                                                    warningData[i].punishType + "",
                                                    warningData[i].teamID + "",
                                                    warningData[i].robotID + ""
                                                   );

        }
    }

    void WriteKillInfoData(List<KillInfo> killInfoList)
    {
        for (int i = 0; i < killInfoList.Count; i++)
        {
            // Columns are game id, position, death time, killer id, dead robot id and the
            // first-blood flag, in that order.
            sql.InsertValues("murder", killInfoList[i].gameID + "",
                                                    (i + 1) + "",   //自新增下标
                                                    killInfoList[i].dead_time + "",
                                                    killInfoList[i].murder_id + "",
                                                    killInfoList[i].dead_id + "",
                                                    killInfoList[i].isFirstBlood + ""
                                                   );

        }
    }

    void WriteBuffInfoData(List<RecordBuffInfo> recordBuffInfoList)
    {
        for (int i = 0; i < recordBuffInfoList.Count; i++)
        {
            // buff_key is the only field here passed as text rather than converted; a null key
            // becomes an empty string.
            sql.InsertValues("buff", recordBuffInfoList[i].gameID + "",
                                          (i + 1) + "",   //自新增下标
                                          recordBuffInfoList[i].robot_id + "",
                                          recordBuffInfoList[i].time + "",
                                          recordBuffInfoList[i].buff_key ?? "",
                                          recordBuffInfoList[i].isAdd + ""
                                         );

        }
    }

    void WriteUpgradeInfoData(List<UpgradeInfo> upgradeInfoList)
    {
        for (int i = 0; i < upgradeInfoList.Count; i++)
        {
            // Each row holds the level reached, and rows follow the order in which the upgrades
            // were recorded.
            sql.InsertValues("upgrade", upgradeInfoList[i].gameID + "",
                                         (i + 1) + "",   //自新增下标
                                         upgradeInfoList[i].robot_id + "",
                                         upgradeInfoList[i].time + "",
                                         upgradeInfoList[i].current_level + ""
                                        );

        }
    }

    void WriteTableGameInfo(GameInfoData data)
    {
        // Writes exactly one row, even when no game info was set, because RecordData.Init supplies
        // an empty GameInfoData. This table has no position column. startTime and the team name,
        // draw, emblem and college fields are passed without conversion; a null among them becomes
        // an empty string in InsertValues.
        sql.InsertValues("gameinfo", data.game_id + "",
                                       data.webID + "",
                                       data.startTime,
                                       data.stage ?? "",
                                       data.round + "",
                                       data.red_team_id + "",
                                       data.red_team_name,
                                       data.red_team_draw,
                                       data.red_emblem,
                                       data.red_college_name,
                                       data.red_college_logo,
                                       data.red_score + "",
                                       data.blue_team_id + "",
                                       data.blue_team_name,
                                       data.blue_team_draw,
                                       data.blue_emblem,
                                       data.blue_college_name,
                                       data.blue_college_logo,
                                       data.blue_score + "",
                                       data.winner_team + "",
                                       data.win_reason ?? "",
                                       data.game_duration + ""
                        );
    }

    void WriteTableHPChange(List<DamageSrcData> DmgSrcList)
    {
        for (int i = 0; i < DmgSrcList.Count; i++)
        {
            // Each entry comes from RecordManager.RecordHp, one per HP change in the order
            // received.
            DamageSrcData it = DmgSrcList[i];
            // The second column is damageID rather than a list position. The seventh column is
            // always an empty string, and the last four columns come from it.gps, so gps must be
            // set on every entry.
            sql.InsertValues("hpchange", it.gameID + "",
                                           it.damageID + "",
                                           it.userId + "",
                                           it.gametime + "",
                                           it.remainHP + "",
                                           it.hpChangeType + "",
                                           "",
                                           it.hpChange + "",
                                           it.gps.x + "",
                                           it.gps.y + "",
                                           it.gps.z + "",
                                           it.gps.yaw + ""
                            );
        }

    }

    void WriteTableRobotStatus(List<RobotStatusData> robotStatusDataList)
    {
        for (int i = 0; i < robotStatusDataList.Count; i++)
        {
            RobotStatusData it = robotStatusDataList[i];
            // Eleven columns: game id, position, time, user, x, y, z, yaw, power, and the two
            // shooter heat values.
            sql.InsertValues("robotstatus", it.gameID + "",
                                          (i + 1) + "",
                                          it.gametime + "",
                                          it.userId + "",
                                          it.x + "",
                                          it.y + "",
                                          it.z + "",
                                          it.yaw + "",
                                          it.power + "",
                                          it.small_shooter_heat + "",
                                          it.big_shooter_heat + ""
                            );
        }

    }


    void WriteTableDeadRobotInfo(List<RobotRobotDeadInfo> deadInfoList)
    {//机器人死亡信息
        for (int i = 0; i < deadInfoList.Count; i++)
        {
            RobotRobotDeadInfo it = deadInfoList[i];
            // Here the 1-based position is the third column, after userId, unlike the other list
            // tables where it comes second; seventeen values in all.
            sql.InsertValues("robotdeadinfo", it.gameID + "",
                                                it.userId + "",
                                                (i + 1) + "",
                                                it.gametime + "",
                                                it.isFirstBlood + "",
                                                it.deadReason + "",
                                                it.byattack + "",
                                                it.byoverspeed + "",
                                                it.byoverfreq + "",
                                                it.byoverpower + "",
                                                it.byoverheat + "",
                                                it.bymoduleoffline + "",
                                                it.bypunish + "",
                                                it.bykill + "",
                                                it.bycrash + "",
                                                it.bywifioffline + "",
                                                it.all + ""
                            );
        }
    }

    void WriteTableDmgSrc(List<AttackSrcData> AtkSrcList)
    {//机器人攻击记录
        for (int i = 0; i < AtkSrcList.Count; i++)
        {
            AttackSrcData it = AtkSrcList[i];
            // Writes atkSrcList, the attack records, to weaponfire with the attack id as the
            // second column; the fourth column is always an empty string.
            sql.InsertValues("weaponfire", it.gameID + "",
                                                it.attackID + "",
                                                it.userId + "",
                                                "",
                                                it.gametime + "",
                                                it.hitType + "",
                                                it.speed + "",
                                                it.yaw + "",
                                                it.x + "",
                                                it.y + "",
                                                it.z + ""
                                                );
        }
    }

    /// <summary>
    /// Robot rows are written only for robotsData indexes 1 to 8 and 11 to 18, and only where
    /// is_joined equals 1. Exactly two team rows follow, so robotsData needs at least 19 entries
    /// and teamData at least 2, or indexing throws.
    /// </summary>
    void WriteGameResultInfo(GameResultData result)
    {
        //写入机器人数据
        for (int i = 1; i <= 8; i++)
        {
            // A robot whose is_joined is anything other than 1 gets no row; this check does not
            // affect the team rows below.
            if (result.robotsData[i].is_joined == 1)
            {
                sql.InsertValues("robotresultdata", result.GameID + "",
                                                     result.robotsData[i].robot_id + "",
                                                     result.robotsData[i].robot_type + "",
                                                     result.robotsData[i].cur_hp + "",
                                                     result.robotsData[i].max_hp + "",
                                                     result.robotsData[i].is_connected + "",
                                                     result.robotsData[i].dead_reason + "",
                                                     result.robotsData[i].be_hited_val + "",
                                                     result.robotsData[i].shoot_num + "",
                                                     result.robotsData[i].kill_num + "",
                                                     result.robotsData[i].dead_num + "",
                                                     result.robotsData[i].reborn_num + "",
                                                     result.robotsData[i].cur_level + "",
                                                     result.robotsData[i].assist_num + "",
                                                     result.robotsData[i].small_hit_num + "",
                                                     result.robotsData[i].big_hit_num + "",
                                                     result.robotsData[i].hit_base_bullet_num + "",
                                                     result.robotsData[i].hit_base_golf_num + "",
                                                     result.robotsData[i].warning2 + "",
                                                     result.robotsData[i].warning3 + ""
                                                     );
            }
        }

        // Indexes 9 and 10 are skipped. The row layout is the same twenty columns as in the loop
        // above.
        for (int i = 11; i <= 18; i++)
        {
            if (result.robotsData[i].is_joined == 1)
            {
                sql.InsertValues("robotresultdata", result.GameID + "",
                                                     result.robotsData[i].robot_id + "",
                                                     result.robotsData[i].robot_type + "",
                                                     result.robotsData[i].cur_hp + "",
                                                     result.robotsData[i].max_hp + "",
                                                     result.robotsData[i].is_connected + "",
                                                     result.robotsData[i].dead_reason + "",
                                                     result.robotsData[i].be_hited_val + "",
                                                     result.robotsData[i].shoot_num + "",
                                                     result.robotsData[i].kill_num + "",
                                                     result.robotsData[i].dead_num + "",
                                                     result.robotsData[i].reborn_num + "",
                                                     result.robotsData[i].cur_level + "",
                                                     result.robotsData[i].assist_num + "",
                                                     result.robotsData[i].small_hit_num + "",
                                                     result.robotsData[i].big_hit_num + "",
                                                     result.robotsData[i].hit_base_bullet_num + "",
                                                     result.robotsData[i].hit_base_golf_num + "",
                                                     result.robotsData[i].warning2 + "",
                                                     result.robotsData[i].warning3 + ""
                                                     );
            }
        }

        //写入队伍数据
        for (int i = 0; i < 2; i++)
        {
            // Written for both teams unconditionally; sixteen columns starting with the game id
            // and team id.
            sql.InsertValues("teamresultData", result.GameID + "",
                                                result.teamData[i].team_id + "",
                                                result.teamData[i].score + "",
                                                result.teamData[i].current_hp + "",
                                                result.teamData[i].total_hp + "",
                                                result.teamData[i].warning1 + "",
                                                result.teamData[i].warning2 + "",
                                                result.teamData[i].kill_count + "",
                                                result.teamData[i].small_rune_count + "",
                                                result.teamData[i].big_rune_count + "",
                                                result.teamData[i].hits + "",
                                                result.teamData[i].team_web_id + "",
                                                result.teamData[i].shoot_num + "",
                                                result.teamData[i].reborn_num + "",
                                                result.teamData[i].assist_num + "",
                                                result.teamData[i].dead_num + ""
                                                );
        }
    }
}
