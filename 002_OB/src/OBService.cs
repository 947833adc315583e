/*
 * Runs the service thread in 20 ms frames: update once, dispatch queued events until the frame
 * time is spent, then publish the measured frame length in seconds as deltaTime.
 */
using System.Diagnostics;
using System.Threading;
internal class OBService : BaseService
{
	public static float deltaTime = 0;

	OBServiceManager m_mgr = null;

	protected override void Awake()
	{
		base.Awake();
	}

	protected override void Start()
	{
		m_mgr = OBServiceManager.Instance;
		base.Start();
	}

	public override void OnCloseService()
	{
		ServiceObject.Destroy(m_mgr);
	}

	public override void RunUpdateLoop()
	{
		BaseEvent ev = null;
		Stopwatch sw = new Stopwatch();
		int interval = 20;
		while (true)
		{
			sw.Restart();
			m_updloop.Update();
			while (sw.ElapsedMilliseconds < interval)
			{
				ev = m_evloop.GetEvent();
				if (ev == null)
				{
					System.Threading.Thread.Sleep(1);
					//使CPU占用率降低
				}
				else
				{
					// An event with id 0 ends the loop and with it the thread.
					if (ev.id == 0)
					{
						Shell.LogErrorOnConsole("ev.id == 0, 线程正常退出");
						return;
					}
					m_evloop.SendEvent(ev);
				}
			}
			int waitTime = (int)sw.ElapsedMilliseconds;
			// An overrun is taken out of the next frame. For example, interval 20 with 23 ms
			// measured gives 17, and then 17 measured gives 20 again. Beyond interval+20,
			// deltaTime reports interval and the budget resets to 20.
			if (waitTime >= interval && waitTime <= interval + 20)
			{
				interval = interval - waitTime + 20;
			}
			else if (waitTime > interval + 20)
			{
				waitTime = interval;
				interval = 20;
			}
			deltaTime = waitTime / 1000.0f;
		}
	}
}
