/*
 * Builds the status packets sent to robots through GateManager as Communication_ServerToRobot,
 * each tagged with its own comdid. Update on a lazily created singleton sends positions, robot
 * data, survivor flags and power/heat on fixed intervals. The other static senders run on demand
 * for a given user id. The per-robot loops visit RobotManager entries 1–7 and 11–17, and
 * SendEnvEvent also reads entries 8 and 18, so RobotManager.robots must hold every one of those
 * indices.
 */
using System;
using System.Text;

public class StudentInterface : GameServiceObject
{
    /// <summary>
    /// Created on the first Instance read. The static senders reach the cached managers through it.
    /// </summary>
    private static StudentInterface m_ins;
    public static StudentInterface Instance
    {
        get
        {
            if(m_ins == null)
            {
                m_ins = new StudentInterface();
            }
            return m_ins;
        }
    }

    private EnvManager m_env;
    private RFIDManager m_rfid;
    private DataManager m_data;

    /// <summary>
    /// Seconds accumulated since the last send of each periodic packet.
    /// </summary>
    private float m_robot_pos_timing = 0;
    private float m_robot_data_timing = 0;
    private float m_robot_aliving_timing = 0;
    private float m_robot_power_heat_timing = 0;
    /// <summary>
    /// Caches the three manager singletons once; SendGameResult and SendEnvEvent read them through
    /// Instance.
    /// </summary>
    private StudentInterface() : base()
    {
        m_env = EnvManager.Instance;
        m_rfid = RFIDManager.Instance;
        m_data = DataManager.Instance;
    }

    public override void Update()
    {
        m_robot_pos_timing += GameService.deltaTime;
        m_robot_data_timing += GameService.deltaTime;
        m_robot_aliving_timing += GameService.deltaTime;
        m_robot_power_heat_timing += GameService.deltaTime;

        // All four timers are advanced in this method, and each branch sends once its interval has
        // passed.
        if (m_robot_pos_timing > 0.1f)
        {
            // Resetting to 0 drops the overshoot, so the real interval is rounded up to whole
            // frames. At 0.03 s per frame the counter first exceeds 0.1 at 0.12, giving one send
            // every 4 frames.
            m_robot_pos_timing = 0;
            SendRobotPos();
        }
        if (m_robot_data_timing > 0.1f)
        {
            m_robot_data_timing = 0;
            SendRobotData();
        }

        if (m_robot_aliving_timing > 1f)
        {
            m_robot_aliving_timing = 0;
            // Survivor flags go only to user id 191, while positions, data and power/heat go to
            // each robot's own id.
            SendAlivingRobots(191);
        }
        if (m_robot_power_heat_timing > 0.5f)
        {
            m_robot_power_heat_timing = 0;
            SendRobotPowerHeatData();
        }
        
    }

    public static void SendGameStatus(int userid = 191)
    {
        StuGameStatus info = new StuGameStatus();
        info.comdid = 1;
        // EDUNORMAL is sent as 1, CUSTOM as 2 and ICRACHALLENGE as 3. Any other mode leaves
        // GameMode at its default.
        switch (DataManager.Instance.GameMode)
        {
            case (int)GameModeEnum.EDUNORMAL:
                info.GameMode = 1;
                break;
            case (int)GameModeEnum.ICRACHALLENGE:
                info.GameMode = 3;
                break;
            case (int)GameModeEnum.CUSTOM:
                info.GameMode = 2;
                break;
            default:
                break;
        }
        // The status sent is one less than DataManager's progress, so progress 3 goes out as 2.
        info.GameStatus = (byte)(DataManager.Instance.progress - 1);
        info.RemainTime = (ushort)DataManager.Instance.leftTime;

        GateManager.Instance.PostProto(ProtoDef.Communication_ServerToRobot,info, userid);
    }
    public static void SendGameResult(int userid = 191)
    {
        StuGameResult info = new StuGameResult();
        info.comdid = 2;
        int winner = Instance.m_data.Winner;
        // An UNKNOWN winner is sent as 0; otherwise the camp value itself is cast to a byte.
        if(winner == (int)CampEnum.UNKNOWN)
        {
            info.winner = (byte)0;
        }
        else
        {
            info.winner = (byte)Instance.m_data.Winner;
        }

        GateManager.Instance.PostProto(ProtoDef.Communication_ServerToRobot,info, userid);
    }

