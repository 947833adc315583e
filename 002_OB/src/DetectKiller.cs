/*
 * Decides which robot killed one dead robot and which robots assisted, starting from a single
 * RecordDeathEvent. Update adds up frame deltas until waitTime has passed. It then copies, once,
 * the damage and attack records that fall in time windows around the death from RecordManager, and
 * StartFindKiller scores every damage/attack pairing on a thread-pool thread. The worker posts
 * FindKillerComplete. Every live instance is subscribed to it, and only the instance whose dead id
 * matches reports the result, queues a CSV dump and destroys itself. If no damage or no attack
 * record is found, Update reports killer 0 right away and never starts the worker.
 */
using RMProto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Threading;

/// <summary>
/// 击杀检测
/// </summary>
public class DetectKiller : GameServiceObject
{
    /// <summary>
    /// For each damage record, attacks whose gametime lies in [damage.gametime - attack_foreTime,
    /// damage.gametime + attack_backTime] become candidates. Attacks outside that range are never
    /// weighed.
    /// </summary>
    private float attack_foreTime;
    private float attack_backTime;
    /// <summary>
    /// Window around the death time: damage records in [hpChangeTime - damage_foreTime,
    /// hpChangeTime + damage_backTime] are gathered by FillDmgSrcList.
    /// </summary>
    private float damage_foreTime;
    private float damage_backTime;
    /// <summary>
    /// Death time taken from the event. FillAtkSrcList centres its widened attack window on it.
    /// </summary>
    private float dead_time;
    /// <summary>
    /// Accumulated time that must pass before detection starts.
    /// </summary>
    private float waitTime;
    /// <summary>
    /// Subtracted from each attacker's recorded yaw before it is compared with the geometric
    /// bearing in WeightFunc_Angle.
    /// </summary>
    private float world_angle_offset;

    // 计算权重因子
    private float factor_distance;
    private float factor_angle;
    /// <summary>
    /// Multiplier applied in WeightFunc_Bullet when the attack hitType equals the damage
    /// hpChangeType.
    /// </summary>
    private float factor_bulletType;
    private float factor_bullet2Golf;
    private float factor_golf2Bullet;
    /// <summary>
    /// Multiplier applied in WeightFunc_Team when attacker and victim ids are both at or above 11
    /// or both at or below 8.
    /// </summary>
    private float factor_team;

    /// <summary>
    /// Speed thresholds and fixed multipliers used by WeightFunc_Bullet when the attack and damage
    /// types differ.
    /// </summary>
    private const float BULLET_THRESHOLD_SPEED = 25.0f;
    private const float ABOVE_THRESHOLD_BULLET2GOLF_FACTOR = 0.6f;
    private const float UNDER_THRESHOLD_BULLET2GOLF_FACTOR = 0.1f;
    private const float GOLF_THRESHOLD_SPEED = 10.0f;
    private const float ABOVE_THRESHOLD_GOLF2BULLET_FACTOR = 0.1f;
    private const float UNDER_THRESHOLD_GOLF2BULLET_FACTOR = 0.6f;
    /// <summary>
    /// An angle gap of more than 60 degrees in both directions multiplies the angle factor by 0.01.
    /// </summary>
    private const float ERROR_ANGLE_FACTOR = 0.01f;
    private const float ANGLE_THRESHOLD_lIMIT = 60.0f;

    /// <summary>
    /// Offset added inside the distance error: |travel - distance + 0.3|, so travel 0.3 short of
    /// the measured distance scores a perfect 1.
    /// </summary>
    private const float DISTANCE_NORMAL_NOISE = -0.3f;

    #region 启动管理单例
    /// <summary>
    /// 记录管理单例
    /// </summary>
    RecordManager m_recordMgr = null;
    #endregion
    /// <summary>
    /// The death being resolved. Its userid filters both the damage records and the completion
    /// event.
    /// </summary>
    RecordDeathEvent m_deathEvent = null;
    /// <summary>
    /// Set once the worker has been queued, so later Update calls do nothing.
    /// </summary>
    bool isStart = false;

    /// <summary>
    /// Sum of GameService.deltaTime since construction. It is compared against waitTime.
    /// </summary>
    private float m_curTime = 0;

