/*
 * Process-wide registry of named EventLoops, held in a singleton created under a lock. Its
 * constructor makes the ui and net loops and starts the NetThread on the net loop. The static
 * MainLoop, NetLoop and PortLoop properties cache their loop on first use with double-checked
 * locking. ExitAllSubThread asks the net thread to stop.
 */
using System.Collections.Generic;
using System.Threading;

public class ThreadPool
{
    static ThreadPool m_ins = null;
	static object m_lockNew = new object();
	object m_lockDic;
	Dictionary<string, EventLoop> m_dic;

	WorkerThread m_netThread;


	private ThreadPool()
	{
		m_lockDic = new object();
		m_dic = new Dictionary<string, EventLoop>();
		InitThreadPool();
	}

	private void InitThreadPool()
	{
		EventLoop loop_UI = CreateMessageLoop("ui");
		EventLoop loop_net = CreateMessageLoop("net");

		m_netThread = new NetThread(loop_net);
	}

    //关闭所有子线程
	public void ExitAllSubThread()
	{
		m_netThread.ExitThreadAsync();
		// Posting the quit event only queues it; the 200 ms pause gives the worker time to close
		// its socket before the caller continues.
		Thread.Sleep(200);
	}

	public EventLoop CreateMessageLoop(string _name)
	{
		lock (m_lockDic)
		{
			// Each name can be registered once; a repeat returns null and leaves the first loop in
			// place.
			if (m_dic.ContainsKey(_name))
				return null;
			EventLoop loop = new EventLoop();
			m_dic.Add(_name, loop);
			return loop;
		}
	}

	public EventLoop GetMessageLoop(string _name)
	{
		// The indexer throws KeyNotFoundException for an unknown name, so PortLoop works only
		// after a port loop has been created through CreateMessageLoop.
		return m_dic[_name];
	}

    //单例模式
    public static ThreadPool Instance
    {
		get
		{
			if (m_ins == null)
			{
				lock (m_lockNew)
				{
					if (m_ins == null)
					{
						m_ins = new ThreadPool();
					}
				}
			}
			return m_ins;
		}
	}

    //主线程的消息队列
    static object m_lockMainLoop = new object();
    static EventLoop m_mainloop;

	public static EventLoop MainLoop
    {
		get
		{
			if (m_mainloop == null)
			{
				lock (m_lockMainLoop)
				{
					if (m_mainloop == null)
					{
						m_mainloop = Instance.GetMessageLoop("ui");
					}
				}
			}
			return m_mainloop;
		}
	}

	static object m_lockNetLoop = new object();
	static EventLoop m_netLoop;

	public static EventLoop NetLoop
	{
		get
		{
			if (m_netLoop == null)
			{
				lock (m_lockNetLoop)
				{
					if (m_netLoop == null)
					{
						m_netLoop = Instance.GetMessageLoop("net");
					}
				}
			}
			return m_netLoop;
		}
	}

    static object m_lockPortLoop = new object();
    static EventLoop m_portLoop;

    public static EventLoop PortLoop
	{
		get
		{
			if (m_portLoop == null)
			{
				lock (m_lockPortLoop)
				{
					if (m_portLoop == null)
					{
						m_portLoop = Instance.GetMessageLoop("port");
					}
				}
			}
			return m_portLoop;
		}
	}
}
