
/// <summary>
/// Powers off the robot's control module when created, then powers it up and removes itself after
/// RemainTime elapses.
/// </summary>
public class GiddyBuff : BattleRobotBuff
{
    public GiddyBuff(Robot robot) : base(robot)
    {
        m_robot.controlModule.PowerOff();

    }

    public override void Update()
    {
        m_time += GameService.deltaTime;
        if (m_time > RemainTime)
        {
            m_robot.controlModule.PowerUp();
            RobotManager.Instance.RemoveBuffInTop(m_rdata.userid, this);
        }
    }

}