    /// <summary>
    /// Reads every window and factor from configuration once and subscribes to FindKillerComplete.
    /// Detection itself waits for Update.
    /// </summary>
    public DetectKiller(RecordDeathEvent _deathEvent)
    {
        dead_time = _deathEvent.hpChangeTime;
        m_recordMgr = RecordManager.Instance;
        m_deathEvent = _deathEvent;

        // 击杀检测参数读表
        waitTime = DetectKillerConfig.Waittime;
        attack_foreTime = DetectKillerConfig.AttackForeTime;
        attack_backTime = DetectKillerConfig.AttackBackTime;
        damage_foreTime = DetectKillerConfig.DamageForeTime;
        damage_backTime = DetectKillerConfig.DamageBackTime;

        factor_distance = DetectKillerConfig.DistanceFactor;
        factor_angle = DetectKillerConfig.AngleFactor;
        factor_bulletType = DetectKillerConfig.BulletTypeFactor;
        factor_bullet2Golf = DetectKillerConfig.Bullet2GolfFactor;
        factor_golf2Bullet = DetectKillerConfig.Golf2BulletFactor;
        factor_team = DetectKillerConfig.TeamFactor;

        world_angle_offset = MapOffsetConfig.MapOffsetAngle;

        // The delegate is kept in a field so the exact same instance can be passed to RemoveEvent
        // later.
        m_findKillerComplete = new Action<FindKillerCompleteEvent>(OnFindKillerComplete);
        AddEvent(EventDef.FindKillerComplete, m_findKillerComplete);
    }

    Delegate m_findKillerComplete = null;
    /// <summary>
    /// 获取击杀检测完成
    /// </summary>
    /// <param name="obj"></param>
    private void OnFindKillerComplete(FindKillerCompleteEvent ev)
    {
        // Every instance receives every completion event, so a result for another dead robot is
        // ignored here.
        if (ev.deadId != m_deathEvent.userid)
            return;

        CompleteKillerReport killReport = (CompleteKillerReport)ev.proto;
        // Reports the chosen killer's userId, which is 0 when no cross-side killer was found,
        // along with the same-side killer and the assist list.
        ReportKillerToGameService(killReport.killerReport.dead.userId, killReport.killerReport.killer.src.userId, killReport.killedByTeammateID, killReport.assistList);

        // The CSV write runs on the thread pool, off the caller's thread.
        ThreadPool.QueueUserWorkItem(SaveCSV, killReport.killerReport);

        // Unsubscribing and nulling the field here means OnDestroy does not try to remove the
        // handler a second time.
        RemoveEvent(EventDef.FindKillerComplete, m_findKillerComplete);
        m_findKillerComplete = null;

        Destroy(this);
    }

    public override void OnDestroy()
    {
        // Covers destruction before a result arrives, for example the early exits in Update, so no
        // handler is left registered.
        if (m_findKillerComplete != null)
        {
            RemoveEvent(EventDef.FindKillerComplete, m_findKillerComplete);
            m_findKillerComplete = null;
        }

        base.OnDestroy();
    }


    public override void Update()
    {
        m_curTime += GameService.deltaTime;
        // The `!isStart` test makes this block run only once, even though Update keeps being
        // called until the result event destroys the object.
        if (m_curTime > waitTime && !isStart)
        {

            KillDetectSrcData srcCheckData = new KillDetectSrcData();

            // dmg 列表
            srcCheckData.dmgList = new List<DamageSrcData>();
            // Gathered newest-first by record index: FillDmgSrcList walks the list backward.
            FillDmgSrcList(m_deathEvent, ref srcCheckData.dmgList);

            // No bullet or golf damage to this robot inside the window, so the death is reported
            // with killer 0 and no assists, and only the dead id is written to the CSV.
            if (srcCheckData.dmgList.Count == 0)
            {
                ReportKillerToGameService(m_deathEvent.userid, 0, 0, new List<int>());

                KillDetectReport report = new KillDetectReport();
                report.dead = new DamageSrcData();
                report.dead.userId = m_deathEvent.userid;
                ThreadPool.QueueUserWorkItem(SaveCSV, report);

                Destroy(this);

                return;
            }

            Shell.LogInfo_Debug(LogType.Log_All, 0, "击杀检测受击源长度{0}", srcCheckData.dmgList.Count);

            // atk 列表
            FillAtkSrcList(ref srcCheckData);
            // Damage exists but no attack record falls in the widened window. The result is killer
            // 0, and the CSV row uses the first gathered damage record.
            if (srcCheckData.attackList.Count == 0)
            {
                ReportKillerToGameService(m_deathEvent.userid, 0, 0, new List<int>());

                KillDetectReport report = new KillDetectReport();
                report.dead = srcCheckData.dmgList[0];
                ThreadPool.QueueUserWorkItem(SaveCSV, report);

                Destroy(this);
                return;
            }

            Shell.LogInfo_Debug(LogType.Log_All, 0, "击杀检测攻击源长度{0}", srcCheckData.attackList.Count);

            // The source data is handed off wholly to the worker. Nothing in this instance reads
            // srcCheckData afterwards.
            ThreadPool.QueueUserWorkItem(StartFindKiller, srcCheckData);
            isStart = true;
        }
    }

