/*
 * Runs from its own folder and registers the code-page encodings, then takes ServiceManager
 * through PreInit, Init and Run in that order and joins each non-null service's thread.
 */
using System;
using System.Text;

/// <summary>
/// 服务器入口：在存放配置的目录（程序所在目录）中启动各服务线程
/// </summary>
internal static class Program
{
    public static void Main(string[] args)
    {
        Environment.CurrentDirectory = AppContext.BaseDirectory;
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); //配置CSV为GB2312

        ServiceManager svcMgr = ServiceManager.Instance;
        svcMgr.PreInit();
        svcMgr.Init();
        svcMgr.Run();

        //服务线程为后台线程，主线程等待它们全部退出
        foreach (BaseService svc in svcMgr.m_svcArr)
        {
            if (svc != null)
                svc.m_thread.Join();
        }
    }
}
