/*
 * Each service runs on its own thread. WorkProc calls Awake, Start, the frame loop and then
 * OnCloseService; an exception at any step ends the thread with a console log and skips
 * OnCloseService. Other threads reach a service through its event queue. Route picks the target by
 * service id, then by the gate's event-to-service table, then by a fallback, and the handlers then
 * run on the service's own thread.
 */
using System;
using System.Diagnostics;
using System.Threading;

/// <summary>
/// 服务基类：每个服务一个线程，线程中先Awake、Start，再循环执行UpdateLoop与事件队列，
/// 收到id为0的事件后退出循环并OnCloseService
/// </summary>
public class BaseService
{
    public int SvcID;
    public string SvcName;
    public Thread m_thread;
    public EventLoop m_evloop = new EventLoop();
    public UpdateLoop m_updloop = new UpdateLoop();

    protected virtual void Awake() { }

    protected virtual void Start() { }

    public virtual void Init() { }

    public virtual void OnCloseService() { }

    //线程入口
    public void WorkProc()
    {
        try
        {
            Awake();
            Start();
            RunUpdateLoop();
            OnCloseService();
        }
        catch (Exception e)
        {
            Shell.LogErrorOnConsole(SvcName + " 线程异常退出");
            Utility.PrintException(e);
        }
    }

    /// <summary>
    /// 20ms一帧：先Update所有对象，再在本帧剩余时间内处理事件
    /// </summary>
    public virtual void RunUpdateLoop()
    {
        BaseEvent ev = null;
        Stopwatch sw = new Stopwatch();
        // The 20 ms budget includes Update's own time, so an Update that takes 20 ms or more
        // leaves no event handled in that frame.
        while (true)
        {
            sw.Restart();
            m_updloop.Update();
            while (sw.ElapsedMilliseconds < 20)
            {
                ev = m_evloop.GetEvent();
                if (ev == null)
                {
                    Thread.Sleep(1);
                    continue;
                }
                // An event with id 0 stops the loop at once. Events still queued behind it are not
                // handled, and WorkProc goes on to OnCloseService.
                if (ev.id == 0)
                {
                    Shell.LogErrorOnConsole("ev.id == 0, 线程正常退出");
                    return;
                }
                m_evloop.SendEvent(ev);
            }
        }
    }

    //服务ID对应的服务，不是服务ID时返回null
    public static BaseService Find(int svcid)
    {
        if (svcid <= 0 || svcid >= ServiceManager.MAX_SERVICE)
            return null;
        return ServiceManager.Instance.m_svcArr[svcid];
    }

    /// <summary>
    /// id为服务ID（与事件自身ID不同）时投递给该服务；否则id为事件ID，
    /// 按事件ID投递给注册了该事件的服务（Gate的事件->服务表），无人注册时投递给fallback
    /// </summary>
    public static void Route(int id, BaseEvent ev, BaseService fallback)
    {
        // An id equal to the event's own id is read as an event id. For example, Route(5, ev with
        // id 5) skips Find and asks the gate table for event 5.
        BaseService svc = id != ev.id ? Find(id) : null;
        if (svc == null)
            svc = Find(GateManager.Instance.GetEventServiceID(ev.id));
        if (svc == null)
            svc = fallback;
        svc.m_evloop.PostEvent(ev);
    }

    public void PostEvent(int id, BaseEvent ev)
    {
        Route(id, ev, this);
    }

    /// <summary>
    /// 注册事件处理函数，并通知Gate该事件（或协议）由本服务处理
    /// </summary>
    public void AddEvent(int id, Delegate handler)
    {
        m_evloop.AddEvent(id, handler);

        // When the gate service is not in the service array, the handler is registered only
        // locally and the gate is not told.
        Register_AddEvent_SvcID_Event ev = new Register_AddEvent_SvcID_Event();
        ev.protoid = id;
        ev.svcid = SvcID;
        BaseService gate = Find(Const.GateService);
        if (gate != null)
            gate.m_evloop.PostEvent(ev);
    }

    public void RemoveEvent(int id, Delegate handler)
    {
        m_evloop.RemoveEvent(id, handler);
    }

    //同步执行，在调用者线程
    public void SendEvent(BaseEvent ev)
    {
        m_evloop.SendEvent(ev);
    }

    //协议统一交给Gate发送
    public void PostProto(SendProtoEvent ev)
    {
        Find(Const.GateService).m_evloop.PostEvent(ev);
    }
}