    /// <summary>
    /// Runs on a pool thread. It builds one KillDetectReport per damage record, with every
    /// candidate attack weighed and the heaviest kept as killer. It then walks those reports in
    /// damage-list order to pick the first cross-side killer, collects the other cross-side killers
    /// as assists, and posts the result event.
    /// </summary>
    void StartFindKiller(object _srcCheckData)
    {
        KillDetectSrcData srcCheckData = (KillDetectSrcData)_srcCheckData;

        List<KillDetectReport> killReportList = new List<KillDetectReport>();

        CompleteKillerReport killReport = new CompleteKillerReport();
        float latestTime = 0;
        int latestIndex = 0;

        for (int i = 0; i < srcCheckData.dmgList.Count; i++)
        {
            // maxweight starts at 0 and the comparison is strict, so if every candidate weighs 0
            // the first candidate, index 0, is kept as killer.
            int maxwIndex = 0;
            float maxweight = 0;

            killReportList.Add(new KillDetectReport());

            // 死亡
            killReportList[i].dead = srcCheckData.dmgList[i];

            if (killReportList[i].dead.gametime > latestTime)
            {
                latestTime = killReportList[i].dead.gametime;
                latestIndex = i;
            }

            // 攻击数据
            killReportList[i].potentials = new List<AttackResult>();
            for (int j = 0; j < srcCheckData.attackList.Count; j++)
            {
                // Keeps an attack only if its time is within [dmg - attack_foreTime, dmg +
                // attack_backTime]. For example, with dmg at 50 and windows of 1 and 0.2, attacks
                // from 49 to 50.2 pass.
                if (srcCheckData.attackList[j].gametime > (srcCheckData.dmgList[i].gametime + attack_backTime))
                {
                    continue;
                }
                if (srcCheckData.attackList[j].gametime < (srcCheckData.dmgList[i].gametime - attack_foreTime))
                {
                    continue;
                }

                AttackResult item = new AttackResult();

                // src
                item.src = srcCheckData.attackList[j];
                item.weight = new KillerWeightData();
                item.weight.factorDistance = 1;
                item.weight.factorAngle = 1;
                item.weight.factorBulletType = 1;
                item.weight.factorTeam = 1;


                // The four factors start at 1 and are multiplied in place. CalculateWeight then
                // sets total.
                CalculateWeight(killReportList[i].dead, ref item);

                // 权重，取最大值
                if (item.weight.total > maxweight)
                {
                    // Records the index the item is about to get in potentials, because the Add
                    // follows this test.
                    maxwIndex = killReportList[i].potentials.Count;
                    maxweight = item.weight.total;
                }

                // 考察数据列表中，可能的击杀者
                killReportList[i].potentials.Add(item);
            }

            // if no potentials
            if (killReportList[i].potentials.Count == 0)
            {
                // A killer userId of 0 marks "no candidate" for this damage record. Both later
                // loops skip such entries.
                killReportList[i].killer = new AttackResult();
                killReportList[i].killer.src.userId = 0;

                continue;
            }

            killReportList[i].killer = killReportList[i].potentials[maxwIndex];
        }

        // find most latest killer
        killReport.pairedAttacker = new List<PairedShoot>();

        float maxTime = 0;
        int maxIndex = 0;


        // Scans in dmgList order, that is from the highest record index down. It stops at the
        // first report whose killer is on the other side, and pairedAttacker holds only the
        // reports seen up to that point.
        for (int i = 0; i < killReportList.Count; i++)
        {
            if (killReportList[i].killer.src.userId == 0)
            {
                continue;
            }

            PairedShoot shoot = default(PairedShoot);
            shoot.attacker = killReportList[i].killer.src;
            shoot.weight = killReportList[i].killer.weight;
            shoot.victim = killReportList[i].dead;

            killReport.pairedAttacker.Add(shoot);

            // Killer and victim ids both at or above 11: the killer is remembered as
            // killedByTeammateID and the scan goes on. A later same-side hit overwrites it.
            if ((killReportList[i].killer.src.userId >= 11) && (killReportList[i].dead.userId >= 11))
            {
                killReport.killedByTeammateID = killReportList[i].killer.src.userId;
                continue;
            }

            if ((killReportList[i].killer.src.userId <= 8) && (killReportList[i].dead.userId <= 8))
            {
                killReport.killedByTeammateID = killReportList[i].killer.src.userId;
                continue;
            }

            // maxIndex holds the chosen killer's userId, not a list position. The assist loop uses
            // it to exclude that robot.
            killReport.killerReport = killReportList[i];
            maxIndex = killReportList[i].killer.src.userId;
            break;
        }

        // 最后生命值改变者
        if (killReport.killerReport == null)
        {
            // No cross-side killer was found. This builds a report for the first damage record
            // with killer 0 and an empty potentials list. maxIndex 0 excludes nobody, because id-0
            // killers are already skipped.
            killReport.killerReport = new KillDetectReport();
            killReport.killerReport.dead = srcCheckData.dmgList[0];
            killReport.killerReport.potentials = new List<AttackResult>();
            killReport.killerReport.dead.userId = srcCheckData.dmgList[0].userId;
            killReport.killerReport.killer.src.userId = 0;

            maxIndex = 0;
        }

        // 助攻列表
        List<int> assistRobots = new List<int>();
        // Assists are killers from every damage report, not only the scanned prefix. They must be
        // on the other side from the victim and differ from the chosen killer.
        for (int i = 0; i < killReportList.Count; i++)
        {
            if (killReportList[i].killer.src.userId == 0)
            {
                continue;
            }

            if ((killReportList[i].killer.src.userId >= 11) && (killReportList[i].dead.userId >= 11))
            {
                continue;
            }

            if ((killReportList[i].killer.src.userId <= 8) && (killReportList[i].dead.userId <= 8))
            {
                continue;
            }

            if (killReportList[i].killer.src.userId == maxIndex)
            {
                continue;
            }

            assistRobots.Add(killReportList[i].killer.src.userId);
        }
        // Distinct keeps the first occurrence, so a robot hitting several times appears once, in
        // the order of its first hit.
        assistRobots = assistRobots.Distinct().ToList();

        killReport.assistList = assistRobots;

        FindKillerCompleteEvent ev = new FindKillerCompleteEvent();
        ev.proto = killReport;
        // The id is narrowed to byte, and OnFindKillerComplete compares it with
        // m_deathEvent.userid.
        ev.deadId = (byte)m_deathEvent.userid;

        PostEvent(EventDef.FindKillerComplete, ev);
    }

