/*
 * Runs each energy rune device as a state machine and also tracks an airport pad device.
 * EnergyRune keeps the light, rotation and round fields that every state object shares. Each
 * state's constructor writes those fields, sends them to the device and broadcasts its logicState.
 * Disable moves to Available once progress is 5 and enough match time has passed. Available moves
 * to Activating after continuous RFID presence, and Activating hits five randomly ordered lit
 * armors to reach Achieved, which returns to Available when its time runs out. Both EnergyRune and
 * AirPortEnv send a status packet to the server UI about once per second.
 */
using System;
using System.Collections.Generic;


public class EnergyRune : GameServiceObject
{
    public EnvManager envManager;
    public int userID;
    public DataManager m_data;
    public Robot robotRFID;
    /// <summary>
    /// The active state object. The state constructors read and write this rune's Logic* fields and
    /// round, so those fields are shared between EnergyRune and whichever state is current.
    /// </summary>
    public BaseEnergyRuneState curState = null;
    /// <summary>
    /// Counts correct hits in the current activation attempt. EnergyRuneActivating increments and
    /// zeroes it, and it is sent as a byte in each sync packet.
    /// </summary>
    public int round;
    /// <summary>
    /// The last heartbeat payload from the device; its armor and state fields are copied into every
    /// sync packet.
    /// </summary>
    public energy_state_upload_t amorStates;
    public int belongToTeamID;
    /// <summary>
    /// 0 until a heartbeat arrives; OnHearBeat sets it to 1 and uses the 0 value to detect the
    /// first heartbeat.
    /// </summary>
    public byte online;
    /// <summary>
    /// True while the latest RFID notification for this team was non-empty. The Available and
    /// Activating states poll it on every update.
    /// </summary>
    public bool bRFIDInActive;

    //=============================
    public energy_light[] LogicLightArr;
    /// <summary>
    /// Mode 1 makes UpdateDeviceState send LogicArmSpeed and mode 2 makes it send LogicArmRotation;
    /// any other value sends no rotation command.
    /// </summary>
    public float LogicArmSpeed;
    public ushort LogicArmRotation;
    public byte LogicRotateMod;

    public EnergyRune(int _userid)
    {
        m_data = DataManager.Instance;
        envManager = EnvManager.Instance;
        userID = _userid;
        LogicLightArr = new energy_light[5];
        // Team id is derived by offset, e.g. userID 22 gives team 1 and 23 gives team 2. RFID
        // notifications are filtered against it.
        belongToTeamID = userID - 22 + 1;
        // Runs before the event subscriptions, so every rune starts disabled whatever the current
        // game progress is.
        InitEnergyRune();
        AddEvent(EventDef.NotifyGameProgress, OnNotifyGameProgress);
        AddEvent(EventDef.EnergyRuneRFIDNotify, OnEnergyRuneRFIDNotify);
    }

    public override void OnDestroy()
    {
        RemoveEvent(EventDef.NotifyGameProgress, OnNotifyGameProgress);
        RemoveEvent(EventDef.EnergyRuneRFIDNotify, OnEnergyRuneRFIDNotify);
    }

    public void InitEnergyRune()
    {
        SetStateById(0);
    }

    // RFID事件回调
    void OnEnergyRuneRFIDNotify(EnergyRuneRFIDNotifyEvent ev)
    {
        // Ignores RFID reports for the other team.
        if (ev.teamId != belongToTeamID) return;
        bRFIDInActive = !ev.bEmpty;
    }

    protected virtual void OnNotifyGameProgress(NotifyGameProgressEvent ev)
    {
        switch (ev.progress)
        {
            // Progress values 1, 2, 4 and 6 force the disabled state and every other value leaves
            // the state alone. Leaving Disable therefore relies on EnergyRuneDisable polling
            // progress itself.
            case 1: // 准备阶段
            case 2: // 等待动画
            case 4: // 游戏结束
            case 6: // 比赛暂停
                SetState(typeof(EnergyRuneDisable));
                break;
            default: break;
        }
    }

