/// <summary>
/// Carries a protocol id and its message object under the EventDef.SimutatorEnergySendProtoNotigy
/// event; the parameterless constructor passes no user id and leaves them 0 and null.
/// </summary>
public class SimuDeviceNotifyEvent : BaseEvent
{
    public int protoId;
    public System.Object proto;

    public SimuDeviceNotifyEvent() : base(EventDef.SimutatorEnergySendProtoNotigy)
    {
        ;
    }
    public SimuDeviceNotifyEvent(int _protoid, System.Object _proto,int _userid) : base(EventDef.SimutatorEnergySendProtoNotigy,_userid)
    {
        protoId = _protoid;
        proto = _proto;
    }
}
