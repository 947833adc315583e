/// <summary>
/// 电梯网络对象
/// </summary>
public class ElevatorRersvcObject : ResvcObject
{
    public float time;
    /// <summary>
    /// Accumulator for the 200 ms status report. The interval is subtracted, so leftover time
    /// carries into the next report.
    /// </summary>
    private float m_heartBeatTime;


    /// <summary>
    /// Report proto built in Start and kept in step with RtData by the control handlers. Every
    /// heartbeat posts this same object to the area service.
    /// </summary>
    private ElevatorReport elevatorStatus;
    //构造
    public ElevatorRersvcObject(int uid) : base(uid)
    {
        rdata = new SvcElevatorNetData();
        ObjectType = (int)NetObjectType_Def.Elevator;   //电梯对象
    }
    public SvcElevatorNetData RtData
    {
        get
        {
            return (SvcElevatorNetData)rdata;
        }
        set
        {
            rdata = value;
        }
    }
    //开始
    public override void Start()
    {
        // All nine elevators start off in both the report and the synced data. elevatorStatus only
        // exists after Start, and both the heartbeat and the control handlers use it.
        elevatorStatus = new ElevatorReport();
        elevatorStatus.error = (int)error_areaTogether.none;
        elevatorStatus.elevator_0 = (int)ElevatorStatus.off;
        elevatorStatus.elevator_1 = (int)ElevatorStatus.off;
        elevatorStatus.elevator_2 = (int)ElevatorStatus.off;
        elevatorStatus.elevator_3 = (int)ElevatorStatus.off;
        elevatorStatus.elevator_4 = (int)ElevatorStatus.off;
        elevatorStatus.elevator_5 = (int)ElevatorStatus.off;
        elevatorStatus.elevator_6 = (int)ElevatorStatus.off;
        elevatorStatus.elevator_7 = (int)ElevatorStatus.off;
        elevatorStatus.elevator_8 = (int)ElevatorStatus.off;

        RtData.elevator_0 = (int)ElevatorStatus.off;
        RtData.elevator_1 = (int)ElevatorStatus.off;
        RtData.elevator_2 = (int)ElevatorStatus.off;
        RtData.elevator_3 = (int)ElevatorStatus.off;
        RtData.elevator_4 = (int)ElevatorStatus.off;
        RtData.elevator_5 = (int)ElevatorStatus.off;
        RtData.elevator_6 = (int)ElevatorStatus.off;
        RtData.elevator_7 = (int)ElevatorStatus.off;
        RtData.elevator_8 = (int)ElevatorStatus.off;
        base.Start();
    }

    public override void Update()
    {
        DoHeartBeat();
        base.Update();
    }

    //自然心跳事件，
    void DoHeartBeat()
    {
        m_heartBeatTime += GameService.deltaTime;
        // At most one report is sent per Update. A frame longer than 0.2 s leaves a backlog that
        // fires again on following frames until it drops below 0.2.
        if (m_heartBeatTime >= 0.2f)
        {
            m_heartBeatTime -= 0.2f;

            //发送状态上报
            RecvProtoEvent recvEv = new RecvProtoEvent(ProtoDef.ElevatorReport, userid);
            recvEv.proto = elevatorStatus;
            PostEvent(ServiceObjectType.SVC_AREA, recvEv);
        }
    }

    //模拟电梯开关控制命令——单个控制
    public void OnProtoElevatorControlSingle(ElevatorControl_Single proto)
    {
        // Indices outside 0 to 8 are dropped without a reply or log. A valid index writes the same
        // control value into the report and the synced data; for example, index 3 with control c
        // sets elevator_3 to c in both.
        if (proto.index < 0 || proto.index > 8)
            return;
        switch (proto.index)
        {
            case 0:
                elevatorStatus.elevator_0 = proto.control; RtData.elevator_0 = proto.control;
                break;
            case 1:
                elevatorStatus.elevator_1 = proto.control; RtData.elevator_1 = proto.control;
                break;
            case 2:
                elevatorStatus.elevator_2 = proto.control; RtData.elevator_2 = proto.control;
                break;
            case 3:
                elevatorStatus.elevator_3 = proto.control; RtData.elevator_3 = proto.control;
                break;
            case 4:
                elevatorStatus.elevator_4 = proto.control; RtData.elevator_4 = proto.control;
                break;
            case 5:
                elevatorStatus.elevator_5 = proto.control; RtData.elevator_5 = proto.control;
                break;
            case 6:
                elevatorStatus.elevator_6 = proto.control; RtData.elevator_6 = proto.control;
                break;
            case 7:
                elevatorStatus.elevator_7 = proto.control; RtData.elevator_7 = proto.control;
                break;
            case 8:
                elevatorStatus.elevator_8 = proto.control; RtData.elevator_8 = proto.control;
                break;
        }
    }
    //模拟电梯开关控制命令——全部控制
    public void OnProtoElevatorControlAll(ElevatorControl_All proto)
    {
        // Only the overall state field takes the command value. The nine per-elevator values in
        // RtData are refreshed from whatever elevatorStatus already holds, narrowed to byte.
        elevatorStatus.state = proto.control;
        RtData.elevator_0 = (byte)elevatorStatus.elevator_0;
        RtData.elevator_1 = (byte)elevatorStatus.elevator_1;
        RtData.elevator_2 = (byte)elevatorStatus.elevator_2;
        RtData.elevator_3 = (byte)elevatorStatus.elevator_3;
        RtData.elevator_4 = (byte)elevatorStatus.elevator_4;
        RtData.elevator_5 = (byte)elevatorStatus.elevator_5;
        RtData.elevator_6 = (byte)elevatorStatus.elevator_6;
        RtData.elevator_7 = (byte)elevatorStatus.elevator_7;
        RtData.elevator_8 = (byte)elevatorStatus.elevator_8;
    }
}
