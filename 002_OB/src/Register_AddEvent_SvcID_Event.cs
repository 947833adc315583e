/// <summary>
/// Event with id Register_AddEvent_SvcID carrying a protoid and svcid pair, both 0 by default, with
/// userid left at 0.
/// </summary>
public class Register_AddEvent_SvcID_Event : BaseEvent
{
    public Register_AddEvent_SvcID_Event() : base(EventDef.Register_AddEvent_SvcID) { }
    public int protoid = 0;
    public int svcid = 0;
}