    /// <summary>
    /// 计算权重 
    /// </summary>
    /// <param name="dead">权重计算时的受击源</param>
    /// <param name="atkResult">传入权重计算结果的攻击结果</param>
    private void CalculateWeight(DamageSrcData dead, ref AttackResult atkResult)
    {
        // The four functions multiply into separate factors, so their order does not change the
        // total.
        WeightFunc_Distance(dead, ref atkResult);
        WeightFunc_Angle(dead, ref atkResult);
        WeightFunc_Bullet(dead, ref atkResult);
        WeightFunc_Team(dead, ref atkResult);

        // total = 100 × the product of the factors. For example, distance 0.82, angle 1, type
        // factor 1 and team 1 give 82.
        atkResult.weight.total = 100.0f * atkResult.weight.factorAngle * atkResult.weight.factorDistance * atkResult.weight.factorBulletType * atkResult.weight.factorTeam;
    }

    private void WeightFunc_Distance(DamageSrcData dead, ref AttackResult atkResult)
    {
        float deadTime = dead.gametime;
        // Expected travel of the shot: attack speed × (damage time - attack time). For example,
        // speed 20 over 0.2 gives 4.
        float bulletAttr = atkResult.src.speed * (deadTime - atkResult.src.gametime);
        if (bulletAttr < 0)
        {
            // The travel is negative when the attack is timestamped after the damage with a
            // positive speed. That costs an extra ×0.1 on top of the error term below.
            atkResult.weight.factorDistance *= 0.1f;
        }

        // Straight-line distance between the attacker's recorded position and the victim's gps
        // position.
        float realDistanceNoDelay = (float)(Math.Sqrt(Math.Pow((atkResult.src.x - dead.gps.x), 2) + Math.Pow((atkResult.src.y - dead.gps.y), 2))); ;
        float distanceError = Math.Abs(bulletAttr - realDistanceNoDelay - DISTANCE_NORMAL_NOISE);

        // The factor decays as e^(-error). For example, travel 4 against distance 4.5 gives error
        // |4 - 4.5 + 0.3| = 0.2, and the factor becomes about 0.82.
        atkResult.weight.factorDistance *= (float)Math.Exp(-distanceError);
    }