    public static void SendAlivingRobots(int userid = 191)
    {
        StuRobotSurvivors info = new StuRobotSurvivors();
        info.comdid = 3;
        var robots = RobotManager.Instance.robots;
        // Each flag is 1 when that robot's state machine reports SURVIVALSTATE true, else 0.
        // Entries 1–7 fill the red fields and 11–17 the blue ones.
        info.RedHero = (ushort)(robots[1].m_rdata.m_robotStateMachine.SURVIVALSTATE == true ? 1 : 0);
        info.RedSapper = (ushort)(robots[2].m_rdata.m_robotStateMachine.SURVIVALSTATE == true ? 1 : 0);
        info.RedInfantry1 = (ushort)(robots[3].m_rdata.m_robotStateMachine.SURVIVALSTATE == true ? 1 : 0);
        info.RedInfantry2 = (ushort)(robots[4].m_rdata.m_robotStateMachine.SURVIVALSTATE == true ? 1 : 0);
        info.RedInfantry3 = (ushort)(robots[5].m_rdata.m_robotStateMachine.SURVIVALSTATE == true ? 1 : 0);
        info.RedAirplane = (ushort)(robots[6].m_rdata.m_robotStateMachine.SURVIVALSTATE == true ? 1 : 0);
        info.RedGuard = (ushort)(robots[7].m_rdata.m_robotStateMachine.SURVIVALSTATE == true ? 1 : 0);
        info.BlueHero = (ushort)(robots[11].m_rdata.m_robotStateMachine.SURVIVALSTATE == true ? 1 : 0);
        info.BlueSapper = (ushort)(robots[12].m_rdata.m_robotStateMachine.SURVIVALSTATE == true ? 1 : 0);
        info.BlueInfantry1 = (ushort)(robots[13].m_rdata.m_robotStateMachine.SURVIVALSTATE == true ? 1 : 0);
        info.BlueInfantry2 = (ushort)(robots[14].m_rdata.m_robotStateMachine.SURVIVALSTATE == true ? 1 : 0);
        info.BlueInfantry3 = (ushort)(robots[15].m_rdata.m_robotStateMachine.SURVIVALSTATE == true ? 1 : 0);
        info.BlueAirplane = (ushort)(robots[16].m_rdata.m_robotStateMachine.SURVIVALSTATE == true ? 1 : 0);
        info.BlueGuard = (ushort)(robots[17].m_rdata.m_robotStateMachine.SURVIVALSTATE == true ? 1 : 0);

        GateManager.Instance.PostProto(ProtoDef.Communication_ServerToRobot,info,userid);
    }

