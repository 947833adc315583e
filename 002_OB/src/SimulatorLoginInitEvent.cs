/// <summary>
/// Event raised under EventDef.SimulatorLoginInit for one user id, carrying no other data.
/// </summary>
public class SimulatorLoginInitEvent : BaseEvent
{
    public SimulatorLoginInitEvent(int _userid) : base(EventDef.SimulatorLoginInit, _userid)
    {
        ;
    }
}
