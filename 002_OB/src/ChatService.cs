/*
 * Runs a timed loop: each step calls the update loop once, dispatches queued events until the
 * step's interval ends, then sets the shared static deltaTime in seconds.
 */
using System.Threading;

public class ChatService : BaseService
{
    public static float deltaTime = 0;
    ChatManager m_mgr = null;

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        m_mgr = ChatManager.Instance;
        base.Start();
    }

    public override void RunUpdateLoop()
    {
        BaseEvent ev = null;

        System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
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
                    Thread.Sleep(1);
                    continue;
                }

                // An event with id 0 ends the loop and the thread running it.
                if (ev.id == 0)
                {
                    Shell.LogErrorOnConsole("ev.id == 0, 线程正常退出");
                    return;
                }

                m_evloop.SendEvent(ev);
            }
            int delta = (int)sw.ElapsedMilliseconds;

            // The inner loop exits only once elapsed reaches interval, so an overshoot shortens
            // the next step: interval 20, delta 23 gives 17.
            if (delta >= interval && delta <= interval + 20)
                interval = interval - delta + 20;
            else if (delta > interval + 20)
            {
                // A larger overshoot reports just the planned interval and resets it to 20.
                delta = interval;
                interval = 20;
            }

            deltaTime = delta / 1000f;
        }
    }
}