    public void SetState(Type type)
    {
        // The old state is destroyed first. The new state's constructor already sends lights and
        // notifications through its parent before curState points at it.
        Destroy(curState);
        try
        {
            // Each state class needs a constructor that takes an EnergyRune. If construction
            // throws, the exception is printed and curState is not reassigned.
            curState = Activator.CreateInstance(type, new object[] { this }) as BaseEnergyRuneState;
        }
        catch (Exception e)
        {
            Utility.PrintException(e);
        }
    }

    public void SetStateById(int status_id)
    {
        // Ids 0 to 3 match the logicState values the state classes set. Any other id changes
        // nothing but is still logged.
        switch (status_id)
        {
            case 0:
                SetState(typeof(EnergyRuneDisable));
                break;
            case 1:
                SetState(typeof(EnergyRuneAvailable));
                break;
            case 2:
                SetState(typeof(EnergyRuneActivating));
                break;
            case 3:
                SetState(typeof(EnergyRuneAchieved));
                break;
        }
        // Relies on curState being non-null, which holds once the constructor has run
        // InitEnergyRune.
        Shell.LogSuc_Game(LogType.Log_All, 0, "能量机关[{0}]状态切换至:{1}", userID, curState.ToString());
    }
    
    public override void Update()
    {
        Update_SyncToUI();
    }

    /// <summary>
    /// 切换能量机关设备状态，包括灯效，转速，角度
    /// </summary>
    public void UpdateDeviceState()
    {
        // All lights are always sent, followed by at most one rotation command.
        SetRuneArmorLight(LogicLightArr);

        if (LogicRotateMod == 2)
        {
            SetRuneRotation(LogicArmRotation);
        }
        else if (LogicRotateMod == 1)
        {
            SetRuneSpeed(LogicArmSpeed);
        }
    }

    float t = 0;
    void Update_SyncToUI()
    {
        // Subtracting 1 instead of zeroing keeps the overshoot, e.g. t of 1.03 leaves 0.03, so
        // packets stay on a one-second cadence.
        t +=GameService.deltaTime;
        if (t >= 1f)
        {
            t -= 1.0f;
            SendSyncPack();
        }
    }
    void SendSyncPack()
    {
        RuneSync syncPro = new RuneSync();
        syncPro.runeId = (byte)userID;
        syncPro.state = curState.logicState;
        syncPro.round = (byte)round;
        syncPro.motor = 0;
        
        syncPro.armor0 = amorStates.armor_0;
        syncPro.armor1 = amorStates.armor_1;
        syncPro.armor2 = amorStates.armor_2;
        syncPro.armor3 = amorStates.armor_3;
        syncPro.armor4 = amorStates.armor_4;
        syncPro.connect = online;
        syncPro.error = amorStates.state;

        // Remaining buff time is only filled in for the achieved state and userIDs 22 and 23. It
        // is the aura's remainTime minus PassTime truncated to a byte, e.g. 45.7 - 10.2 gives 35,
        // and a missing aura reports 0.
        if (curState.logicState == 3)
        {
            if (userID == 22)
            {
                if (AuraManager.Instance.RedBigRuneAura == null) syncPro.time = 0;
                else syncPro.time = (byte)(AuraManager.Instance.RedBigRuneAura.remainTime - AuraManager.Instance.RedBigRuneAura.PassTime);
            }
            if (userID == 23)
            {
                if (AuraManager.Instance.BlueBigRuneAura == null) syncPro.time = 0;
                else syncPro.time = (byte)(AuraManager.Instance.BlueBigRuneAura.remainTime - AuraManager.Instance.BlueBigRuneAura.PassTime);
            }
        }
        
        PostProto(ProtoDef.RuneSync, syncPro, UserID.ServerUI);
    }

    public void OnHit(byte armorId, ushort hitType)
    {
        // Hits arriving while no state exists are dropped. The base OnHit is empty, so only
        // EnergyRuneActivating reacts.
        if (curState != null)
        {
            curState.OnHit(armorId, hitType);
        }
    }

