/*
 * Base for a background thread bound to one EventLoop; construction starts it running WorkerProc,
 * which subclasses such as NetThread override.
 */
using System.Threading;

public class WorkerThread
{
	protected WorkerThread(EventLoop loop)
	{
		m_loop = loop;
		InitThread();
	}

    //退出Thread
	public void ExitThreadAsync()
	{
		m_loop.PostMessage(new QuitThreadEvent());
	}

    //读取消息队列中的消息并Invoke
	protected virtual void WorkerProc()
	{
		m_loop.Run();
	}

    //初始化线程并启动
	protected void InitThread()
	{
		m_thread = new Thread(WorkerProc);
		m_thread.IsBackground = true;
		m_thread.Start();
	}

	protected EventLoop m_loop;
	protected Thread m_thread;
}
