/*
 * Forms the base for the states of one supply station's state machine, held by SupplyEnv. Init
 * binds a state to its station and pushes a status sync. A state starts the ack timer after
 * sending a request and stops it when the ack arrives; if Update sees the timer pass
 * SupplyConfig.Timeout, the station falls back to idle. SendProtoForStuInterface reports the
 * station and its state to the student interface.
 */
using DotNetty.Common.Utilities;
using Google.Protobuf;
using SelvaVel;
public class SupplyBaseStatus : GameServiceObject
{
    private bool timing = false;
    private float m_time = 0f;
    public SupplyEnv parent;
    public SupplyStatus state;
    public virtual void Init(SupplyEnv _parent)
    {
        m_time = 0f;
        timing = false;
        parent = _parent;
        parent.UpdateSupplyData(parent.report);
    }
    public override void Update()
    {
        // A Timeout of -1 turns the ack timeout off.
        if (timing && (SupplyConfig.Timeout != -1))
        {
            m_time += GameService.deltaTime;
            if (m_time > SupplyConfig.Timeout)
            {
                Shell.LogWarning_Game(LogType.Log_GameProc, parent.userid, "{0}超时，已切换至空闲状态", Utility.GetSupplyID(parent.userid));
                parent.SetStatus(typeof(SupplyIdleStatus));
            }
        }
    }

    // Leaves the station: the status stops updating and its OnDestroy runs.
    public void DestroySelf()
    {
        Destroy(this);
    }

    protected void StartProtoAckTiming()
    {
        m_time = 0;
        timing = true;
    }

    protected void StopProtoAckTiming()
    {
        timing = false;
        m_time = 0;
    }

    public void SendProtoForStuInterface()
    {
        int channel_id = 0;
        byte supply_id = 0;
        byte supply_status = 0;
        // Stations 32 and 33 go on channel 192 as supplies 1 and 2, stations 34 and 35 on channel
        // 193; any other id keeps 0 for both.
        if (32 == parent.userid)
        {
            supply_id = 1;
            channel_id = 192;
        }
        if (33 == parent.userid)
        {
            supply_id = 2;
            channel_id = 192;
        }
        if (34 == parent.userid)
        {
            supply_id = 1;
            channel_id = 193;
        }
        if (35 == parent.userid)
        {
            supply_id = 2;
            channel_id = 193;
        }
        // States other than Idle, Freed and OpenExport, such as CloseExport or Reloading, report
        // 0.
        if (SupplyStatus.Idle == state)
            supply_status = 0;
        if (SupplyStatus.Freed == state)
            supply_status = 1;
        if (SupplyStatus.OpenExport == state)
            supply_status = 2;
        StudentInterface.SendSupplyEnvStatus(channel_id, supply_id, parent.maker, supply_status, (byte)parent.makeFreedNum);
    }
}