    public void OnHearBeat(energy_state_upload_t _state)
    {
        // On a heartbeat while online is 0, the current lights and rotation are pushed so the
        // device matches the logic state. Later heartbeats only refresh amorStates.
        if (online == 0)
        {
            Shell.LogSuc_Debug(LogType.Log_All, 0, "大符[{0}]上线!" , userID - 22 + 1);
            UpdateDeviceState();
        }
        amorStates = _state;
        online = 1;
    }

    public void ResetRuneProto()
    {
        // Clears color and effect on all lights but leaves ext_var as it was. It then commands
        // angle 0 and sends the cleared lights.
        for (int i = 0; i < LogicLightArr.Length; i++)
        {
            LogicLightArr[i].armor_color = 0x000000; // 装甲模块颜色，格式为GRB;
            LogicLightArr[i].arm_color= 0x000000;  // 模组臂灯颜色，格式为GRB;
            LogicLightArr[i].effect = 0;    // 臂灯效果：0 常亮 1 闪烁（1s）2 灭
        }
        SetRuneRotation(0);
        SetRuneArmorLight(LogicLightArr);
    }

    //=============REQ =========================
    public void SetRuneArmorLight(energy_light[] _lights)
    {
        // Sent reliably to the device addressed by userID, mirrored to the simulator, then logged.
        energy_set_arm_light sendpro = new energy_set_arm_light();
        sendpro.lights = _lights;
        PostUDPReliableProto(ProtoDef.Energy2019SetArmLight, sendpro, userID);
        NetObjectManager.TryNotifySimulatorDev(ProtoDef.Energy2019SetArmLight, sendpro, userID);
        ConsoleLightsLog(_lights);
    }

    /// <summary>
    /// 设置能量机关速度（单位：度/秒）
    /// </summary>
    /// <param name="_speed"></param>
    public void SetRuneSpeed(float _speed)
    {
        energy_set_arm_rotate sendpro = new energy_set_arm_rotate();
        // The speed field goes with mode 1; position mode 2 is used by SetRuneRotation.
        sendpro.ctrl_mode = 1; //1 速度控制 2 定点控制
        sendpro.rotate_speed = _speed;
        PostUDPReliableProto(ProtoDef.Energy2019SetArmRotate, sendpro, userID);
        NetObjectManager.TryNotifySimulatorDev(ProtoDef.Energy2019SetArmRotate, sendpro, userID);
        ConsoleRotationsLog();
    }

    /// <summary>
    /// 设置能量机关角度（0~360）
    /// </summary>
    /// <param name="_rotate"></param>
    public void SetRuneRotation(ushort _rotate)
    {
        energy_set_arm_rotate sendpro = new energy_set_arm_rotate();
        sendpro.ctrl_mode = 2; //1 速度控制 2 定点控制
        sendpro.pos_deg = _rotate;
        PostUDPReliableProto(ProtoDef.Energy2019SetArmRotate, sendpro, userID);
        ConsoleRotationsLog();
    }

    private void ConsoleLightsLog(energy_light[] _lights)
    {
        Shell.LogInfo_Game(LogType.Log_All, 0, "\n========================= 能量[{0}]机关灯效设置 =====================", userID);
        // Reads indices 0 to 4, so the array passed in needs at least five entries.
        Shell.LogInfo_Game(LogType.Log_All, 0, "装甲0: 0x{0:X},装甲1: 0x{1:X},装甲2: 0x{2:X},装甲3: 0x{3:X},装甲4: 0x{4:X}", _lights[0].armor_color, _lights[1].armor_color, _lights[2].armor_color, _lights[3].armor_color, _lights[4].armor_color);
        Shell.LogInfo_Game(LogType.Log_All, 0, "臂灯0: 0x{0:X},臂灯1: 0x{1:X},臂灯2: 0x{2:X},臂灯3: 0x{3:X},臂灯4: 0x{4:X}", _lights[0].arm_color, _lights[1].arm_color, _lights[2].arm_color, _lights[3].arm_color, _lights[4].arm_color);
        Shell.LogInfo_Game(LogType.Log_All, 0, "臂形0:{0}, 臂形1:{1}, 臂形2:{2}, 臂形3:{3}, 臂形4:{4}", _lights[0].effect, _lights[1].effect, _lights[2].effect, _lights[3].effect, _lights[4].effect);
    }

