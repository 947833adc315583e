using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices;
using System.Threading;

/// <summary>
/// Ensures only one copy of the program runs, using a named system mutex.
/// </summary>
public class SingleProcess
{
	private Mutex m_mutex;
	/// <summary>
	/// The static instance runs the check when the class is first used.
	/// </summary>
	public static SingleProcess singleProcess = new SingleProcess ();

	public SingleProcess ()
	{
		SingleFilter ();
	}
	private void SingleFilter ()
	{
		bool flag = false;
		// The out flag is true only if this call created the mutex; if another process already
		// holds "SelvaVelUI", the warning is logged and the process exits with code 0.
		m_mutex = new Mutex (true,"SelvaVelUI",out flag);
		if (!flag)
		{
			Debug.LogError ("SelvaVelUI Already Exist");
			System.Environment.Exit (0);
		}
	}

	/// <summary>
	/// Windows-only native calls; the program needs Kernel32.dll and User32.dll to be available.
	/// </summary>
	[DllImport ("Kernel32.dll")]
	public static extern int ExitProcess (uint code);

	//提示框
	[DllImport ("User32.dll", CharSet = CharSet.Unicode)]
	public static extern int MessageBoxW (int hwnd, string text, string title, uint uType);
}
