/// <summary>
/// 与电量相关
/// </summary>
public class ControlModule : GameServiceObject
{
    public DataManager m_data;
    public RobotData m_rdata;
    private Robot m_robot;
    public ControlModule(Robot robot)
    {
        m_robot = robot;
        // Caches the robot's data so that Kill and Reset write its hit points directly.
        m_rdata = robot.m_rdata;
    }

    /// <summary>
    /// 杀死机器人
    /// </summary>
    public void Kill()
    {
        // HP is zeroed first so that Proc_OnDeath, called next with code 12, finds the robot at
        // zero HP.
        m_rdata.curhp = 0;
        m_robot.Proc_OnDeath(12);
    }

    /// <summary>
    /// 复位
    /// </summary>
    public void Reset()
    {
        // Only restores HP to the fixed maximum. It sends nothing and leaves all other robot state
        // as it was.
        m_rdata.curhp = m_rdata.fixHp;
    }

    /// <summary>
    /// 开启机器人
    /// </summary>
    public void PowerUp()
    {
        // PowerUp, PowerOff and LightBlink differ only in the opcode and data of the command. Each
        // one goes to the robot's own user id through the reliable UDP post.
        CONTROL_CMD_T ctrlAck = new CONTROL_CMD_T();
        ctrlAck.opt_code = ControlCmd.OPERATION_CONTROL;
        ctrlAck.data = ControlCmd.DATA_START_GUARD_POWER;
        PostUDPReliableProto(ProtoDef.RobotControlAck, ctrlAck, m_rdata.userid);
    }

    /// <summary>
    /// 关闭机器人
    /// </summary>
    public void PowerOff()
    {
        CONTROL_CMD_T ctrlAck = new CONTROL_CMD_T();
        ctrlAck.opt_code = ControlCmd.OPERATION_CONTROL;
        ctrlAck.data = ControlCmd.DATA_STOP_GUARD_POWER;
        PostUDPReliableProto(ProtoDef.RobotControlAck, ctrlAck, m_rdata.userid);
    }

    /// <summary>
    /// 神符被吃，发给电控警告的命令
    /// </summary>
    public void LightBlink()
    {
        CONTROL_CMD_T ctrlAck = new CONTROL_CMD_T();
        ctrlAck.opt_code = ControlCmd.OPERATION_PERFORMANCE;
        // Uses the performance opcode instead of the control opcode used by PowerUp and PowerOff.
        ctrlAck.data = PerformanceCmd.DATA_PERFORMANCE_ENTER_BUFF;
        PostUDPReliableProto(ProtoDef.RobotControlAck, ctrlAck, m_rdata.userid);
    }

}
