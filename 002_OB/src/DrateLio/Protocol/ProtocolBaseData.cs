using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DrateLio.Protocol
{
    public enum LogType
    {
        Log_Robot=0,
        Log_GameProc,
        Log_Debug,
        Log_All,
    }

    public enum LogMode
    {
        Log_DebugMode,    //开启Log_Debug数据--比赛前开启确认设备状态等
        Log_GameMode,     //不写入Log_Debug数据--比赛尤其是工会赛事要用
    }

    /// <summary>
    /// In-memory record with no StructLayout; gameID ties it to its match.
    /// </summary>
    public struct RobotStatusData
    {
        /// <summary>
        /// ID
        /// </summary>
        public Int64 gameID;
        /// <summary>
        /// 游戏时间
        /// </summary>
        public float gametime;
        /// <summary>
        /// 机器人 用户ID
        /// </summary>
        public Int32 userId;
        /// <summary>
        /// 位置
        /// </summary>
        public float x, y, z;
        /// <summary>
        /// 角度
        /// </summary>
        public float yaw;
        /// <summary>
        /// 功率
        /// </summary>
        public float power;
        /// <summary>
        /// 射击 速度 
        /// </summary>
        public float small_shooter_heat, big_shooter_heat;
    }

    /// <summary>
    /// Each by* field is the hp lost to one reason, matching hp_change_detail_val, and all sits
    /// beside them.
    /// </summary>
    public struct RobotRobotDeadInfo
    {
        /// <summary>
        /// ID
        /// </summary>
        public Int64 gameID;
        /// <summary>
        /// 游戏时间
        /// </summary>
        public float gametime;
        /// <summary>
        /// 机器人 用户ID
        /// </summary>
        public Int32 userId;
        /// <summary>
        /// 死亡原因
        /// </summary>
        public Int32 deadReason;
        /// <summary>
        /// 是否第一滴血
        /// </summary>
        public Int32 isFirstBlood;
        /// <summary>
        /// 死亡原因
        /// </summary>
        public Int32 byattack;
        public Int32 byoverspeed;
        public Int32 byoverfreq;
        public Int32 byoverpower;
        public Int32 byoverheat;
        public Int32 bymoduleoffline;
        public Int32 bypunish;
        public Int32 bykill;
        public Int32 bycrash;
        public Int32 bywifioffline;
        public Int32 all;
    }

    /// <summary>
    /// attackID and hpchangeID link a hit to its matching attack and hp-change records.
    /// </summary>
    public struct HitSourceData
    {
        /// <summary>
        /// 比赛ID
        /// </summary>
        public Int64 gameID;
        /// <summary>
        /// 伤害点击
        /// </summary>
        public Int32 attackID;           //攻击ID
        public Int32 hpchangeID;         //伤害点击
        public float gameTime;           //游戏时间
        public Int32 injuredRobotID;     //受伤机器人 ID
        public Int32 damageRobotBulletType;     //攻击类型
        public Int32 attackRobotID;      //攻击机器人 ID
    }

    /// <summary>
    /// murder_id is the robot credited with the kill and dead_id is the robot that was killed.
    /// </summary>
    public struct KillInfo
    {
        /// <summary>
        /// 比赛ID
        /// </summary>
        public Int64 gameID;
        /// <summary>
        /// 伤害点击
        /// </summary>
        public Int32 record_id;
        /// <summary>
        /// 游戏时间
        /// </summary>
        public float dead_time;
        /// <summary>
        /// 机器人 用户ID
        /// </summary>
        public Int32 murder_id;
        /// <summary>
        /// 死亡原因
        /// </summary>
        public Int32 dead_id;
        /// <summary>
        /// 死亡原因
        /// </summary>
        public Int32 isFirstBlood;
    }
    /// <summary>
    /// isAdd is 1 when the buff is gained and 0 when it is lost.
    /// </summary>
    public struct RecordBuffInfo
    {
        /// <summary>
        /// 比赛ID
        /// </summary>
        public Int64 gameID;
        /// <summary>
        /// 伤害点击
        /// </summary>
        public Int32 record_id;
        /// <summary>
        /// 机器人 用户ID
        /// </summary>
        public Int32 robot_id;
        /// <summary>
        /// 游戏时间
        /// </summary>
        public float time;
        /// <summary>
        /// buff 
        /// </summary>
        public string buff_key;
        /// <summary>
        /// 1：获得 0：失去
        /// </summary>
        public Int32 isAdd;
    }

    /// <summary>
    /// A last_level of -1 means the level after upgrade is unknown.
    /// </summary>
    public struct UpgradeInfo
    {
        /// <summary>
        /// 比赛ID
        /// </summary>
        public Int64 gameID;
        /// <summary>
        /// 记录ID
        /// </summary>
        public Int32 record_id;
        /// <summary>
        /// 机器人 用户ID
        /// </summary>
        public Int32 robot_id;
        /// <summary>
        /// 时间
        /// </summary>
        public float time;
        /// <summary>
        /// 升级前level
        /// </summary>
        public Int32 current_level;
        /// <summary>
        /// 升级后level，为-1时代表未知
        /// </summary>
        public Int32 last_level;
    }

    /// <summary>
    /// A single reserved byte, so the message carries no data of its own and its arrival is the
    /// signal.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct HeartBeat
    {
        public Byte reserved;
    }

    /// <summary>
    /// win_reason is a string whose documented values are 0, 1 or "-", not a number.
    /// </summary>
    public struct GameInfoData
    {
        /// <summary>
        /// 比赛ID
        /// </summary>
        public long game_id;
        /// <summary>
        /// 网站ID
        /// </summary>
        public Int32 webID;
        /// <summary>
        /// 比赛开始时间
        /// </summary>
        public string startTime;
        /// <summary>
        /// 比赛阶段：例如：小组赛、1/4决赛、3/4决赛
        /// </summary>
        public string stage;
        /// <summary>
        /// 第几轮比赛
        /// </summary>
        public Int32 round;
        /// <summary>
        /// 红队战队ID
        /// </summary>
        public Int32 red_team_id;
        /// <summary>
        /// 红队名称
        /// </summary>
        public string red_team_name;
        /// <summary>
        /// 红队宣传片网址
        /// </summary>
        public string red_team_draw;
        /// <summary>
        /// 红队队伍logo
        /// </summary>
        public string red_emblem;
        /// <summary>
        /// 红队学校名称
        /// </summary>
        public string red_college_name;
        /// <summary>
        /// 红队学校logo
        /// </summary>
        public string red_college_logo;
        /// <summary>
        /// 红队分数
        /// </summary>
        public Int32 red_score;
        /// <summary>
        /// 蓝队战队ID
        /// </summary>
        public Int32 blue_team_id;
        /// <summary>
        /// 蓝队队伍名称
        /// </summary>
        public string blue_team_name;
        /// <summary>
        /// 蓝队宣传片网址
        /// </summary>
        public string blue_team_draw;
        /// <summary>
        /// 蓝队队伍logo
        /// </summary>
        public string blue_emblem;
        /// <summary>
        /// 蓝队学校名称
        /// </summary>
        public string blue_college_name;
        /// <summary>
        /// 蓝队学校logo
        /// </summary>
        public string blue_college_logo;
        /// <summary>
        /// 蓝队分数
        /// </summary>
        public Int32 blue_score;
        /// <summary>
        /// 获胜队伍
        /// </summary>
        public Int32 winner_team;
        /// <summary>
        /// 比赛获胜方式：0:超时判定 1:基地被击破 -:无获胜方
        /// </summary>
        public string win_reason;
        /// <summary>
        /// 比赛总时长
        /// </summary>
        public Int32 game_duration;
    }

    /// <summary>
    /// Holds the damage list and attack list that are paired into PairedShoot entries.
    /// </summary>
    public struct KillDetectSrcData
    {
        public List<DamageSrcData> dmgList;
        public List<AttackSrcData> attackList;
    }

    /// <summary>
    /// Holds separate distance, angle, bullet-type and team factors plus a total; the code shows no
    /// formula for how total is derived.
    /// </summary>
    public struct KillerWeightData //伤害系数
    {
        public float factorDistance;
        public float factorAngle;
        public float factorBulletType;
        public float factorTeam;
        public float total;
    }


    public struct PairedShoot
    {
        public DamageSrcData victim;
        public AttackSrcData attacker;
        public KillerWeightData weight;
    }

    /// <summary>
    /// killedByTeammateID and assistList are stored beside the paired shots.
    /// </summary>
    public struct CompleteKillerReport
    {
        public List<PairedShoot> pairedAttacker;
        public KillDetectReport killerReport;
        public int killedByTeammateID;
        public List<int> assistList;
    }
}
