/*
 * Base for objects that live inside one service. The constructor finds the service by id and
 * registers the object with its update loop, which returns InnerID. Destroy marks the object, runs
 * OnDestroy and unregisters it. The event and protocol helpers pass straight on to that same
 * service, so they depend on it having been found at construction.
 */
using System;

/// <summary>
/// 服务对象：构造时注册到所属服务的UpdateLoop，由该服务线程调用Start/Update，
/// 事件处理函数注册在所属服务的EventLoop中
/// </summary>
public class ServiceObject
{
    public int InnerID;
    public bool m_started = false;
    public bool m_destroyed = false;
    public bool m_enable = true;

    protected int m_serviceID;
    protected BaseService m_service;

    /// <summary>
    /// If no service has this id, m_service stays null and InnerID stays 0. The object is then
    /// never updated, and AddEvent, RemoveEvent, SendEvent and PostProto dereference the null
    /// service.
    /// </summary>
    public ServiceObject(int serviceId)
    {
        m_serviceID = serviceId;
        m_service = BaseService.Find(serviceId);
        if (m_service != null)
            InnerID = m_service.m_updloop.RegisterGameObject(this);
    }

    public virtual void Start() { }

    public virtual void Update() { }

    public virtual void OnDestroy() { }

    public static void Destroy(ServiceObject obj)
    {
        // m_destroyed is set before OnDestroy runs. A second Destroy call, even one made from
        // inside OnDestroy, therefore returns at once, so OnDestroy runs at most once.
        if (obj == null || obj.m_destroyed)
            return;
        obj.m_destroyed = true;
        obj.OnDestroy();
        if (obj.m_service != null)
            obj.m_service.m_updloop.RemoveGameObject(obj);
    }

    /// <summary>
    /// Only flips m_enable; the object stays registered in the update loop.
    /// </summary>
    public static void SetActive(ServiceObject obj, bool active)
    {
        obj.m_enable = active;
    }

    //所属服务上一帧的时长（秒）
    public float deltaTime
    {
        get
        {
            switch (m_serviceID)
            {
                case Const.GameService: return GameService.deltaTime;
                case Const.GateService: return GateService.deltaTime;
                case Const.OBService: return OBService.deltaTime;
                case Const.ChatService: return ChatService.deltaTime;
                // An object whose service id matches none of the four services gets a fixed 0.02
                // s, as if running at 50 frames per second.
                default: return 0.02f;
            }
        }
    }

    /// <summary>
    /// handler为具体事件类型的处理函数（方法组或Action&lt;T&gt;），EventLoop以DynamicInvoke调用
    /// </summary>
    public void AddEvent(int id, Delegate handler)
    {
        m_service.AddEvent(id, handler);
    }

    public void RemoveEvent(int id, Delegate handler)
    {
        m_service.RemoveEvent(id, handler);
    }

    //id为服务ID或事件ID，见BaseService.Route
    public void PostEvent(int id, BaseEvent ev)
    {
        BaseService.Route(id, ev, m_service);
    }

    //同步执行本服务中的处理函数
    public void SendEvent(BaseEvent ev)
    {
        m_service.SendEvent(ev);
    }

    public void PostProto(SendProtoEvent ev)
    {
        m_service.PostProto(ev);
    }

    //userid缺省为199（ServerUI与MC）；len不影响编码（按结构体整体发送）
    public void PostProto(int protoid, object proto, int userid = UserID.SERVERUI_ALL, int len = 0)
    {
        SendProtoEvent ev = new SendProtoEvent(protoid, userid);
        ev.proto = proto;
        PostProto(ev);
    }

    //机器人V1协议可靠发送（带seq，由Retransmis重传）
    public void PostUDPReliableProto(int protoid, object proto, int userid)
    {
        SendProtoEvent ev = new SendProtoEvent(protoid, userid);
        ev.proto = proto;
        ev.bUDPReliable = true;
        PostProto(ev);
    }
}
