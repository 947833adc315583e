/*
 * Defines login and session events for robots and clients; each fixes its EventDef id and userid,
 * RobotLoginReqEvent carries the robot's endpoint and identity numbers, and ClientLoginReqEvent
 * carries a DotNetty IChannel.
 */
using DotNetty.Transport.Channels;

/// <summary>
/// 用于机器人模块服务向主服务申请重连所需的Channel等数据
/// </summary>
public class RobotLoginReqEvent : BaseEvent
{
    public RobotLoginReqEvent(int _userid) : base(EventDef.RobotLoginReq, _userid) { }

    /// <summary>
    /// Null, with the three identity fields at 0, until the sender fills them.
    /// </summary>
    public System.Net.EndPoint endPoint = null;

    public byte robotType = 0;
    public uint robotIdentifier = 0;
    public uint robotVersion = 0;

}

public class RobotLoginCompleteEvent : BaseEvent
{
    public RobotLoginCompleteEvent(int _userid) : base(EventDef.RobotLoginComplete, _userid) { }
}

public class RobotLoginInitEvent : BaseEvent
{
    public RobotLoginInitEvent(int _userid) : base(EventDef.RobotLoginInit, _userid) { }

    public int type = 0;
}

public class ClientLoginInitEvent : BaseEvent
{
    public ClientLoginInitEvent(int _userid) : base(EventDef.ClientLoginInit, _userid) { }
}

// 机器人模块向主服务通知某个Session已从Manager中剔除
public class RemoveRobotSessionEvent : BaseEvent
{
    /// <summary>
    /// Id 407, while RemoveSessionEvent below uses 421.
    /// </summary>
    public RemoveRobotSessionEvent(int _userid) : base(EventDef.RemoveRobotSession, _userid) { }
}

// 机器人模块和图传端向主服务通知某个Session已从Manager中剔除
public class RemoveSessionEvent : BaseEvent
{
    public RemoveSessionEvent(int _userid) : base(EventDef.RemoveSession, _userid) { }
}

public class ClientLoginReqEvent : BaseEvent
{
    public ClientLoginReqEvent(int _userid) : base(EventDef.ClientLoginReq, _userid) { }

    /// <summary>
    /// Null by default until the sender assigns the channel.
    /// </summary>
    public IChannel channel = null;

}

public class ClientLoginCompleteEvent : BaseEvent
{
    public ClientLoginCompleteEvent(int _userid) : base(EventDef.ClientLoginComplete, _userid) { }
}