    private void WeightFunc_Angle(DamageSrcData dead, ref AttackResult atkResult)
    {
        float p1_x = dead.gps.x;
        float p1_y = dead.gps.y;
        float p2_x = atkResult.src.x;
        float p2_y = atkResult.src.y;

        // Angle between the +x axis and the vector from attacker to victim, in 0 to 180 degrees.
        // Its sign is set by the y test below. If the two positions coincide, the division gives
        // NaN, no later comparison holds, and the angle factor stays 1.
        float calcYaw = (float)(Math.Acos(((float)(p1_x - p2_x) / Math.Sqrt((p2_x - p1_x) * (p2_x - p1_x) + (p2_y - p1_y) * (p2_y - p1_y)))) / Math.PI * 180);
        if (p1_y - p2_y <= 0)
        {
            calcYaw = -calcYaw;
        }
        // Converts to a bearing measured from +y toward +x. A victim straight along +y gives 0,
        // along +x gives 90, and along -y gives 90 - (-90) = 180.
        calcYaw = 90 - calcYaw; // 正右

        // 计算攻击者射击角
        while (calcYaw > 360)
        {
            calcYaw -= 360;
        }

        while (calcYaw < 0)
        {
            calcYaw += 360;
        }

        // 角度偏移
        float shooterYaw = atkResult.src.yaw - world_angle_offset;

        // 修正角度到0-360
        while (shooterYaw > 360)
        {
            // The recorded yaw minus the map offset is brought into 0 to 360 so it can be compared
            // with the bearing.
            shooterYaw -= 360;
        }

        while (shooterYaw < 0)
        {
            shooterYaw += 360;
        }

        // 攻击者射击角与计算角度差
        float yawGap = shooterYaw - calcYaw;
        // The gap is taken into 0 to 360. A small negative difference such as -10 becomes 350,
        // which the test below treats as 10 degrees off.
        while (yawGap > 360)
        {
            yawGap -= 360;
        }
        while (yawGap < 0)
        {
            yawGap += 360;
        }

        // Penalises only when the aim is more than 60 degrees off in both directions. For example,
        // gap 90 is penalised; gap 350 (10 the other way) and gap 50 are not.
        if (Math.Abs(yawGap) > ANGLE_THRESHOLD_lIMIT && Math.Abs(360 - yawGap) > ANGLE_THRESHOLD_lIMIT)
        {
            atkResult.weight.factorAngle *= ERROR_ANGLE_FACTOR;
        }
    }

    private void WeightFunc_Bullet(DamageSrcData dead, ref AttackResult atkResult)
    {
        // 受击源相同
        if (dead.hpChangeType == atkResult.src.hitType)
        {
            // Equal types multiply by the configured factor_bulletType. Mismatches that none of
            // the branches below cover keep 1.
            atkResult.weight.factorBulletType *= factor_bulletType;
        }
        else
        {
            // 子弹↘高尔夫
            if ((dead.hpChangeType == 2) && (atkResult.src.hitType == 1) && atkResult.src.speed >= BULLET_THRESHOLD_SPEED)
            {
                // Damage type 2 with attack type 1: speed at or above 25 multiplies by 0.6, and
                // slower attacks by 0.1.
                atkResult.weight.factorBulletType *= ABOVE_THRESHOLD_BULLET2GOLF_FACTOR;
            }
            else if ((dead.hpChangeType == 2) && (atkResult.src.hitType == 1) && atkResult.src.speed < BULLET_THRESHOLD_SPEED)
            {
                atkResult.weight.factorBulletType *= UNDER_THRESHOLD_BULLET2GOLF_FACTOR;
            }
            // 高尔夫↘子弹
            else if ((dead.hpChangeType == 1) && (atkResult.src.hitType == 2) && atkResult.src.speed >= GOLF_THRESHOLD_SPEED)
            {
                // Damage type 1 with attack type 2: speed at or above 10 multiplies by 0.1, and
                // slower attacks by 0.6.
                atkResult.weight.factorBulletType *= UNDER_THRESHOLD_BULLET2GOLF_FACTOR;
            }
            else if ((dead.hpChangeType == 1) && (atkResult.src.hitType == 2) && atkResult.src.speed < GOLF_THRESHOLD_SPEED)
            {
                atkResult.weight.factorBulletType *= UNDER_THRESHOLD_GOLF2BULLET_FACTOR;
            }
        }
    }

