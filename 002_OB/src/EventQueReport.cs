/*
 * Once per second of accumulated frame time, logs how many events are waiting in the queues of
 * services 2 and 1, which are labelled game and gate.
 */
using System;
using System.Collections.Generic;

public class EventQueReport : GameServiceObject
{
    private BaseService m_gameSvc;

    private BaseService m_gateSvc;

    private float m_time = 0;

    public override void Start()
    {
        m_gameSvc = ServiceManager.GetService(2);
        m_gateSvc = ServiceManager.GetService(1);
    }

    public override void Update()
    {
        m_time += GameService.deltaTime;
        // The test is strictly greater than 1, and the timer resets to 0, so any overshoot is
        // discarded.
        if (m_time > 1)
        {
            Shell.LogWarning_Debug(LogType.Log_GameProc, 0, "GameService Queue Count : " + m_gameSvc.m_evloop.queEvent.Count);
            Shell.LogWarning_Debug(LogType.Log_GameProc, 0, "GateService Queue Count : " + m_gateSvc.m_evloop.queEvent.Count);
            m_time = 0;
        }
    }
}