    private void ConsoleRotationsLog()
    {
        Shell.LogInfo_Game(LogType.Log_All, 0, "\n========================= 能量[{0}]机关旋转设置 =====================", userID);
        // Logs the stored Logic* fields, not the argument that was just passed to the setter.
        Shell.LogInfo_Game(LogType.Log_All, 0, "旋转模式：{0}", LogicRotateMod);
        Shell.LogInfo_Game(LogType.Log_All, 0, "旋转速度：{0}", LogicArmSpeed);
        Shell.LogInfo_Game(LogType.Log_All, 0, "旋转角度：{0}", LogicArmRotation);
    }

}

/// <summary>
/// Base for the four rune states. Each subclass sets logicState (0 disable, 1 available, 2
/// activating, 3 achieved) and calls NotifyRuneStateChange from its constructor.
/// </summary>
public class BaseEnergyRuneState : GameServiceObject
{
    public EnergyRune parent;
    public DataManager m_data;
    public byte logicState = 0; //state_disable
    public BaseEnergyRuneState(EnergyRune _parent)
    {
        parent = _parent;
        m_data = DataManager.Instance;
    }

    public void NotifyRuneStateChange()
    {
        // Broadcasts the new logicState to all clients. For userID 22 it also sends env event 192,
        // and for 23 it sends 193.
        RuneNotify notify = new RuneNotify();
        notify.runeId = (byte)parent.userID;
        notify.state = logicState;
        PostProto(ProtoDef.RuneNotify, notify, UserID.CLIENTS_ALL);
        if (parent.userID == 22) StudentInterface.SendEnvEvent(192); 
        if (parent.userID == 23) StudentInterface.SendEnvEvent(193);
    }

    public virtual void OnHit(byte armorId, ushort hitType)
    {

    }
}

public class EnergyRuneAchieved : BaseEnergyRuneState
{
    float curtime = 0;
    /// <summary>
    /// Read when the state is created. Once curtime reaches it, Update returns the rune to
    /// available.
    /// </summary>
    float fixRemainTime = AttackRuneConfig.BigRuneEffectRemainTime;
    public EnergyRuneAchieved(EnergyRune _parent) : base(_parent)
    {
        logicState = 3; //state_achieved
        Shell.LogInfo_Game(LogType.Log_All, 0, "Team {0} 获得 Energy_Rune_BUFF {1}", parent.belongToTeamID, parent.userID);
        InitLogicState();
        // Raises AttackAchievedEvent for the owning team with runeType 1 before the state
        // broadcast.
        AttackAchievedEvent ev = new AttackAchievedEvent();
        ev.teamID = (byte)parent.belongToTeamID;
        ev.runeType = 1;
        SendEvent(ev);
        //=======================================
        NotifyRuneStateChange();
    }

    private void InitLogicState()
    {
        // ===================== 灯对象初始化 =====================
        for (int i = 0; i < parent.LogicLightArr.Length; i++)
        {
            // Every armor gets the same colors, effect 5 and ext_var 300, all sent in one message
            // after the loop.
            parent.LogicLightArr[i].armor_color = 0xFF0000;
            parent.LogicLightArr[i].arm_color = 0x7F0000; // 模组臂灯颜色，格式为GRB;
            parent.LogicLightArr[i].effect = 5;    // 臂灯效果：0 常亮 1 闪烁（1s）2 灭
            parent.LogicLightArr[i].ext_var = 300;    // 能量校准: 下发300
        }
        parent.SetRuneArmorLight(parent.LogicLightArr);
    }
    public override void Update()
    {
        curtime += GameService.deltaTime;
        if (curtime >= fixRemainTime)
        {
            parent.SetStateById(1);
        }
    }
}

