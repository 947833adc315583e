/*
 * Holds the process-wide table of services indexed by ServiceID. It registers and initialises
 * them, then gives each one its own background thread running WorkProc. Init must come before Run,
 * since Run only starts the slots that are filled.
 */
using DotNetty.Transport.Channels;
using System.Threading;

/// <summary>
/// 服务管理器，多线程服务都存储于此
/// </summary>
public class ServiceManager
{
    public const int MAX_SERVICE = 100;

    ServiceManager()
    {
    }

    private static ServiceManager m_instance;

    public static ServiceManager Instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new ServiceManager();
            return m_instance;
        }
    }

    /// <summary>
    /// Reads m_instance directly, so Instance must have been read at least once first.
    /// </summary>
    public static BaseService GetService(int svcid)
    {
        return m_instance.m_svcArr[svcid];
    }


    public BaseService[] m_svcArr = new BaseService[MAX_SERVICE]; //所有需要创建线程的服务容器

    public void PreInit()
    {
        ConfigManager cfgMgr = ConfigManager.Instance;
    }

    public void Init()
    {
        AddService(ServiceID.Gate, new GateService());
        AddService(ServiceID.Game, new GameService());
        AddService(ServiceID.OBSystem, new OBService());
        AddService(ServiceID.SQL, new SQLService());
        AddService(ServiceID.Login, new LoginService());
        AddService(ServiceID.Chat, new ChatService());


        // Init runs in slot order, not registration order: Gate 1, Game 2, SQL 3, Login 4, Chat 5,
        // OBSystem 7.
        for ( int i = 0; i < m_svcArr.Length; i++)
        {
            if( m_svcArr[i] != null)
            {
                m_svcArr[i].Init();
            }
        }
    }


    public void AddService( int svcid, BaseService svc)
    {
        m_svcArr[svcid] = svc;
        svc.SvcID = svcid;
        // SvcName is the runtime class name, for example GateService.
        svc.SvcName = svc.GetType().Name;
    }

    public void Run()
    {  
        for (int i = 0; i < m_svcArr.Length; i++)
        {
            if (m_svcArr[i] != null)
            {
                Thread thread = new Thread(new ThreadStart(m_svcArr[i].WorkProc));
                m_svcArr[i].m_thread = thread;
                // Background threads do not keep the process alive on their own.
                thread.IsBackground = true;
                thread.Start();
            }
            
        }
    }

}