    public static void SendEnvEvent(int userid)
    {
        StuEnvEvent info = new StuEnvEvent();
        info.comdid = 0x101;
        // Both base entries are read before the try block, so a failure here is not caught and
        // nothing is posted. Each buff slot array is used only by its own camp's branch.
        var redBase = RobotManager.Instance.robots[8];
        var blueBase = RobotManager.Instance.robots[18];
        var redBuffSlot = redBase.buffSlots;
        var blueBuffSlot = blueBase.buffSlots;
        try
        {
            // Only the branch matching userid fills fields. Any other id posts a packet with every
            // field at its default.
            if (userid == 192)
            {
                //空中部署接口
                info.AirPort = Instance.m_env.airPort1.State;
                //基地增益状态
                if (Instance.m_rfid.RedResurgenceLocMgr0.bCapture)
                    info.Blood1 = (uint)(1);
                // Blood1 becomes 1 if any of the three red resurgence points is captured; nothing
                // here sets it back to 0.
                if(Instance.m_rfid.RedResurgenceLocMgr1.bCapture)
                    info.Blood1 = (uint)(1);
                if(Instance.m_rfid.RedResurgenceLocMgr2.bCapture == true)
                    info.Blood1 = (uint)(1);
                //能量机关增益状态
                if (Instance.m_env.AttackEnergyRune1?.curState.logicState == 0)
                    info.Rune = (uint)(0);
                // logicState 0, 2 and 3 map to Rune 0, 1 and 2. Any other state, or a null rune
                // through ?., leaves Rune unset.
                if (Instance.m_env.AttackEnergyRune1?.curState.logicState == 2)
                    info.Rune = (uint)(1);
                if (Instance.m_env.AttackEnergyRune1?.curState.logicState == 3)
                    info.Rune = (uint)(2);
                //岗亭占领情况
                if (Instance.m_rfid.Bridge2LocMgr.AnyRobotByTeam((int)CampEnum.RED) == true)
                    info.Gate = (uint)(1);
                //碉堡占领情况
                if (Instance.m_rfid.Blockhouse1LocMgr.AnyRobotByTeam((int)CampEnum.RED) == true)
                    info.Fort = (uint)(1);
                //远程虚拟障碍占领情况
                if (Instance.m_rfid.ResourceIslandLocMgr.AnyRobotByTeam((int)CampEnum.RED) == true)
                    info.Island = (uint)(1);
                //己方基地防御罩状态
                for (int i = 0; i < redBuffSlot.Length; i++)
                {
                    // The first slot holding an invincibility key (2) or a defence key (1) decides
                    // BaseDefence and stops the scan. So a defence buff in an earlier slot than an
                    // invincibility buff sends 1.
                    if (redBuffSlot[i] == null)
                    {
                        continue;
                    }
                    BattleRobotBuff buff = redBuffSlot[i];
                    if (buff.buffKey == "基地永久无敌符" || buff.buffKey == "基地临时无敌符")
                    {
                        info.BaseDefence = (uint)2;
                        break;
                    }
                    if (buff.buffKey == "基地永久防御符" || buff.buffKey == "基地临时防御符")
                    {
                        info.BaseDefence = (uint)1;
                        break;
                    }
                }
            }
            // Mirrors the 192 branch using the blue airport, resurgence points, rune, gate, fort,
            // the shared resource island and the blue base's buff slots.
            if (userid == 193)
            {
                //空中部署接口
                info.AirPort = Instance.m_env.airPort2.State;
                //基地增益状态
                if (Instance.m_rfid.BlueResurgenceLocMgr0.bCapture)
                    info.Blood1 = (uint)(1);
                if (Instance.m_rfid.BlueResurgenceLocMgr1.bCapture)
                    info.Blood1 = (uint)(1);
                if (Instance.m_rfid.BlueResurgenceLocMgr2.bCapture == true)
                    info.Blood1 = (uint)(1);
                //能量机关增益状态
                if (Instance.m_env.AttackEnergyRune2?.curState.logicState == 0)
                    info.Rune = (uint)(0);
                if (Instance.m_env.AttackEnergyRune2?.curState.logicState == 2)
                    info.Rune = (uint)(1);
                if (Instance.m_env.AttackEnergyRune2?.curState.logicState == 3)
                    info.Rune = (uint)(2);
                //岗亭占领情况
                if (Instance.m_rfid.Bridge4LocMgr.AnyRobotByTeam((int)CampEnum.BLUE) == true)
                    info.Gate = (uint)(1);
                //碉堡占领情况
                if (Instance.m_rfid.Blockhouse2LocMgr.AnyRobotByTeam((int)CampEnum.BLUE) == true)
                    info.Fort = (uint)(1);
                //远程虚拟障碍占领情况
                if (Instance.m_rfid.ResourceIslandLocMgr.AnyRobotByTeam((int)CampEnum.BLUE) == true)
                    info.Island = (uint)(1);
                //己方基地防御罩状态
                for (int i = 0; i < blueBuffSlot.Length; i++)
                {
                    if (blueBuffSlot[i] == null)
                    {
                        continue;
                    }
                    BattleRobotBuff buff = blueBuffSlot[i];
                    if (buff.buffKey == "基地永久无敌符" || buff.buffKey == "基地临时无敌符")
                    {
                        info.BaseDefence = (uint)2;
                        break;
                    }
                    if (buff.buffKey == "基地永久防御符" || buff.buffKey == "基地临时防御符")
                    {
                        info.BaseDefence = (uint)1;
                        break;
                    }
                }
            }
            if (userid == 191)
            {
                if (DataManager.Instance.GameMode == (int)GameModeEnum.ICRACHALLENGE)
                {
                    // Returning here is the one path that posts nothing. In a non-ICRA mode the
                    // packet still goes out with default fields.
                    if (RobotManager.Instance.IcraRfidMoudle == null)
                    {
                        return;
                    }
                    info.ICRARedDefencePoint = (uint)RobotManager.Instance.IcraRfidMoudle.redDefenseBonusLocMgr.state;
                    info.ICRABlueDefencePoint = (uint)RobotManager.Instance.IcraRfidMoudle.blueDefenseBonusLocMgr.state;
                    Shell.LogInfo_Debug(LogType.Log_Debug, 0, "Send ICRA Env ,ICRA Defence Point State: red{0}, blue{1}",info.ICRARedDefencePoint,info.ICRABlueDefencePoint);
                }
            }
        }
        catch(Exception e)
        {
            // After an exception the packet is still posted with whatever fields were filled
            // before it.
            Utility.PrintException(e);
        }
        GateManager.Instance.PostProto(ProtoDef.Communication_ServerToRobot,info, userid);
    }