    private void WeightFunc_Team(DamageSrcData dead, ref AttackResult atkResult)
    {
        if ((dead.userId >= 11 && atkResult.src.userId >= 11) || (dead.userId <= 8 && atkResult.src.userId <= 8))
        {
            // The same id ranges that StartFindKiller uses for the teammate test decide whether
            // the team multiplier applies.
            atkResult.weight.factorTeam *= factor_team;
        }
    }

    private void ReportKillerToGameService(int deathid, int murdererid, int teammate_killer_id, List<int> assistList)
    {
        // murdererid is never changed in this method, so originMurderId and finalmurdererId carry
        // the same value.
        int originMurderer = murdererid;

        // 机器人被实际击毙
        string p_src = string.Format("{0}机器人杀死了{1}机器人", Utility.GetRobotID(murdererid), Utility.GetRobotID(deathid));

        // Assist ids are appended one after another with no separator between entries.
        if (assistList != null)
        {

            if (assistList.Count > 0)
            {
                p_src += ", 助攻者为";
                for (int i = 0; i < assistList.Count; i++)
                {
                    p_src += "机器人" + assistList[i];
                }
            }
        }

        // A killer of 0 together with a same-side hit appends the robot that actually landed the
        // last such hit.
        if (murdererid == 0 && teammate_killer_id != 0)
            p_src += string.Format("实际击杀者为{0}", Utility.GetRobotID(teammate_killer_id));

        Shell.LogSuc_Game(LogType.Log_Robot, 0, p_src);

        // Handed to SendEvent after the log line is written.
        RobotDeathKillerNotifyEvent ev = new RobotDeathKillerNotifyEvent(murdererid);
        ev.deathRtId = deathid;
        ev.originMurderId = originMurderer;
        ev.finalmurdererId = murdererid;
        ev.assistId = assistList;
        SendEvent(ev);
    }

    private void FillDmgSrcList(RecordDeathEvent ev, ref List<DamageSrcData> dmgList)
    {
        // 准备：获取受击源列表
        float ev_time = ev.hpChangeTime;
        // The shared record list is read in place here, on the caller's thread inside Update.
        List<DamageSrcData> dmgSrcList = m_recordMgr.m_recordData.dmgSrcList;
        int dmgSrcListSize = dmgSrcList.Count;

        // Walks from the last index to the first, so dmgList comes out in reverse record order.
        int index = dmgSrcListSize - 1;
        while (index >= 0)
        {
            // Damage later than death time + damage_backTime is outside the window.
            if (dmgSrcList[index].gametime > ev_time + damage_backTime)
            {
                index--;
                continue;
            }

            if (dmgSrcList[index].gametime < ev_time - damage_foreTime)
            {
                index--;
                continue;
            }

            /// 是该死亡事件受击机器人,且hp有效扣血
            DamageSrcData srcData = dmgSrcList[index];
            // Keeps only rows for the dead robot whose hpChangeType is BULLET or GOLF. Other
            // health changes are never weighed.
            if (srcData.userId != ev.userid || (srcData.hpChangeType != RMDataDef.BULLET && srcData.hpChangeType != RMDataDef.GOLF))
            {
                index--;
                continue;
            }

            dmgList.Add(srcData);

            index--;

        }
    }

    private void FillAtkSrcList(ref KillDetectSrcData srcData)
    {
        // The list is replaced, so a previous call's contents are not kept.
        srcData.attackList = new List<AttackSrcData>();

        List<AttackSrcData> atkSrcList = m_recordMgr.m_recordData.atkSrcList;
        int atkDataListSize = atkSrcList.Count;

        int index = atkDataListSize - 1;
        while (index >= 0)
        {
            // The upper bound adds both back windows. Any attack that could fall within
            // attack_backTime after a gathered damage record is kept.
            if (atkSrcList[index].gametime > dead_time + damage_backTime + attack_backTime)
            {
                index--;
                continue;
            }

            // The lower bound subtracts both fore windows. For example, death at 100 with
            // damage_foreTime 5 and attack_foreTime 1 keeps attacks from 94.
            if (atkSrcList[index].gametime < dead_time - damage_foreTime - attack_foreTime)
            {
                index--;
                continue;
            }

            srcData.attackList.Add(atkSrcList[index]);

            index--;
        }
    }

