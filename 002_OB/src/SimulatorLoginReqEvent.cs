/*
 * Login request event for a user id; channel stays null until assigned after construction.
 */
using DotNetty.Transport.Channels;

public class SimulatorLoginReqEvent : BaseEvent
{
    public IChannel channel;

    public SimulatorLoginReqEvent(int _userid) : base(EventDef.SimulatorLoginReq, _userid)
    {
        ;
    }
}