    /// <summary>
    /// Copies the caller's values straight into the packet with no checks.
    /// </summary>
    public static void SendSupplyEnvStatus(int userid, byte supplyid,byte robotid, byte supplystate, byte bullets)
    {
        StuSupplyStatus info = new StuSupplyStatus();
        info.comdid = 0x102;
        info.SupplyEnvID = supplyid;
        info.SupplyRobotID = robotid;
        info.SupplyEnvStatus = supplystate;
        info.bullts = bullets;
        GateManager.Instance.PostProto(ProtoDef.Communication_ServerToRobot,info,userid);
    }

    public static void SendRobotData()
    {
        // Visits entries 1–7 and 11–17, the same robots that SendAlivingRobots reports. Each
        // packet goes to that robot's own index as user id.
        for(int i = 1; i<8; i++)
            SendRobotData(i);
        for(int i = 11; i<18; i++)
            SendRobotData(i);
    }
    private static void SendRobotData(int userid)
    {
        // Each value is cast to ushort for the packet's 16-bit fields.
        Robot robot = RobotManager.Instance.robots[userid];
        StuRobotData data = new StuRobotData();
        data.comdid = 0x201;
        data.robotid = (byte)userid;
        data.robot_level = (byte)robot.m_rdata.level;
        data.robot_curhp = (ushort)robot.m_rdata.curhp;
        data.robot_fixhp = (ushort)robot.m_rdata.fixHp;
        data.robot_17curheat = (ushort)robot.m_rdata.curSmallHeatEnergyCoolRate;
        data.robot_17fixheat = (ushort)robot.m_rdata.fixSmallHeatEnergyCoolRate;
        data.robot_42curheat = (ushort)robot.m_rdata.curBigHeatEnergyCoolRate;
        data.robot_42fixheat = (ushort)robot.m_rdata.fixBigHeatEnergyCoolRate;
        GateManager.Instance.PostProto(ProtoDef.Communication_ServerToRobot,data,userid);
    }

    public static void SendRobotPowerHeatData()
    {
        for(int i = 1; i<8; i++)
        {
            SendRobotPowerHeatData(i);
        }
        for(int i = 11; i<18; i++)
            SendRobotPowerHeatData(i);
    }
    private static void SendRobotPowerHeatData(int userid)
    {
        Robot robot = RobotManager.Instance.robots[userid];
        StuPowerAndHeatData data = new StuPowerAndHeatData();
        data.comdid = 0x202;
        data.voltage = (ushort)robot.m_rdata.voltage;
        data.current = (ushort)robot.m_rdata.current;
        data.power = (uint)robot.m_rdata.curPower;
        // fixPower is what fills the packet's bufferPower field.
        data.bufferPower = (ushort)robot.m_rdata.fixPower;
        data.heat17 = (ushort)robot.m_rdata.curSmallHeatEnergy;
        data.heat42 = (ushort)robot.m_rdata.curBigHeatEnergy;
        GateManager.Instance.PostProto(ProtoDef.Communication_ServerToRobot,data,userid);
    }

    public static void SendRobotBuff(int userid)
    {
        StuRobotBuff info = new StuRobotBuff();
        info.comdid = 0x204;
        // Ids outside 1–19, or a missing robot, return without sending anything.
        if (userid <= 0 || userid >= 20)
        {
            return;
        }
        Robot robot = RobotManager.Instance.robots[userid];
        if(robot == null)
        {
            return;
        }
        var buffSlots = robot.buffSlots;
        // A flag is raised to 1 if any slot matches one of its keys. Several flags can be set at
        // once and none is cleared, so slot order does not matter here.
        for(int i = 0; i < buffSlots.Length; i++)
        {
            if (buffSlots[i] == null)
            {
                continue;
            }
            BattleRobotBuff buff = buffSlots[i];

            if ((buff.buffKey == "补血点回血符")
                || (buff.buffKey == "工程车自身回血符")
                ||(buff.buffKey == "工程车提供回血符"))
            {
                info.HealBuff = 1;
            }

            if (buff.buffKey == "加速冷却符")
            {
                info.CoolBuff = 1;
            }
            // The ICRA small energy buff counts toward DefenceBuff, not AttackBuff.
            if ((buff.buffKey == "资源岛防御符")
                || (buff.buffKey == "持续无敌符")
                || (buff.buffKey == "无敌符")
                ||(buff.buffKey == "碉堡防御符")
                || (buff.buffKey == "ICRA小能量正符"))
            {
                info.DefenceBuff = 1;
            }
            if (buff.buffKey == "小能量正符"
                || buff.buffKey == "大能量正符")
            {
                info.AttackBuff = 1;
            }

        }
        Shell.LogInfo_Debug(LogType.Log_Debug, userid, "Send Robot {0},Buff Info: 回血{1}, 冷却{2}, 防御{3}, 攻击{4}", userid, info.HealBuff, info.CoolBuff, info.DefenceBuff, info.AttackBuff);
        GateManager.Instance.PostProto(ProtoDef.Communication_ServerToRobot, info, userid);
    }