public class EnergyRuneActivating : BaseEnergyRuneState
{
    /// <summary>
    /// Time since the current target was lit. It is reset on each correct hit and on each timeout
    /// restart.
    /// </summary>
    float curtime = 0.0f;
    float fixInterval = AttackRuneConfig.BigChangeCircle;
    /// <summary>
    /// Pool of armor ids. SelectNextOrderRandomly keeps the not-yet-chosen ids at the front by
    /// swapping, so the array stays a permutation of 0 to 4 and never needs resetting.
    /// </summary>
    byte[] m_lightOrderLoop = new byte[] { 0, 1, 2, 3, 4 };
    /// <summary>
    /// Ids chosen in this attempt; the last entry is the current target.
    /// </summary>
    List<byte> m_lightedLoop = new List<byte>();
    public EnergyRuneActivating(EnergyRune _parent) : base(_parent)
    {
        logicState = 2; //state_activating
        InitLogicState();
        //=======================================
        NotifyRuneStateChange();
    }

    private void InitLogicState()
    {
        // Clears all lights, zeroes round, empties the chosen list, picks the first target and
        // sends the lights.
        ResetLogicState();
        m_lightedLoop.Clear();
        int arm_id = SelectNextOrderRandomly();
        ActiveOneArm(arm_id);
        parent.SetRuneArmorLight(parent.LogicLightArr);
    } 

    private void ResetLogicState()
    {
        for (int i = 0; i < parent.LogicLightArr.Length; i++)
        {
            parent.LogicLightArr[i].armor_color = 0x000000; // 装甲模块颜色，格式为GRB;
            parent.LogicLightArr[i].arm_color = 0x000000;   // 模组臂灯颜色，格式为GRB;
            parent.LogicLightArr[i].effect = 0;             // 臂灯效果：0 常亮 1 闪烁（1s）2 灭
            parent.LogicLightArr[i].ext_var = 0;             // 能量校准: 下发300
        }
        parent.round = 0;
    }
    /// <summary>
    /// 随机打乱且只打不重复装甲序列
    /// </summary>
    private int SelectNextOrderRandomly()
    {
        var random = new System.Random();
        // Picks from the first n0 unchosen slots and swaps the pick to slot n0-1. For example,
        // with {0,1,2,3,4} and nothing chosen, index 1 gives id 1 and the array becomes
        // {0,4,2,3,1}. The next call then picks among 0, 4, 2 and 3.
        int n0 = m_lightOrderLoop.Length - m_lightedLoop.Count;
        var lightid = random.Next(0, n0);
        var unlighted_id = m_lightOrderLoop[lightid];
        m_lightedLoop.Add(unlighted_id);
        var tmp = m_lightOrderLoop[n0 - 1];
        m_lightOrderLoop[n0 - 1] = m_lightOrderLoop[lightid];
        m_lightOrderLoop[lightid] = tmp;
        Shell.LogSuc_Game(LogType.Log_All, 0, "点灯抽中序号:{0}", unlighted_id);
        return unlighted_id;
    }

    /// <summary>
    /// 点灯
    /// </summary>
    /// <param name="armorid"></param>
    private void ActiveOneArm(int armorid)
    {
        // The current target uses effect 2, while arms already hit use effect 1 in LightOneArm.
        // The colors are identical, so only the effect tells them apart.
        parent.LogicLightArr[armorid].armor_color = 0xFF0000;
        parent.LogicLightArr[armorid].arm_color = 0x7F0000;
        parent.LogicLightArr[armorid].effect = 2;
        parent.LogicLightArr[armorid].ext_var = 0;
    }

    /// <summary>
    /// 高亮
    /// </summary>
    /// <param name="armorid"></param>
    private void LightOneArm(int armorid)
    {
        parent.LogicLightArr[armorid].armor_color = 0xFF0000;
        parent.LogicLightArr[armorid].arm_color = 0x7F0000;
        parent.LogicLightArr[armorid].effect = 1;
        parent.LogicLightArr[armorid].ext_var = 0;
    }
    
