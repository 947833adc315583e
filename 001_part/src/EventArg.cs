/*
 * Defines numbered events and EventLoop, a message queue paired with a handler table keyed by
 * event id. Producers on any thread call PostMessage, which enqueues under a lock. The consuming
 * thread drains the queue with GetMessage, either in Run or in its own loop, and SendMessage calls
 * the delegates registered for the event's id synchronously on that thread. Each event class fixes
 * its id in its constructor except RecvProtoEvent, which takes a protocol id, so protocol ids and
 * EventDef ids share one handler table.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;

public class BaseEvent
{
    /// <summary>
    /// Selects the handlers in EventLoop and cannot change after construction.
    /// </summary>
    public readonly int id;
    public BaseEvent(int _id)
    {
        id = _id;
    }
}

public class EventDef
{
    public static int SendProto = 301;

    public static int CMD_TEST = 1000;

    public static int EVD_QUIT_THREAD = 1001;
    public static int EVD_START_CONNECT = 1002;
    public static int EVD_CLOSE_CONNECT = 1005;
    public static int EVD_CONNECT_SUCCESS = 1006;
    public static int EVD_DISCONNECT_SUCCESS = 1007;
    public static int EVD_START_LISTEN_UDP = 1008;
    public static int EVD_STOP_LISTEN_UDP = 1009;

    public static int EVD_LOGIN = 110;
    public static int EVD_NETTHREADCONNECT_RESULT = 1011;

    public static int UI_LOGIN_STATUS = 1012;
    public static int EVD_PROTO_PACKAGE = 1013;
    public static int AddLog = 1100;
    public static int GameProgressNotify = 1101;
    public static int GMEventNotify = 1102;
    public static int NumberKey = 1103;
    public static int ExceptionUpdateNotify = 1104;
    public static int PowerSubpanelNotify = 1105;
}

public class EventLoop
{
    private Queue<BaseEvent> m_que;
    private System.Object m_lockObj;//消息锁对象

    /// <summary>
    /// Only the queue is under m_lockObj; registering and dispatching do not take the lock.
    /// </summary>
    private Dictionary<int, Delegate> m_dic;

    public EventLoop()
    {
        m_que = new Queue<BaseEvent>(200);
        m_lockObj = new object();
        m_dic = new Dictionary<int, Delegate>();
    }

    /// <summary>
    /// Adds to any existing handler as a multicast delegate, and Delegate.Combine throws if the new
    /// delegate's type differs from the one already stored for this id. A null delegate is ignored.
    /// </summary>
    public void RegisterMessage(int msgid, Delegate del)
    {
        if (del == null)
        {
            return;
        }

        if (m_dic.ContainsKey(msgid))
        {
            m_dic[msgid] = Delegate.Combine(m_dic[msgid], del);
        }
        else
        {
            m_dic.Add(msgid, del);
        }
    }

    /// <summary>
    /// Keeps the first handler for an id and silently ignores later ones.
    /// </summary>
    public void RegisterMessageNotRepeat(int msgid, Delegate del)
    {    
        if (del == null)
        {
            return;
        }

        if (m_dic.ContainsKey(msgid))
        {
            return;
        }
        else
        {
            m_dic.Add(msgid, del);
        }
    }

    /// <summary>
    /// Drops every handler combined under this id, not just one.
    /// </summary>
    public void RemoveMessage(int msgid)
    {
        if(m_dic.ContainsKey(msgid))
        {
            m_dic.Remove(msgid);
        }
    }

    /// <summary>
    /// DynamicInvoke passes ev as the single argument, so a handler declared for a subclass, such
    /// as Action&lt;ConnectSuccessEvent&gt;, must only receive events of that type or it throws. An
    /// exception inside a handler arrives wrapped in TargetInvocationException. Returns true
    /// whether or not any handler ran.
    /// </summary>
    public bool SendMessage(BaseEvent ev)
    {
        if (m_dic.ContainsKey(ev.id))
        {
            m_dic[ev.id].DynamicInvoke(ev);
        }

        return true;
    }

    public bool SendMessage<T>(T ev) where T : BaseEvent
    {
        return SendMessage((BaseEvent)ev);
    }

    public bool PostMessage(BaseEvent ev)
    {
        lock (m_lockObj)
        {
            m_que.Enqueue(ev);
        }
        return true;
    }

    /// <summary>
    /// Returns null on an empty queue instead of waiting.
    /// </summary>
    public BaseEvent GetMessage()
    {
        lock (m_lockObj)
        {
            if (m_que.Count == 0)
            {
                return null;
            }
            return m_que.Dequeue();
        }
    }

    public void ClearMessageQueue()
    {
        lock (m_lockObj)
        {
            if (null != m_que && m_que.Count > 0)
            {
                m_que.Clear();
            }
        }
    }

    /// <summary>
    /// Works like GetMessage but leaves the event in the queue.
    /// </summary>
    public BaseEvent PeekMessage()
    {
        lock (m_lockObj)
        {
            if (m_que.Count == 0)
            {
                return null;
            }
            return m_que.Peek();
        }
    }


    /// <summary>
    /// Blocks the calling thread and polls every 10 ms when the queue is idle. A quit event ends
    /// the loop without being dispatched, and events queued behind it stay in the queue.
    /// </summary>
    public void Run()
    {
        while (true)
        {
            BaseEvent ev = GetMessage();
            if (ev == null)
            {
                System.Threading.Thread.Sleep(10);
                continue;
            }
            else if (ev.id == EventDef.EVD_QUIT_THREAD)
            {
                break;
            }
            else
            {
                SendMessage(ev);
            }
        }
    }
}

#region 事件参数
    
public class TestEvent : BaseEvent
{
    public TestEvent() : base(EventDef.CMD_TEST)
    {
        
    }
}

public class ProtoPackageEvent : BaseEvent
{

    public ushort cmd_id;
    public byte[] package;
    public ProtoPackageEvent() : base(EventDef.EVD_PROTO_PACKAGE)
    {
    }
}

public class QuitThreadEvent : BaseEvent
{
    public QuitThreadEvent() : base(EventDef.EVD_QUIT_THREAD)
    {
    }
}

public class SendProtoEvent : BaseEvent
{
    public readonly int protoid;
    public byte[] package;

    public SendProtoEvent(int _protoid) : base(EventDef.SendProto)
    {
        protoid = _protoid;
    }
}

public class StartConnectEvent : BaseEvent
{
    public string ipAddress;
    public int port;
    public StartConnectEvent() : base(EventDef.EVD_START_CONNECT)
    {
    }
}

public class CloseConnectEvent : BaseEvent
{
    public CloseConnectEvent() : base(EventDef.EVD_CLOSE_CONNECT)
    {
    }
}

public class StartListenUDPEvent : BaseEvent
{
    public StartListenUDPEvent() : base(EventDef.EVD_START_LISTEN_UDP)
    {
    }
}

public class StopListenUDPEvent : BaseEvent
{
    public StopListenUDPEvent() : base(EventDef.EVD_STOP_LISTEN_UDP)
    {
    }
}

public class ConnectSuccessEvent : BaseEvent
{
    public TcpClient tcpclient;
    public ConnectSuccessEvent() : base(EventDef.EVD_CONNECT_SUCCESS)
    {
    }
}

public class DisConnectSuccessEvent : BaseEvent
{
    public DisConnectSuccessEvent() : base(EventDef.EVD_DISCONNECT_SUCCESS)
    {
    }
}

public class RecvProtoEvent : BaseEvent
{
    /// <summary>
    /// Handlers cast this to the concrete reply type for their id.
    /// </summary>
    public object proto;
    public RecvProtoEvent(int _protoid) : base(_protoid)
    {
    }
}

public class LoginEvent : BaseEvent
{
    public LoginEvent() : base(EventDef.EVD_LOGIN)
    {

    }
}

public class UILoginStatusEvent : BaseEvent
{
    public string status;
    public UILoginStatusEvent() : base(EventDef.UI_LOGIN_STATUS)
    {
    }
}

public class NetThreadConnectResEvent : BaseEvent
{
    public IAsyncResult ar;
    public NetThreadConnectResEvent() : base(EventDef.EVD_NETTHREADCONNECT_RESULT)
    {        
        
    }
}

public class AddLogEvent : BaseEvent
{
    public string msg;
    public LogColor color;   
    public LogType type;

    public AddLogEvent() : base(EventDef.AddLog)
    {
    }
}

public class GameProgressNotify : BaseEvent
{
    public int curProgress;
    public bool isPause;

    public GameProgressNotify() : base(EventDef.GameProgressNotify){}
}

public class GMEventNotify : BaseEvent
{
    public GMEventNotify() : base(EventDef.GMEventNotify){}
}

public class NumberKeyEvent : BaseEvent
{
    public bool isPressed;
    public int number;

    public NumberKeyEvent() : base(EventDef.NumberKey){}
}

public class RobotExceptionNotifyEvent : BaseEvent
{
    public int robotID;
    public bool bException;

    public RobotExceptionNotifyEvent() : base(EventDef.ExceptionUpdateNotify){}
}

//能量机关系数开关
public class PowerSubpanelNotifyEvent : BaseEvent
{
    public bool isOpen;

    public PowerSubpanelNotifyEvent() : base(EventDef.PowerSubpanelNotify) { }
}
#endregion