    private void SaveCSV(Object _data)
    {
        // 生成文件地址
        if (_data == null)
        {
            return;
        }

        // Runs on a pool thread. The object is either the final killerReport or, on the early
        // exits, a report holding only dead data.
        KillDetectReport data = (KillDetectReport)_data;
        if (data == null)
        {
            return;
        }

        // The path is built from dead.userId and gameID.
        string path = GetDocumentPath(data.dead.userId, data.dead.gameID);

        FileStream fs = null;
        StreamWriter sw = null;
        try
        {
            // FileMode.Create overwrites an existing file with the same name, which can happen if
            // two writes for the same robot and game land in the same second.
            fs = new FileStream(path, FileMode.Create, FileAccess.Write);
            sw = new StreamWriter(fs, Encoding.UTF8);

            sw.WriteLine(GetTitle1());

            if (data.dead != null)
            {
                sw.WriteLine(GetText(data.dead));
            }

            sw.WriteLine(GetTitle2());
            // The killer row is written even when it holds only default values, as on the early
            // exits.
            sw.WriteLine(GetText(data.killer, "击杀者"));

            if (data.potentials != null)
            {
                for (int i = 0; i < data.potentials.Count; i++)
                {
                    // Every weighed candidate, the chosen killer included, is written under the
                    // label 助攻者.
                    sw.WriteLine(GetText(data.potentials[i], "助攻者"));
                }
            }
        }
        catch (Exception e)
        {
            // Any I/O failure is logged, and the finally block still closes what was opened.
            Utility.PrintException(e);
        }
        finally
        {
            // Closes the writer first so its buffered text is flushed to the stream before the
            // stream itself closes.
            if (sw != null)
                sw.Close();
            if (fs != null)
                fs.Close();
        }

    }

    /// <summary>
    /// Nine column headers. Their order must match GetText(DamageSrcData).
    /// </summary>
    private string GetTitle1()
    {
        StringBuilder builder = new StringBuilder();

        builder.Append("类型");
        builder.Append(",");

        builder.Append("ID");
        builder.Append(",");

        builder.Append("比赛时间");
        builder.Append(",");

        builder.Append("受击类型");
        builder.Append(",");

        builder.Append("受击方向");
        builder.Append(",");

        builder.Append("扣血值");
        builder.Append(",");

        builder.Append("X");
        builder.Append(",");

        builder.Append("Y");
        builder.Append(",");

        builder.Append("Yaw");

        return builder.ToString();
    }

    /// <summary>
    /// Fourteen column headers. Their order must match GetText(AttackResult), including the "-"
    /// placeholder column.
    /// </summary>
    private string GetTitle2()
    {
        StringBuilder builder = new StringBuilder();

        builder.Append("类型");
        builder.Append(",");

        builder.Append("ID");
        builder.Append(",");

        builder.Append("比赛时间");
        builder.Append(",");

        builder.Append("子弹类型");
        builder.Append(",");

        builder.Append("子弹速度");
        builder.Append(",");

        builder.Append("-");
        builder.Append(",");

        builder.Append("X");
        builder.Append(",");

        builder.Append("Y");
        builder.Append(",");

        builder.Append("Yaw");
        builder.Append(",");

        builder.Append("距离权重");
        builder.Append(",");

        builder.Append("角度权重");
        builder.Append(",");

        builder.Append("攻击类型权重");
        builder.Append(",");

        builder.Append("队伍权重");
        builder.Append(",");

        builder.Append("总权重");

        return builder.ToString();
    }

    /// <summary>
    /// One dead-robot row whose columns line up with GetTitle1. The hit type column uses the
    /// damage-type labels from GetbHitString.
    /// </summary>
    private string GetText(DamageSrcData _data)
    {
        StringBuilder builder = new StringBuilder();

        builder.Append("死者");
        builder.Append(",");

        builder.Append(_data.userId);
        builder.Append(",");

        builder.Append(_data.gametime);
        builder.Append(",");

        builder.Append(GetbHitString(_data.hpChangeType));
        builder.Append(",");

        builder.Append(_data.dir);
        builder.Append(",");

        builder.Append(_data.hpChange);
        builder.Append(",");

        builder.Append(_data.gps.x);
        builder.Append(",");

        builder.Append(_data.gps.y);
        builder.Append(",");

        builder.Append(_data.gps.yaw);

        return builder.ToString();
    }