    /// <summary>
    /// 如果点到当前等灯
    /// </summary>
    public override void OnHit(byte armorId,ushort hitType)
    {
        // The list is never empty here, because the constructor always chooses a first target.
        int curLoopArm = m_lightedLoop[m_lightedLoop.Count - 1];
        if (armorId == curLoopArm)
        {
            Shell.LogSuc_Game(LogType.Log_All, 0, "能量机关[{0}]受击,击中装甲ID[{1}]", parent.userID, armorId);
            parent.round ++;
            // With five arms, correct hits while 1 to 4 ids are chosen light a new target. The hit
            // made after all five are chosen moves to achieved, so five consecutive correct hits
            // are needed and round reaches 5.
            if (m_lightedLoop.Count >= m_lightOrderLoop.Length)
            {
                parent.SetStateById(3);
            } else {
                // The hit arm switches to its hit look before the next target is chosen, and all
                // lights are sent together.
                LightOneArm(armorId);
                int arm_id = SelectNextOrderRandomly();
                ActiveOneArm(arm_id);
                parent.SetRuneArmorLight(parent.LogicLightArr);
                curtime = 0.0f;
            }
        }
        else 
        {
            // A wrong armor is only logged; the sequence and timer keep going.
            Shell.LogInfo_Game(LogType.Log_All, 0, "能量机关[{0}]未击中,目标装甲ID[{1}], 击中装甲ID[{2}]", parent.userID, curLoopArm, armorId);
        }
    }

    /// <summary>
    /// 若超时下一个灯
    /// </summary>
    public override void Update()
    {
        curtime += GameService.deltaTime;
        // If fixInterval passes without a correct hit, the attempt restarts from a new random
        // first target with round 0.
        if (curtime >= fixInterval)
        {
            ResetLogicState();
            m_lightedLoop.Clear();
            int arm_id = SelectNextOrderRandomly();
            ActiveOneArm(arm_id);
            parent.SetRuneArmorLight(parent.LogicLightArr);
            curtime = 0.0f;
        }
        // Runs every update, so leaving the RFID area drops back to available even in the middle
        // of a sequence.
        CheckLeaveRFID();
    }

    private void CheckLeaveRFID()
    {
        if (parent.bRFIDInActive) return;
        parent.SetStateById(1);
    }

    public override void OnDestroy()
    {
        parent.round = 0;
    }
}

public class EnergyRuneAvailable : BaseEnergyRuneState
{
    float m_curtime = 0;
    /// <summary>
    /// How long RFID presence must last without a break before activation starts.
    /// </summary>
    float fixRFIDStayTime = AttackRuneConfig.bigRFIDStepRemianTime;
    public EnergyRuneAvailable(EnergyRune _parent) : base(_parent)
    {
        logicState = 1; //state_available
        InitLogicState();
        //=======================================
        NotifyRuneStateChange();
    }

    public void InitLogicState()
    {
        // 旋转开
        parent.LogicRotateMod = 1;
        // Turns on speed-mode rotation at 10 before switching all lights off.
        parent.LogicArmSpeed = 10.0f;
        parent.SetRuneSpeed(parent.LogicArmSpeed);
        //灭灯
        for (int i = 0; i < parent.LogicLightArr.Length; i++)
        {
            parent.LogicLightArr[i].armor_color = 0x000000; // 装甲模块颜色，格式为GRB;
            parent.LogicLightArr[i].arm_color = 0x000000;  // 模组臂灯颜色，格式为GRB;
            parent.LogicLightArr[i].effect = 0;    // 臂灯效果：0 常亮 1 闪烁（1s）2 灭
        }
        parent.SetRuneArmorLight(parent.LogicLightArr);
    }

    /// <summary>
    /// 离开RFID区域时重新计时
    /// </summary>
    public override void Update()
    {
        // The timer is zeroed on any update without RFID presence and only then advanced, so
        // presence must be continuous. A one-frame gap restarts the count.
        if (!parent.bRFIDInActive) m_curtime = 0;
        CheckStayTime();
    }

