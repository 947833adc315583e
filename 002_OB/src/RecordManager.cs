/*
 * Collects one game's events into a RecordData and hands it off for storage. RecordManager is a
 * lazily created singleton whose constructor registers one handler per event id. Most handlers
 * append the event's payload to one list of the current RecordData. When game info arrives,
 * OnGameInfoDataReq runs the OB analysis, sends the results, and posts the whole RecordData to the
 * SQL service. It then starts a fresh RecordData, so an event is stored with its game only if it
 * arrives before that call. ClearRecord discards the collected data without sending it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Holds everything captured for one game. Init starts every list empty, and RecordManager's
/// handlers append to them. resultData is left null until a game result event sets it.
/// </summary>
public class RecordData
{
    //比赛基础数据
    public GameInfoData gameInfoData;

    //机器人状态数据，周期获取
    public List<RobotStatusData> robotStatusDataList;

    //机器人警告数据，周期获取
    public List<WarningNotifyRecord> warningData;

    //对机器人的攻击数据
    public List<AttackSrcData> atkSrcList;

    //对机器人的伤害数据
    public List<DamageSrcData> dmgSrcList;

    //机器人死亡数据
    public List<RobotRobotDeadInfo> deadInfoList;

    //杀戮数据
    public List<KillInfo> killInfoList;

    //Buff机关数据
    public List<RecordBuffInfo> RecordBuffInfoList;

    //升级信息
    public List<UpgradeInfo> UpgradeInfoList;

    //比赛结果数据
    public GameResultData resultData;

    //伤害来源数据
    public List<HitSourceData> hitSourceData;

    // 定位信息
    public List<UWBPosData> m_uwbData;

    public RecordData()
    {
        Init();
    }

    /// <summary>
    /// Replaces every list and gameInfoData with new empty instances, so calling it again drops
    /// anything collected; resultData is not touched here.
    /// </summary>
    public void Init()
    {
        atkSrcList = new List<AttackSrcData>();
        dmgSrcList = new List<DamageSrcData>();
        gameInfoData = new GameInfoData();
        robotStatusDataList = new List<RobotStatusData>();
        warningData = new List<WarningNotifyRecord>();
        deadInfoList = new List<RobotRobotDeadInfo>();
        killInfoList = new List<KillInfo>();
        RecordBuffInfoList = new List<RecordBuffInfo>();
        UpgradeInfoList = new List<UpgradeInfo>();
        hitSourceData = new List<HitSourceData>();
        m_uwbData = new List<UWBPosData>();
    }
}

/// <summary>
/// 警告和处罚记录
/// </summary>
public class WarningNotifyRecord
{
    /// <summary>
    /// OnWarningNotifyRecord copies each field one to one from the event's warningNotify.
    /// WriteWarningData stores them in this order, after a sequence number.
    /// </summary>
    public long gameID;
    public float gameTime;
    public int punishType;
    public int teamID;
    public int robotID;
}

/// <summary>
/// Bundles attack and damage lists with one hit's target robot, time, hit type, HP change,
/// direction and GPS position.
/// </summary>
public class SrcCheckData
{
    public List<AttackSrcData> listAtk;
    public List<DamageSrcData> listDmg;

    public int targetRobotId;
    public float beHitTime;

    public int hitType;
    public int hpchange;

    public int dir;

    public GPS gps;
}

public class RecordManager : GameServiceObject
{
    
    private static RecordManager m_instance = null;
    public RecordData m_recordData = null;


    //分析模块
    private DataAnalysis m_dataAnalysis = null;

    /// <summary>
    /// Created on first access; because the constructor is private, code outside the class gets the
    /// manager only through this property.
    /// </summary>
    public static RecordManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new RecordManager();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Handler registration happens once, here, so every pairing below is in place from the first
    /// Instance access.
    /// </summary>
    private RecordManager()
    {
        m_recordData = new RecordData();
        m_dataAnalysis = new DataAnalysis(this);

        AddEvent(EventDef.RobotsHitValReq, OnRobotsHitValEventReq);

        AddEvent(EventDef.GameInfoDataReq, OnGameInfoDataReq);

        AddEvent(EventDef.RobotStatusReq, OnRobotStatusReq);

        AddEvent(EventDef.ClearRecordReq, OnClearRecord);

        AddEvent(EventDef.WarningRecordReq, OnWarningNotifyRecord);

        AddEvent(EventDef.GameResultDataToRecord, OnGameResultDataReqEvent);

        AddEvent(EventDef.RobotDeadToRecord, OnRobotDeadReqEvent);

        AddEvent(EventDef.KillInfoToRecord, OnRobotKillInfoEvent);

        AddEvent(EventDef.BuffToRecord, OnBuffToRecord);

        AddEvent(EventDef.UpgradeToRecord, OnUpgradeInfoEvent);

        AddEvent(EventDef.UWBPosDataNotify, OnUWBPosDataNotify);

        AddEvent(EventDef.HPChangeRecord, OnHPChangeRecord);

        AddEvent(EventDef.AttackSrcDataReq, OnAttackSrcDataReq);

    }

    //录制机器人状态数据
    void OnRobotStatusReq(RobotStatusReqEvent ev)
    {
        if (m_recordData == null)
        {
            return;
        }

        m_recordData.robotStatusDataList.Add(ev.robotStatusData);

    }

    void OnClearRecord(ClearRecordEvent ev)
    {
        // Discards the collected data by swapping in a new RecordData; the old object is never
        // posted to the SQL service.
        m_recordData = new RecordData();
    }

    void OnWarningNotifyRecord(WarningNotifyRecordEvent ev)
    {
        WarningNotifyRecord record = new WarningNotifyRecord();

        record.gameID = ev.warningNotify.gameID;
        record.gameTime = ev.warningNotify.gameTime;
        record.punishType = ev.warningNotify.punishType;
        record.teamID = ev.warningNotify.teamID;
        record.robotID = ev.warningNotify.robotID;

        m_recordData.warningData.Add(record);
    }

    void OnGameResultDataReqEvent(GameResultDataReqEvent ev)
    {
        if (m_recordData == null)
        {
            return;
        }
        // Overwrites any earlier result, so only the last result received before OnGameInfoDataReq
        // is stored.
        m_recordData.resultData = ev.resultGameData;
    }

    void OnRobotDeadReqEvent(RobotDeadReqEvent ev)
    {
        if (m_recordData == null)
        {
            return;
        }
        m_recordData.deadInfoList.Add(ev.robotDeadInfoData);
    }

    void OnRobotKillInfoEvent(RobotKillInfoEvent ev)
    {
        if (m_recordData == null)
        {
            return;
        }
        m_recordData.killInfoList.Add(ev.robotKillInfo);
    }

    void OnBuffToRecord(BuffToRecordEvent ev)
    {
        if (m_recordData == null)
        {
            return;
        }
        m_recordData.RecordBuffInfoList.Add(ev.recordBuffInfo);
    }

    void OnUpgradeInfoEvent(UpgradeInfoEvent ev)
    {
        if (m_recordData == null)
        {
            return;
        }
        m_recordData.UpgradeInfoList.Add(ev.upgradeInfo);
    }

    void OnUWBPosDataNotify(UWBPosDataNotifyEvent ev)
    {
        m_recordData.m_uwbData.Add(ev.uwbdata);
    }

    /// 比赛开始向数据库发送基础数据
    void OnGameInfoDataReq(GameInfoDataReqEvent ev)
    {
        if (m_recordData == null)
        {
            return;
        }

        // The incoming game info triggers the whole flush. Every list collected so far belongs to
        // the game whose info is set here.
        m_recordData.gameInfoData = ev.gameInfoData;

        //统计&OB分析
        OBAnalysis obAnalysis = new OBAnalysis(m_recordData);
        // Analysis and both sends read m_recordData before it is handed to SQL and replaced.
        obAnalysis.CalculateOBAnalysisData();
        OBManager.Instance.SendResultDataToOB();

        //发送结果数据
        GameSystemManager.Instance.SendGameResultData();

        //发送入库
        SqlDataRecordEvent ev_sql = new SqlDataRecordEvent(0);
        ev_sql.data = m_recordData;
        // The event carries the RecordData object itself, not a copy made here. Replacing
        // m_recordData right after keeps this manager's later events out of the object just handed
        // off.
        PostEvent(Const.SQLService, ev_sql);

        /// 清数据
        m_recordData = new RecordData();
    }

    void OnRobotsHitValEventReq(RobotsHitValReqEvent ev)
    {
        RobotsHitValAckEvent evtAck = null;

        // 生成结果
        evtAck = m_dataAnalysis.GetRobotsHisVal();
        //发送结果
        SendEvent(evtAck);
    }

    public void StatisticInjuryRatio(RecordDeathEvent evt)
    {
        hp_change_detail_pct detail = m_dataAnalysis.GetInjuryRatio(evt.userid);
    }

    void SendDeathStatistics(int userID, int hpchangeType, hp_change_detail_pct detail)
    {
        RobotDeathNotify notify = new RobotDeathNotify();
        // The cast to byte keeps only the low 8 bits in the default unchecked context; for
        // example, 300 becomes 44.
        notify.deathReason = (byte)hpchangeType;
        notify.robotid_death = (byte)userID;
        this.PostProto(ProtoDef.RobotDeathNotify, notify, UserID.CLIENTS_ALL);
    }

    void OnAttackSrcDataReq(AttackSrcDataReqEvent ev)
    {
        if (m_recordData == null)
        {
            return;
        }
        m_recordData.atkSrcList.Add(ev.attackSrcData);
    }

    void OnHPChangeRecord(HPChangedRecordEvent ev)
    {
        if (m_recordData == null)
        {
            return;
        }

        // Every HP change is stored first, fatal or not, so the fatal entry is already the last
        // item of dmgSrcList when the branch below runs.
        RecordHp(ev);

        // Value 3 is also what RecordHp stores as bFatal = true. The cast requires such an event
        // to be a RecordDeathEvent at runtime; otherwise it throws InvalidCastException.
        if (ev.mainType == 3)
        {
            int killerid = m_recordData.dmgSrcList.Count() - 1;
            DetectKiller detectKiller = new DetectKiller((RecordDeathEvent)ev);
        }
    }

    void RecordHp(HPChangedRecordEvent ev)
    {
        if (m_recordData == null)
        {
            return;
        }

        // Maps the event onto a DamageSrcData. damageID comes from hpChangeID, and
        // WriteTableHPChange writes it as the second column in place of a sequence number.
        DamageSrcData data = new DamageSrcData();

        data.gameID = ev.gameID;
        data.damageID = ev.hpChangeID;
        data.userId = ev.userid;
        data.gametime = ev.hpChangeTime;
        data.hpChangeType = ev.hpchangeType;
        data.hpChange = ev.hpchange;
        data.dir = ev.dir;
        data.gps = ev.gps;
        data.bFatal = ev.mainType == 3 ? true : false;
        data.remainHP = ev.remainHP;

        if (m_recordData == null)
        {
            return;
        }
        m_recordData.dmgSrcList.Add(data);
    }
}
