/// <summary>
/// Logout notify event for a user id; simulatorUserID and status stay 0 until set after
/// construction.
/// </summary>
public class SimulatorLogoutNotifyEvent : BaseEvent
{
    public int simulatorUserID;
    public int status;

    public SimulatorLogoutNotifyEvent(int _userid) : base(EventDef.SimulatorLogoutNotify, _userid)
    {
        ;
    }
}