    public static void SendRobotPos()
    {
        for(int i = 1; i<8; i++)
        {
            SendRobotPos(i);
        }
        for(int i = 11; i<18; i++)
        {
            SendRobotPos(i);
        }
    }

    private static void SendRobotPos(int userid)
    {
        Robot robot = RobotManager.Instance.robots[userid];
        StuRobotPos data = new StuRobotPos();
        data.comdid = 0x203;
        data.x = (UInt32)robot.m_rdata.x;
        data.y = (UInt32)robot.m_rdata.y;
        data.z = (UInt32)robot.m_rdata.z;
        // The gun field is filled from the robot's compass value.
        data.gun = (UInt32)robot.m_rdata.compass;
        GateManager.Instance.PostProto(ProtoDef.Communication_ServerToRobot,data,userid);
    }

    public static void SendRobotHurt(int userid, int hurtType, params int[] armorid)
    {
        StuRobotHurt data = new StuRobotHurt();
        data.comdid = 0x206;
        // Types 1 and 2 both become hurttype 0. armor copies armorid[0] only for values 0 to 4,
        // and any other id leaves armor at its default. These types need at least one armor id, or
        // armorid[0] throws IndexOutOfRangeException.
        if(hurtType == 1 || hurtType == 2 ) // 1 and 2 cooresponds to shooted and collison
        {
            data.hurttype = (byte)0;
            if(armorid[0] == 0)
            {
                data.armor = (byte)0;
            }
            if(armorid[0] == 1)
            {
                data.armor = (byte)1;
            }
            if(armorid[0] == 2)
            {
                data.armor = (byte)2;
            }
            if(armorid[0] == 3)
            {
                data.armor = (byte)3;
            }
            if(armorid[0] == 4)
            {
                data.armor = (byte)4;
            }
        }
        // Nothing is set for this type, so the packet goes out with default fields, as it does for
        // every unlisted type.
        if(hurtType == 3)// offline hurt
        {

        }
        if(hurtType == 10)// mutilple shoot
        {
            data.hurttype = (byte)1;
        }
        if(hurtType == 9) // shoot base before base defence broken
        {
            data.hurttype = (byte)2;
        }
        if(hurtType == 6) // base broken
        {
            data.hurttype = (byte)3;
        }
        GateManager.Instance.PostProto(ProtoDef.Communication_ServerToRobot,data,userid);
    }

    public static void SendRobotShoot(int userid, int bulltType, int rate, int speed)
    {
        StuRobotShoot data = new StuRobotShoot();
        data.comdid = 0x207;
        // Only bullet types 1 and 2 are copied; any other value leaves bullttype at its default.
        if (bulltType == 1)
        {
            data.bullttype = (Byte)1;
        }
        if(bulltType == 2)
        {
            data.bullttype = (Byte)2;
        }
        // In an unchecked context the byte casts keep only the low eight bits, so a rate of 300 is
        // sent as 44.
        data.rate = (Byte)rate;
        data.speed = (Byte)speed;
        GateManager.Instance.PostProto(ProtoDef.Communication_ServerToRobot,data,userid);
    }

    public static void SendAreialEnergy(int userid, byte energy, byte time)
    {
        StuAreialEnergy info = new StuAreialEnergy();
        info.comdid = 517;
        info.Energy = energy;
        info.RemainTime = time;
        GateManager.Instance.PostProto(ProtoDef.Communication_ServerToRobot,info,userid);
    }
}