    private void CheckStayTime()
    {
        m_curtime += GameService.deltaTime;
        if (m_curtime >= fixRFIDStayTime)
        {
            parent.SetStateById(2);
        }
    }
}

public class EnergyRuneDisable : BaseEnergyRuneState
{
    float fixAvaliabeTime = AttackRuneConfig.BigFirstCD;
    public EnergyRuneDisable(EnergyRune _parent) : base(_parent)
    {
        logicState = 0; //state_disable
        // Entering disable clears lights and rotation on the device.
        parent.ResetRuneProto();
        //=======================================
        NotifyRuneStateChange();
    }

    /// <summary>
    /// 比赛进行中达到首次冷却时间后进入可激活状态
    /// </summary>
    public override void Update()
    {
        // Checked every update, so the switch to available happens on the first frame where
        // progress is 5 and passTime has reached BigFirstCD.
        if (DataManager.Instance.progress == 5 && m_data.passTime >= fixAvaliabeTime)
        {
            parent.SetStateById(1);
        }
    }
}

/// <summary>
/// Tracks one airport pad device: its reported status, a 3 s heartbeat timeout and a
/// once-per-second sync to the server UI. It also forwards state commands and the auto mode on
/// progress changes.
/// </summary>
public class AirPortEnv : GameServiceObject
{
    private bool m_isConnect;
    private bool m_needShowConnect;
    /// <summary>
    /// Seconds since the last sync; a sync goes out once it exceeds 1.
    /// </summary>
    private float m_updateTiming;
    /// <summary>
    /// Seconds since the last status report; more than 3 marks the pad disconnected.
    /// </summary>
    private float m_offlineTiming;
    private byte m_userId;
    private string envName;
    private DataManager m_data;
    /// <summary>
    /// The latest status report, dropped on disconnect. Whether it is null decides whether error
    /// data goes into the sync.
    /// </summary>
    private AirplaneParkingStatus report;

    public byte State { get; private set; }

    public AirPortEnv(int userId)
    {
        m_userId = (byte)userId;
        // Only ids 24 and 25 get a name; any other id leaves envName null.
        if (m_userId == 24) envName = "红方停机坪";
        if (m_userId == 25) envName = "蓝方停机坪";
    }

    public override void Start()
    {
        m_needShowConnect = true;
        m_data = DataManager.Instance;
        AddEvent(ProtoDef.AirplaneParkingReq, OnParkingOn);
        AddEvent(EventDef.NotifyGameProgress, OnGameProgress);
        AddEvent(ProtoDef.AirportControl_ChangeState, OnControl_ChangeState); // 控制停留状态
    }

    public override void Update()
    {
        if (m_isConnect)
        {
            // The timeout only runs while connected, so each drop is logged once.
            m_offlineTiming += GameService.deltaTime;
            if (m_offlineTiming > 3.0f)
                SetEnvConnection(false);
        }
        m_updateTiming += GameService.deltaTime;
        if (m_updateTiming > 1.0f)
            AirPlaneSync();
    }

    private void OnControl_ChangeState(RecvProtoEvent ev)
    {
        AirportControl_ChangeState pro = (AirportControl_ChangeState)ev.proto;
        // Commands addressed to another planeId are ignored.
        if (m_userId != pro.planeId)
            return;
        State = pro.state;

        if (State == 0)
            Shell.LogWarning_Debug(LogType.Log_All, m_userId, "飞机离开停机坪");
        if (State == 1)
            Shell.LogWarning_Debug(LogType.Log_All, m_userId, "飞机逗留停机坪");
        if (State == 2)
            Shell.LogWarning_Debug(LogType.Log_All, m_userId, "飞机停留停机坪");

        // Sends the new state to the device together with the serverCtrl mode.
        AirPlaneParkingControl control = new AirPlaneParkingControl();
        control.ctrl = AirParkingCtrlType.serverCtrl;
        control.state = State;
        PostUDPReliableProto(ProtoDef.AirPlaneParkingCtrlReq, control, m_userId);
    }

