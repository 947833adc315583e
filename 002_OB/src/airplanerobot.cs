/// <summary>
/// Aerial robot that owns an AirplaneEnergy, freeing it before base cleanup. About every 0.1 s it
/// sends its energy and the shoot time minus power-on time, each cast to a byte, to the student
/// interface.
/// </summary>
public class AirplaneRobot : Robot
{
    public AirplaneEnergy m_energyMec;
    private float m_timing;

    public AirplaneRobot(int id, int type, int level) : base(id, type, level)
    {
        m_energyMec = new AirplaneEnergy(this);
    }

    public override void Update()
    {
        base.Update();

        //UI表示用
        m_time += GameService.deltaTime;

        if (m_time > 0.1f)
        {
            m_time = 0;

            StudentInterface.SendAreialEnergy(m_rdata.id, (byte)m_energyMec.m_curEnergy, (byte)(m_energyMec.m_shootTime - m_energyMec.powerOnTime));
        }
    }

    public override void OnDestroy()
    {
        ServiceObject.Destroy(m_energyMec);
        m_energyMec = null;

        base.OnDestroy();
    }
}
