/// <summary>
/// Lazily created singleton that starts HTTP preheating in Start. When the preheat-end event
/// arrives, it initialises the HTTP handler and then posts a new preheat-end event through
/// ServiceManager's service slot 2.
/// </summary>
internal class OBServiceManager : OBServiceObject
{
	private static OBServiceManager m_instance;
	public static OBServiceManager Instance
	{
		get
		{
			if (m_instance == null)
			{
				m_instance = new OBServiceManager();
			}

			return m_instance;
		}
	}

	public HttpHandler m_httpHandler = null;

    private OBServiceManager()
    {
        AddEvent(EventDef.PreheatEndNofity, OnHTTPHandlerPreheatEnd);
    }

    /// <summary>
    /// Relies on Start having created m_httpHandler before this event is handled.
    /// </summary>
    private void OnHTTPHandlerPreheatEnd(PreheatEndNotifyEvent obj)
    {
        Shell.LogSuc_Game(LogType.Log_GameProc,0, "HTTP 预热结束, 开始初始化网管服HTTP Handler");
        //等待服务器预热结束后, 在初始化时鉴权相关的东西
        m_httpHandler.InitHttpHandler();
        PreheatEndNotifyEvent ev = new PreheatEndNotifyEvent();
        ServiceManager.Instance.m_svcArr[2].PostEvent(2, ev);
    }

    public override void Start()
    {
		m_httpHandler = new HttpHandler();

		// 开始预热
		m_httpHandler.ManualPreheat();
	}
}