    private void OnParkingOn(RecvProtoEvent ev)
    {
        if (ev.userid != m_userId)
            return;
        m_offlineTiming = 0;
        AirplaneParkingStatus rep = (AirplaneParkingStatus)ev.proto;
        report = rep;
        // Logging and the env event happen only when the reported status differs from the stored
        // one. The env event is 192 for id 24 and 193 for id 25.
        if (State != rep.status)
        {
            if (rep.status == 0)
                Shell.LogWarning_Debug(LogType.Log_All, m_userId, "飞机离开停机坪");
            if (rep.status == 1)
                Shell.LogWarning_Debug(LogType.Log_All, m_userId, "飞机逗留停机坪");
            if (rep.status == 2)
                Shell.LogWarning_Debug(LogType.Log_All, m_userId, "飞机停留停机坪");

            if (m_userId == 24) StudentInterface.SendEnvEvent(192);
            if (m_userId == 25) StudentInterface.SendEnvEvent(193);
        }
        State = rep.status;
        SetEnvConnection(true);
    }

    private void AirPlaneSync()
    {
        m_updateTiming = 0;
        AirportSync pro = new AirportSync();
        // Without a report, errorType keeps its default and errorArr is eight zero bytes, so the
        // array length is always 8.
        if (m_isConnect) pro.connect = 1;
        else pro.connect = 0;
        pro.planeId = m_userId;
        pro.state = State;
        pro.energy = GetEnergy();
        if (report != null)
        {
            pro.errorType = report.bSystemNormal;
            pro.errorArr = GetErrorCodeArr();
        }
        else pro.errorArr = new byte[8];
        PostProto(ProtoDef.AirportSync, pro, UserID.ServerUI);
    }

    private byte[] GetErrorCodeArr()
    {
        // Fixed layout: the four weight values first, then the four wind values.
        byte[] errorCodeArr = new byte[8];
        errorCodeArr[0] = report.weight0;
        errorCodeArr[1] = report.weight1;
        errorCodeArr[2] = report.weight2;
        errorCodeArr[3] = report.weight3;
        errorCodeArr[4] = report.wind0;
        errorCodeArr[5] = report.wind1;
        errorCodeArr[6] = report.wind2;
        errorCodeArr[7] = report.wind3;
        return errorCodeArr;
    }

    /// <summary>
    /// 设置与环境的连接
    /// </summary>
    /// <param name="isConnect"></param>
    private void SetEnvConnection(bool isConnect)
    {
        m_isConnect = isConnect;

        // Going offline drops the report and re-arms the online message. Going online logs only
        // the first time after that.
        if (!m_isConnect)
        {
            report = null;
            m_needShowConnect = true;
            Shell.LogSuc_Debug(LogType.Log_All, m_userId, "{0}离线", envName);
        }
        else
        {
            if (m_needShowConnect)
            {
                m_needShowConnect = false;
                Shell.LogSuc_Debug(LogType.Log_All, m_userId, "{0}上线", envName);
            }
        }
    }

    private void OnGameProgress(NotifyGameProgressEvent ev)
    {
        // Every progress notification sends auto mode, whatever the progress value is.
        AirPlaneParkingControl pro = new AirPlaneParkingControl();
        pro.ctrl = AirParkingCtrlType.auto;
        PostUDPReliableProto(ProtoDef.AirPlaneParkingCtrlReq, pro, m_userId);
    }

    private float GetEnergy()
    {
        // Reads a fixed robot slot: 6 for id 24 and 16 for id 25. That slot must hold an
        // AirplaneRobot for the cast to succeed, and other ids return 0.
        float energy = 0;
        if (m_userId == 24)
        {
            AirplaneRobot robot = (AirplaneRobot)RobotManager.Instance.robots[6];
            energy = robot.m_energyMec.m_curEnergy;
        }
        if (m_userId == 25)
        {
            AirplaneRobot robot = (AirplaneRobot)RobotManager.Instance.robots[16];
            energy = robot.m_energyMec.m_curEnergy;
        }
        return energy;
    }
}
