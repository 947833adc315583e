/*
 * Drives the launcher form against real processes named ServerLog, ServerMap, Server and
 * SelvaVelUI, and checks its title, version labels and start buttons. The ids of those processes
 * that already run are noted before the form opens, so Count and Stop deal only with copies
 * started during a test. Pump runs the message loop so that the form's timer can refresh the
 * buttons between actions. Dispose closes the form and kills each copy that was started, waiting
 * for the server's port first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SelvaVelStart;
using Xunit;

public class LauncherTests : IDisposable
{
	/// <summary>
	/// Field initializers run before the constructor shows the form, so this snapshot holds only
	/// the processes that existed before the test.
	/// </summary>
	private readonly HashSet<int> before = new HashSet<int>(new[] { "ServerLog", "ServerMap", "Server", "SelvaVelUI" }.SelectMany(Ids));

	private readonly Form1 form = new Form1();

	private static IEnumerable<int> Ids(string name)
	{
		return Process.GetProcessesByName(name).Select(p => p.Id);
	}

	private T Field<T>(string name)
	{
		// This reads a private instance field of the form by name; a name that is not there gives
		// a NullReferenceException from GetValue.
		return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.form);
	}

	// Lets the form's 500 ms timer tick.
	private void Pump(int ms = 1500)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (watch.ElapsedMilliseconds < ms)
		{
			Application.DoEvents();
			Thread.Sleep(20);
		}
	}

	private static void WaitForPort(int port)
	{
		Stopwatch watch = Stopwatch.StartNew();
		while (watch.ElapsedMilliseconds < 15000)
		{
			try
			{
				// The first successful connect returns; after 15 seconds with no listener the loop
				// simply ends and the caller goes on.
				using (new System.Net.Sockets.TcpClient("127.0.0.1", port))
					return;
			}
			catch (System.Net.Sockets.SocketException)
			{
				Thread.Sleep(100);
			}
		}
	}

	private int Count(string name)
	{
		return Ids(name).Count(id => !this.before.Contains(id));
	}

	public LauncherTests()
	{
		this.form.Show();
	}

	private void Stop(string name)
	{
		foreach (Process p in Process.GetProcessesByName(name))
		{
			// Processes that ran before the test are left alone, as are copies that have already
			// exited.
			if (!this.before.Contains(p.Id) && !p.HasExited)
			{
				p.Kill();
				p.WaitForExit();
			}
		}
	}

	public void Dispose()
	{
		this.form.Close();
		this.Stop("ServerLog");
		this.Stop("ServerMap");
		// A server started here is stopped once it is up: its first start creates its database, which a stop
		// midway would leave without tables.
		if (this.Count("Server") > 0)
			WaitForPort(15862);
		this.Stop("Server");
		this.Stop("SelvaVelUI");
	}

	[Fact]
	public void ShowsMainVersionAsTitleAndEachProgramsVersion()
	{
		this.Pump();
		Assert.Equal("5.0.0.12", this.form.Text);
		Assert.Equal(PathConfig.ServerConfig.version, this.Field<Label>("labelServer").Text);
		Assert.Equal(PathConfig.ServerUIConfig.version, this.Field<Label>("labelUI").Text);
		Assert.Equal(PathConfig.ServerLogConfig.version, this.Field<Label>("labelLog").Text);
		Assert.Equal(PathConfig.ServerMapConfig.version, this.Field<Label>("labelMap").Text);
	}

	[Fact]
	public void ButtonIsEnabledOnlyWhileItsProgramIsNotRunning()
	{
		this.Pump();
		Assert.True(this.Field<Button>("btnMap").Enabled);
		Utility.StartProcess(PathConfig.ServerMapConfig.path, "ServerMap.exe");
		this.Pump();
		Assert.False(this.Field<Button>("btnMap").Enabled);
		// Start all stays enabled here because the other programs are still missing.
		Assert.True(this.Field<Button>("btnAll").Enabled);
		this.Stop("ServerMap");
		this.Pump();
		Assert.True(this.Field<Button>("btnMap").Enabled);
	}

	[Fact]
	public void StartButtonStartsMissingProgramOnce()
	{
		Button btnLog = this.Field<Button>("btnLog");
		btnLog.PerformClick();
		btnLog.PerformClick();
		// Counted at once: a second copy would soon exit, as it can't bind the port the first holds.
		Assert.Equal(1, this.Count("ServerLog"));
	}

	[Fact]
	public void StartAllStartsOnlyTheMissingPrograms()
	{
		this.Field<Button>("btnLog").PerformClick();
		this.Pump();
		this.Field<Button>("btnAll").PerformClick();
		Assert.Equal(1, this.Count("ServerLog"));
		Assert.Equal(1, this.Count("ServerMap"));
		Assert.Equal(1, this.Count("Server"));
		Assert.Equal(1, this.Count("SelvaVelUI"));
	}
}
