/*
 * Routes events to handlers by integer id. Handlers live in an array indexed by id, and several
 * handlers for one id are merged into one multicast delegate. PostEvent and GetEvent share a lock
 * on the queue, so producers can post while Run drains the queue. Run polls the queue, sleeps a
 * millisecond when it is empty and passes each event to SendEvent, which logs any exception
 * instead of ending the loop.
 */
using System;
using System.Collections.Generic;
using System.Threading;

public class EventLoop
{
    public const int MAX_QUE_EVENT_NUM = 1000;
    private Object m_lock = new object();

    public Queue<BaseEvent> queEvent = new Queue<BaseEvent>(MAX_QUE_EVENT_NUM);
    protected Delegate[] m_funArr = new Delegate[EventDef.MAX_EVENTID];

    public EventLoop() { }

    public void AddEvent(int id, Delegate del)
    {
        if (m_funArr[id] == null)
        {
            m_funArr[id] = del;
        }
        else
        {
            m_funArr[id] = Delegate.Combine(m_funArr[id], del);
        }
    }

    public void RemoveEvent(int id, Delegate del)
    {
        if (m_funArr[id] != null)
        {
            // Delegate.Remove returns null once the last handler is gone, so GetAllEvents then
            // leaves this id out.
            m_funArr[id] = Delegate.Remove(m_funArr[id], del);
        }
    }

    public void RemoveAllEvent(int id)
    {
        if (m_funArr[id] != null)
        {
            m_funArr[id] = null;
        }
    }

    public void PostEvent(BaseEvent ev)
    {
        lock (m_lock)
        {
            queEvent.Enqueue(ev);
            // Only a log line is written here: the event is already queued and Queue grows past
            // its initial capacity, so nothing is dropped.
            if (queEvent.Count >= MAX_QUE_EVENT_NUM)
            {
                Shell.LogErrorOnConsole("Queue is Full");
            }
        }
    }

    public BaseEvent GetEvent()
    {
        lock (m_lock)
        {
            if (queEvent.Count > 0)
            {
                return queEvent.Dequeue();
            }
        }
        return null;
    }

    public void SendEvent(BaseEvent ev)
	{
		try
		{
			if (m_funArr[ev.id] != null)
			{
				// DynamicInvoke passes ev as the single argument, so every handler must take one
				// parameter that accepts the event; a mismatch throws and is caught below.
				m_funArr[ev.id].DynamicInvoke(ev);
			}
		}
		catch (Exception e)
		{
			if (ev != null)
			{
				Shell.LogError_Debug(LogType.Log_Debug, 0, "事件ID : " + ev.id);
			}
			Utility.PrintException(e);
		}
	}

    //获取所有的事件
    public int[] GetAllEvents()
    {
        List<int> events = new List<int>();

        for (int i = 0; i < m_funArr.Length; i++)
        {
            if (m_funArr[i] != null)
                events.Add(i);
        }
        return events.ToArray();
    }

    public void Run()
	{
		BaseEvent ev = null;
		// This loop never returns, so it holds the calling thread for good.
		while (true)
		{
			ev = GetEvent();
			if (ev == null)
			{
				Thread.Sleep(1);
				continue;
			}

			// Events with id 0 are dequeued and thrown away without being dispatched.
			if (ev.id == 0)
			{
				continue;
			}

			SendEvent(ev);
		}
	}
}
