/// <summary>
/// Once per second of accumulated frame time, posts the current match progress and elapsed time to
/// userID as TimeCountAck. passTime is cast to ushort, so fractional seconds are dropped.
/// </summary>
public class TimeCounterEnv : GameServiceObject
{
    private DataManager m_data;

    public int userID;

    private const float CircleTime = 1f;

    public float m_time = 0;

    public TimeCounterEnv(int _userID)
        : base()
    {
        userID = _userID;
        m_data = DataManager.Instance;

        Shell.LogInfo_Game(LogType.Log_All, 0, "TimeCounterEnv[{0}] Create Success.", userID);
    }

    public override void Update()
    {
        m_time += GameService.deltaTime;
        if (m_time >= CircleTime)
        {
            // Subtracting keeps the overshoot, so sends average one per second.
            m_time -= CircleTime;
            SendTimeCounterProto();
        }
    }


    private void SendTimeCounterProto()
    {
        tTimeCounterLinkData send = default(tTimeCounterLinkData);
        send.gameProgress = (ushort)m_data.progress;
        send.passtime = (ushort)m_data.passTime;
        PostProto(ProtoDef.TimeCountAck, send, userID);
    }
}
