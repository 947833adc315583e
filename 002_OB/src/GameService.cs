/*
 * Drives the service thread: each pass runs the update loop once, dispatches queued events until
 * the frame budget is spent, then sets the static deltaTime to the last frame's length. Start
 * creates the GameManager singleton before the base start runs.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using System.Threading;

public class GameService : BaseService
{
    public static float deltaTime = 0.0f;
    /// <summary>
    /// Extra milliseconds added to the next deltaTime, or taken from it if negative; the loop uses
    /// it for one frame and then resets it to zero.
    /// </summary>
    public static Int64 remedyDeltTimeMs = 0L;

    private GameManager m_mgr = null;

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        m_mgr = GameManager.Instance;

        base.Start();
    }

    public override void RunUpdateLoop()
    {
        BaseEvent ev = null;
        Stopwatch sw = new Stopwatch();
        int sleepTime = 20;
        while (true)
        {
            sw.Restart();

            m_updloop.Update();

            while (sw.ElapsedMilliseconds < sleepTime)
            {
                ev = m_evloop.GetEvent();
                if (ev == null)
                    Thread.Sleep(1);
                else
                {
                    // An event with id 0 is the stop signal: the loop returns and the thread ends.
                    if (ev.id == 0)
                    {
                        Shell.LogErrorOnConsole("ev.id == 0, 线程正常退出");
                        return;
                    }

                    m_evloop.SendEvent(ev);
                }
            }

            int realSleep = (int)sw.ElapsedMilliseconds;
            // The inner loop only exits at or past the budget, so realSleep is at least sleepTime;
            // a small overshoot shortens the next budget, e.g. budget 20 and realSleep 25 give a
            // next budget of 15.
            if (realSleep >= sleepTime && realSleep <= sleepTime + 20)
            {
                sleepTime = sleepTime + 20 - realSleep;
            }
            else if (realSleep > sleepTime + 20)
            {
                // A frame running more than 20 ms past its budget reports only the budget as its
                // time, and the budget resets to 20.
                realSleep = sleepTime;
                sleepTime = 20;
            }

            // 如果游戏卡顿，则下一帧时间增加补偿
            if (remedyDeltTimeMs > 0)
            {
                deltaTime = (realSleep + remedyDeltTimeMs) / 1000.0f;
                remedyDeltTimeMs = 0;
            }
            else if (remedyDeltTimeMs < 0)
            {
                // Negative compensation is clamped so deltaTime never drops below zero, e.g.
                // realSleep 20 and remedy -30 give 0.
                deltaTime = (realSleep + remedyDeltTimeMs < 0 ? 0 : realSleep + remedyDeltTimeMs) / 1000.0f;
                remedyDeltTimeMs = 0;
            }
            else
            {
                deltaTime = (realSleep) / 1000.0f;
            }
        }
    }
}
