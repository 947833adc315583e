/*
 * Unity component that drives the client from the main thread. Start creates the singletons,
 * Update retries the login connection and dispatches queued main-loop events each frame, and
 * OnDestroy stops the worker threads. Handlers registered on MainLoop therefore run inside Update.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    private EventLoop m_mainLoop;
    //GameData
    private DataManager m_data;

    private float m_time;
    // Use this for initialization
    void Start()
    {
        // The getters run to create each singleton. NetManager registers on ThreadPool.MainLoop,
        // so it comes after ThreadPool, and DestIPConfig throws here if its file is missing.
        SingleProcess singlePro = SingleProcess.singleProcess;

        m_data = DataManager.Instance;
        ThreadPool threadpool = ThreadPool.Instance;
        EventLoop mainloop = ThreadPool.MainLoop;
        EventLoop netloop = ThreadPool.NetLoop;

        m_mainLoop = mainloop;

        NetManager netmanager = NetManager.Instance;

        RobotManager robotmanager = RobotManager.Instance;

        DestIPConfig config = DestIPConfig.Instance;

    }

    void Update()
    {
        if (m_data.LoginStatus != DataManager.LOGIN_STATUS_LOGINED)
        {
            m_time += Time.deltaTime;
            if (m_time >= 3f)
            {   
                // 如果链接不到就每3秒发送请求
                // Connect Login Server                
                NetManager.Instance.Connect(DestIPConfig.Instance.DestServerIP,  DataManager.LOGIN_PORT);
                Debug.LogFormat("请求登录服务器:{0}:{1}",DestIPConfig.Instance.DestServerIP,  DataManager.LOGIN_PORT);
                // Subtracting keeps the overshoot; 3.02 s leaves 0.02 s toward the next attempt.
                m_time -= 3f;
            }
        }

        KeyInput.PostKeyEvents();

        DoMessageLoop();        
    }

    private void OnDestroy()
    {
        ThreadPool.Instance.ExitAllSubThread();
        Debug.Log("GameManager OnDestroy");
    }

    //===================Message Loop==========
    void DoMessageLoop()
    {
        while (true)
        {
            // Drains until the queue is empty, so events that handlers post during this pass are
            // dispatched in the same frame.
            BaseEvent ev = m_mainLoop.GetMessage();
            if (ev == null)
                break;
            m_mainLoop.SendMessage(ev);
        }
    }
}