    /// <summary>
    /// One candidate row whose columns line up with GetTitle2: source fields, then the four factors
    /// and the total.
    /// </summary>
    private string GetText(AttackResult _data, string killerIdentity)
    {
        StringBuilder builder = new StringBuilder();

        builder.Append(killerIdentity);
        builder.Append(",");

        builder.Append(_data.src.userId);
        builder.Append(",");

        builder.Append(_data.src.gametime);
        builder.Append(",");

        builder.Append(GetHitString(_data.src.hitType));
        builder.Append(",");

        builder.Append(_data.src.speed);
        builder.Append(",");

        // A blank cell fills the "-" column so the position and weight columns stay aligned.
        builder.Append(" ");
        builder.Append(",");

        builder.Append(_data.src.x);
        builder.Append(",");

        builder.Append(_data.src.y);
        builder.Append(",");

        builder.Append(_data.src.yaw);
        builder.Append(",");

        builder.Append(_data.weight.factorDistance);
        builder.Append(",");

        builder.Append(_data.weight.factorAngle);
        builder.Append(",");

        builder.Append(_data.weight.factorBulletType);
        builder.Append(",");

        builder.Append(_data.weight.factorTeam);
        builder.Append(",");

        builder.Append(_data.weight.total);

        return builder.ToString();
    }

    /// <summary>
    /// Labels for attack hitType values. Any unlisted value becomes 未知.
    /// </summary>
    string GetHitString(int typeID)
    {
        if (typeID == RMDataDef.BULLET)
            return "小子弹";

        if (typeID == RMDataDef.COLLIDE)
            return "碰撞";

        if (typeID == RMDataDef.GOLF)
            return "高尔夫";

        if (typeID == RMDataDef.LASER)
            return "枪";

        return "未知";
    }
        

    /// <summary>
    /// Labels for damage hpChangeType values, a larger set than the attack labels. Any unlisted
    /// value becomes 未知.
    /// </summary>
    string GetbHitString(int typeID)
    {
        if (typeID == RMDataDef.BULLET)
            return "小子弹";

        if (typeID == RMDataDef.GOLF)
            return "高尔夫";

        if (typeID == RMDataDef.COLLIDE)
            return "撞击";

        if (typeID == RMDataDef.OVERFLOW_P)
            return "超功率";

        if (typeID == RMDataDef.OVERFLOW_F)
            return "超频";

        if (typeID == RMDataDef.OVERFLOW_V)
            return "超速";

        if (typeID == RMDataDef.OVERFLOW_H)
            return "超热量";

        if (typeID == RMDataDef.OFFLINE)
            return "模块离线";

        if (typeID == RMDataDef.WIFIOFFLINE)
            return "WIFI离线";

        if (typeID == RMDataDef.HPZERO)
            return "服务器杀死";

        return "未知";
    }

    private string GetDocumentPath(int die_robotid, long gameID)
    {
        // The files go under the current user's desktop, in one folder per game id.
        string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        string directoryPath = Path.Combine(desktopPath, "击杀检测数据");
        string gameDirPath = Path.Combine(directoryPath, "比赛ID" + gameID);
        string filePath = Path.Combine(gameDirPath, die_robotid + "号机器人死亡信息" + GetNowTime() + ".csv");

        // Both directory levels are created if missing, before the file is opened.
        if (!Directory.Exists(directoryPath))
            Directory.CreateDirectory(directoryPath);

        if (!Directory.Exists(gameDirPath))
            Directory.CreateDirectory(gameDirPath);

        return filePath;
    }

    private string GetNowTime()
    {
        int M_Year = DateTime.Now.Year;
        int M_Month = DateTime.Now.Month;
        int M_Day = DateTime.Now.Day;
        int M_Hour = DateTime.Now.Hour;
        int M_Minute = DateTime.Now.Minute;
        int M_Second = DateTime.Now.Second;
        // Built from local time. Month through second are zero-padded to two digits so the file
        // names sort by time.
        string RetMessage = string.Format("{0}年{1:D2}月{2:D2}日{3:D2}时{4:D2}分{5:D2}秒", M_Year, M_Month, M_Day, M_Hour, M_Minute, M_Second);
        return RetMessage;
    }
}
