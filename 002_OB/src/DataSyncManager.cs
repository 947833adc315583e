/*
 * Broadcasts the server's match state to clients on fixed timers, reading from DataManager and
 * RobotManager. Update runs four senders: robot and team status plus map positions every 0.1 s,
 * team names and logos every 3 s, and technical-challenge student data every 0.5 s in that mode
 * only. Robot ids 1–8 (red) and 11–18 (blue) are packed into 16 message slots, with red in slots
 * 0–7 and blue in 8–15. Start must run before Update, because the senders read the manager
 * references that Start caches. The class is a lazily created singleton with a private
 * constructor.
 */
using System;
using System.Linq;
using System.Text;

public class DataSyncManager : GameServiceObject
{
    private DataManager m_data;
    private RobotManager m_rbMgr;

    /// <summary>
    /// Seconds since each sender last ran, each advanced by GameService.deltaTime in Update.
    /// </summary>
    private float syncDataTimeCount = 0.0f;
    private float teamDataTimeCount = 0.0f;
    private float techStudentDataTimeCount = 0.0f;

    private static DataSyncManager m_instance = null;
    /// <summary>
    /// The instance is created on first access; the constructor is private, so this is the only way
    /// to obtain one.
    /// </summary>
    public static DataSyncManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new DataSyncManager();
            }
            return m_instance;
        }
    }
    private DataSyncManager()
    {

    }
    /// <summary>
    /// Caches the two managers; Update and the senders dereference m_data, so Start must be called
    /// first.
    /// </summary>
    public override void Start()
    {
        m_data = DataManager.Instance;
        m_rbMgr = RobotManager.Instance;
    }
    public override void Update()
    {
        syncDataTimeCount += GameService.deltaTime;
        // The fast timer resets to zero, dropping any overshoot, so on average it fires slightly
        // less often than every 0.1 s.
        if(syncDataTimeCount>= 0.1f)
        {
            syncDataTimeCount = 0.0f;
            OnSendDataToClients();
            // The map sync shares the 0.1 s tick with the main status sync.
            OnSendMapSync();    //同步Mapsync的消息
        }
        teamDataTimeCount += GameService.deltaTime;
        if(teamDataTimeCount>= 3.0f)
        {
            teamDataTimeCount = 0.0f;
            OnSendTeamDataToClients();
        }
        //技能挑战赛同步学生编程数据
        if(m_data.GameMode==GameModeType.TECH_CHANLLENGE_MODE)
        {
            techStudentDataTimeCount += GameService.deltaTime;
            if (techStudentDataTimeCount >= 0.5f)
            {
                // Subtracting 0.5 instead of zeroing keeps the remainder, so this sync does not
                // drift.
                techStudentDataTimeCount -= 0.5f;
                OnSendTechChanllengeStudentData();
            }
        }
    }

    /// <summary>
    /// 发送队伍名称和队伍标志
    /// </summary>
    private void OnSendTeamDataToClients()
    {
        TeamNameAndLogos tnal = default(TeamNameAndLogos);
        tnal.totalRound = m_data.totalRound;
        tnal.currentRound = m_data.currentRound;
        // Always seven entries; slots beyond the number of recorded results stay 0.
        tnal.records = new int[7];
        for(int i = 0;i < 7; i++)
        {
            if (m_data.records.Count <= i) break;
            tnal.records[i] = m_data.records[i];
        }
        tnal.teamsInfo = new TeamNameAndLogo[2];
        for(int i = 0;i < 2; i++)
        {
            tnal.teamsInfo[i] = new TeamNameAndLogo();
            // The fixed-size buffers are zero-filled, so text shorter than the buffer is padded
            // with zero bytes.
            tnal.teamsInfo[i].team_name = new byte[256];
            tnal.teamsInfo[i].team_draw = new byte[8];
            tnal.teamsInfo[i].emblem = new byte[256];
            tnal.teamsInfo[i].college_name = new byte[256];
            tnal.teamsInfo[i].college_logo = new byte[256];
            tnal.teamsInfo[i].team_id = this.m_data.teamInfo[i].team_id;
            // The UTF-8 encoding must fit the buffer (256 bytes, or 8 for team_draw); longer text
            // makes Array.Copy throw.
            if (m_data.teamInfo[i].team_name != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(m_data.teamInfo[i].team_name);
                Array.Copy(data, 0, tnal.teamsInfo[i].team_name, 0, data.Length);
            }
            if (m_data.teamInfo[i].team_draw != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(m_data.teamInfo[i].team_draw);
                Array.Copy(data, 0, tnal.teamsInfo[i].team_draw, 0, data.Length);
            }
            if (m_data.teamInfo[i].emblem != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(m_data.teamInfo[i].emblem);
                Array.Copy(data, 0, tnal.teamsInfo[i].emblem, 0, data.Length);
            }
            if (m_data.teamInfo[i].college_name != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(m_data.teamInfo[i].college_name);
                Array.Copy(data, 0, tnal.teamsInfo[i].college_name, 0, data.Length);
            }
            if (m_data.teamInfo[i].college_logo != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(m_data.teamInfo[i].college_logo);
                Array.Copy(data, 0, tnal.teamsInfo[i].college_logo, 0, data.Length);
            }
            tnal.teamsInfo[i].score = m_data.teamInfo[i].score;
        }
        // Sent to every client, and only every 3 s because the payload is large.
        PostProto(ProtoDef.TeamNameAndLogoAck, tnal, UserID.CLIENTS_ALL);
    }
    /// <summary>
    /// 填充网络消息的具体数据
    /// </summary>
    /// <param name="robotsSyncData">需要填充的消息体</param>
    /// <param name="userid">各个机器人ID</param>
    private void ConstructRobotProto(ref RobotSyncData robotsSyncData, int userid)
    {
        // This reads the robot's data from DataManager and, further down, its buff slots from
        // RobotManager, both under the same userid. A robot therefore must exist in both for this
        // to succeed.
        robotsSyncData.userid = (ushort)m_data.robots[userid].userid;
        // These casts to ushort keep only the low 16 bits, so a value above 65535 would wrap
        // around.
        robotsSyncData.curhp = (ushort)m_data.robots[userid].curhp;
        robotsSyncData.voltage = m_data.robots[userid].voltage;
        robotsSyncData.current = m_data.robots[userid].current;
        robotsSyncData.rssi = m_data.robots[userid].rssi;
        robotsSyncData.curPower = m_data.robots[userid].curPower;

        robotsSyncData.cachePower = m_data.robots[userid].cachePower;
        robotsSyncData.curSmallSpeed = m_data.robots[userid].curSmallSpeed;
        robotsSyncData.curSmallFreq = m_data.robots[userid].curSmallFreq;
        robotsSyncData.curSmallHeatEnergy= m_data.robots[userid].curSmallHeatEnergy;
        robotsSyncData.curSmallHeatEnergyCoolRate = m_data.robots[userid].curSmallHeatEnergyCoolRate;
        robotsSyncData.curBigSpeed = m_data.robots[userid].curBigSpeed;
        robotsSyncData.curBigFreq = m_data.robots[userid].curBigFreq;
        robotsSyncData.curBigHeatEnergy = m_data.robots[userid].curBigHeatEnergy;
        robotsSyncData.curBigHeatEnergyCoolRate = m_data.robots[userid].curBigHeatEnergyCoolRate;
        robotsSyncData.curExp = m_data.robots[userid].curExp;
        robotsSyncData.byAttackTotal = m_data.robots[userid].byAttackTotal;
        robotsSyncData.murderId = m_data.robots[userid].murderId;
        robotsSyncData.warningCredit = (byte)m_data.robots[userid].warningCredit;
        robotsSyncData.smallBulletsShootCnt = m_data.robots[userid].bulletSum;
        robotsSyncData.bigBulletsShootCnt = m_data.robots[userid].golfSum;
        robotsSyncData.power = m_data.robots[userid].powerModule;
        robotsSyncData.rfidNum = m_data.robots[userid].rfidNum;
        robotsSyncData.rfid0 = m_data.robots[userid].rfid0;
        robotsSyncData.rfid1 = m_data.robots[userid].rfid1;
        robotsSyncData.bloodNum = m_data.robots[userid].ledbarNum;
        robotsSyncData.blood0 = m_data.robots[userid].blood0;
        robotsSyncData.blood1 = m_data.robots[userid].blood1;

        robotsSyncData.blood2 = m_data.robots[userid].blood2;
        // Small and big shooter counts are summed into one count field.
        robotsSyncData.shooterDetectNum = (byte)(m_data.robots[userid].smallShooterNum + m_data.robots[userid].bigShooterNum);
        robotsSyncData.shooterDetect0 = m_data.robots[userid].shooterDetect0;
        robotsSyncData.shooterDetect1 = m_data.robots[userid].shooterDetect1;
        robotsSyncData.shooterDetect2 = m_data.robots[userid].shooterDetect2;
        robotsSyncData.uwbNum = m_data.robots[userid].uwbNum;
        robotsSyncData.uwb = m_data.robots[userid].uwb;
        robotsSyncData.strikeNum = m_data.robots[userid].amorNum;
        robotsSyncData.strike0 = m_data.robots[userid].strike0;
        robotsSyncData.strike1 = m_data.robots[userid].strike1;
        robotsSyncData.strike2 = m_data.robots[userid].strike2;
        robotsSyncData.strike3 = m_data.robots[userid].strike3;
        robotsSyncData.strike4 = m_data.robots[userid].strike4;

        robotsSyncData.strike5 = m_data.robots[userid].strike5;
        robotsSyncData.strike6 = m_data.robots[userid].strike6;
        robotsSyncData.strike7 = m_data.robots[userid].strike7;
        robotsSyncData.strike8 = m_data.robots[userid].strike8;
        robotsSyncData.strike9 = m_data.robots[userid].strike9;
        robotsSyncData.cameraNum = m_data.robots[userid].cameraTxNum;
        robotsSyncData.camera = m_data.robots[userid].camera;
        robotsSyncData.RebornRFID = m_data.robots[userid].RebornRFID;
        robotsSyncData.x = m_data.robots[userid].x;
        robotsSyncData.y = m_data.robots[userid].y;
        robotsSyncData.z = m_data.robots[userid].z;

        robotsSyncData.compass = m_data.robots[userid].compass;
        robotsSyncData.coustomData1 = m_data.robots[userid].customData1;
        robotsSyncData.coustomData2 = m_data.robots[userid].customData2;
        robotsSyncData.coustomData3 = m_data.robots[userid].customData3;
        robotsSyncData.mask = m_data.robots[userid].mask;
        robotsSyncData.rtsDmgData = m_data.robots[userid].rtsData.detail;

        robotsSyncData.remaindReviveTime = m_data.robots[userid].remaindReviveTime;

        // Exactly eight slots are read, so each robot's buffSlots must hold at least eight
        // entries. An empty slot leaves its item at default, with buffId 0.
        int buffMaxNum = 8;
        robotsSyncData.buffSlot.buffArray = new BuffItem[buffMaxNum];
        for (int i = 0;i< buffMaxNum; ++i)
        {
            if (null == m_rbMgr.robots[userid].buffSlots[i]) continue;
            robotsSyncData.buffSlot.buffArray[i].buffId = (byte)(m_rbMgr.robots[userid].buffSlots[i].buffid);
            robotsSyncData.buffSlot.buffArray[i].cdTime = m_rbMgr.robots[userid].buffSlots[i].CDTime;
        }
    }
    /// <summary>
    /// 发送消息给各个机器人
    /// </summary>
    private void OnSendDataToClients()
    {
        ServerSync ss = new ServerSync();
        ss.passTime = m_data.passTime;
        ss.leftTime = m_data.leftTime;
        ss.teaminfo = new TeamInfo[2];
        for(int i = 0; i < 2; ++i)
        {
            // A missing team leaves its TeamInfo at default, so all of its counts are sent as 0.
            if (null == m_data.teamInfo[i]) continue;
            ss.teaminfo[i].CurrentHP = (uint)m_data.teamInfo[i].currentHP;
            ss.teaminfo[i].TotalHP = (uint)m_data.teamInfo[i].totalHP;
            ss.teaminfo[i].Warning1Count = (ushort)m_data.teamInfo[i].warning1Count;
            ss.teaminfo[i].Warning2Count = (ushort)m_data.teamInfo[i].warning2Count;
            ss.teaminfo[i].Warning3Count = (ushort)m_data.teamInfo[i].warning3Count;
            ss.teaminfo[i].TotalHurt = (ushort)m_data.teamInfo[i].totalHurt;

        }
        // Sixteen slots, eight per side. Slots whose robot is null stay at default values.
        ss.robotsSyncData = new RobotSyncData[16];
        //RED 1 ~ 8
        int userid;
        for(int i = 1; i <= 8; ++i)
        {
            // Red id i goes to slot i - 1; for example, id 1 goes to slot 0 and id 8 to slot 7.
            userid = i - 1;
            if (null == m_data.robots[i]) continue;
            ConstructRobotProto(ref ss.robotsSyncData[userid], i);
        }
        //BLUE 11 ~ 18
        for(int i = 11; i <= 18; i++)
        {
            // Blue id i goes to slot i - 3; for example, id 11 goes to slot 8 and id 18 to slot
            // 15.
            userid = i - 3;
            if (null == m_data.robots[i]) continue;
            ConstructRobotProto(ref ss.robotsSyncData[userid], i);
        }
        PostProto(ProtoDef.ServerSyncAck, ss, UserID.CLIENTS_ALL);
    }

    /// <summary>
    /// 发送技术挑战赛数据
    /// </summary>
    private void OnSendTechChanllengeStudentData()
    {
        TechStudentDataSyncToClient msg;
        msg.studentData = new TechChanllengeStudentDataFromApp[6];
        // Each element of the source array is copied into the same index of a six-element array,
        // so the source must not hold more than six entries.
        for (int i = 0; i < m_data.TechChanllengeStudentData.Length; ++i)
        {
            msg.studentData[i] = m_data.TechChanllengeStudentData[i];
        }

        // The same message goes to both challenge clients.
        PostProto(ProtoDef.TechStudentDataSync, msg, UserID.ChallengeClient_Blue);
        PostProto(ProtoDef.TechStudentDataSync, msg, UserID.ChallengeClient_Red);
    }
    private void OnSendMapSync()
    {
        ServerMapSync msg = new ServerMapSync();
        msg.MapData = new RobotMapData[16];
        // The court yaw offset is re-read from config on every tick and written back to
        // DataManager before it is sent.
        m_data.CourtYawOffset = MapOffsetConfig.MapOffsetAngle;
        msg.yaw_offset = m_data.CourtYawOffset;
        byte anchor_mask = 0;
        // Slot mapping matches OnSendDataToClients: red id i goes to slot i - 1. This loop runs i
        // from 1 to 7.
        for (int i = 1;i < 8; ++i)
        {
            int id = i - 1;
            // Each slot is filled before the null check, so an absent robot still appears as a
            // default entry rather than null.
            msg.MapData[id] = new RobotMapData();

            if (null == m_data.robots[i])
                continue;
            msg.MapData[id].joinstate = m_data.robots[i].m_robotStateMachine.JOINSTATE;
            msg.MapData[id].isAlive = m_data.robots[i].m_robotStateMachine.SURVIVALSTATE;

            msg.MapData[id].x = m_data.robots[i].x;
            msg.MapData[id].y = m_data.robots[i].y;
            msg.MapData[id].yaw=  m_data.robots[i].compass;

            // A red robot contributes its anchor bits only while its state machine reports it
            // connected.
            if (m_data.robots[i].m_robotStateMachine.CONNCETSTATE)
            {
                anchor_mask |= m_data.robots[i].anchor_mask;
            }
        }
        // Blue id i goes to slot i - 3; this loop runs i from 11 to 17.
        for (int i = 11; i < 18; i++)
        {
            int id = i - 3;
            msg.MapData[id] = new RobotMapData();
            if (null == m_data.robots[i])
                continue;
            msg.MapData[id].joinstate = m_data.robots[i].m_robotStateMachine.JOINSTATE;
            msg.MapData[id].isAlive = m_data.robots[i].m_robotStateMachine.SURVIVALSTATE;

            msg.MapData[id].x = m_data.robots[i].x;
            msg.MapData[id].y = m_data.robots[i].y;
            msg.MapData[id].yaw = m_data.robots[i].compass;

            anchor_mask |= m_data.robots[i].anchor_mask;
        }
        // The union of the robots' anchor bits, combined with bitwise OR.
        msg.anchor_mask = anchor_mask;
        PostProto(ProtoDef.ServerMapSync, msg, UserID.ServerMap);
    }
}
