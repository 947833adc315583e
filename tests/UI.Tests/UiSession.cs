using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The UI as the referee runs it: the server, the device stand-in, robot stand-ins and the SelvaVelUI host, each
// started from its out/ folder in a session of its own (setsid: the host's single-instance mutex is per session).
// The host is driven on its standard input (click, show, type, key) and its answers are read from its output.
public sealed class UiSession : IDisposable
{
    readonly List<Process> m_procs = new List<Process>();
    readonly List<string> m_ui = new List<string>();
    readonly List<string> m_server = new List<string>();
    readonly List<string> m_gs = new List<string>();
    Process m_host;
    Process m_gameSystem;
    bool m_gmOpen;

    public UiSession() : this(true) { }

    internal UiSession(bool devices, bool gameSystem = false)
    {
        try
        {
            if (gameSystem) m_gameSystem = Start("GameSystem", "", m_gs);
            Start("Server", "", m_server);
            Assert.True(Wait(m_server, "Networking Start", 20), "server did not start");
            if (devices)
            {
                Start("Device", "26 27 36", null); // the red lifts and flycat report from the start
                Start("Robot", "1 seconds=600 status:1,2,0", null);
            }
            m_host = Start("SelvaVelUI", "", m_ui);
            Assert.True(Wait(m_ui, "登录服务器成功.", 20), "UI did not log in");
        }
        catch
        {
            Dispose();
            throw;
        }
    }

    Process Start(string name, string args, List<string> lines)
    {
        string dir = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", name));
        var info = new ProcessStartInfo("setsid", Path.Combine(dir, name + ".exe") + " " + args)
        {
            WorkingDirectory = dir,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        Process p = Process.Start(info);
        p.OutputDataReceived += (s, e) => { if (e.Data != null && lines != null) lock (lines) lines.Add(e.Data); };
        p.ErrorDataReceived += (s, e) => { };
        p.BeginOutputReadLine();
        p.BeginErrorReadLine();
        m_procs.Add(p);
        return p;
    }

    static bool Wait(List<string> lines, string text, int seconds, int from = 0)
    {
        var sw = Stopwatch.StartNew();
        while (sw.Elapsed.TotalSeconds < seconds)
        {
            lock (lines) if (lines.Skip(from).Any(l => l.Contains(text))) return true;
            Thread.Sleep(50);
        }
        return false;
    }

    // The tournament system goes away once the server has asked it for the schedule (the match id).
    public void StopGameSystem()
    {
        Assert.True(Wait(m_gs, "schedule", 10), "no schedule asked");
        m_gameSystem.Kill(true);
        m_gameSystem.WaitForExit(5000);
    }

    public string ServerOutput { get { lock (m_server) return string.Join("\n", m_server); } }
    public string UiOutput { get { lock (m_ui) return string.Join("\n", m_ui); } }

    // Runs one host command and gives what it printed (an unknown command marks the end of the answer).
    public string Run(string command)
    {
        int from;
        lock (m_ui) from = m_ui.Count;
        m_host.StandardInput.WriteLine(command);
        m_host.StandardInput.WriteLine("?");
        var sw = Stopwatch.StartNew();
        while (sw.Elapsed.TotalSeconds < 5)
        {
            lock (m_ui)
            {
                int end = m_ui.FindIndex(from, l => l.StartsWith("commands:"));
                if (end >= 0) return string.Join("\n", m_ui.Skip(from).Take(end - from));
            }
            Thread.Sleep(20);
        }
        return "";
    }

    public string Show(string path) { return Run("show " + path); }

    public void Click(string path) { Assert.Contains("clicked " + path, Run("click " + path)); }

    // Clicks the button and confirms the dialog it opens, which must ask this.
    public void ClickConfirm(string path, string question)
    {
        Click(path);
        Assert.Contains("messagePro: " + question, Show("ConfirmWidget(Clone)"));
        Click("ConfirmWidget(Clone)/btn_confirm");
    }

    // Types a command in the GM console (opened with the back quote when closed).
    public void Gm(string command)
    {
        if (!m_gmOpen)
        {
            Run("key BackQuote");
            // The console listens from its first frame on.
            WaitShow("MainUI/GMWidget(Clone)", "inputField");
            Thread.Sleep(200);
        }
        m_gmOpen = true;
        Assert.Contains("typed", Run("type MainUI/GMWidget(Clone)/inputField " + command));
    }

    // Closes the GM console (while it is open, the number keys are left to it).
    public void CloseGm()
    {
        if (m_gmOpen) Run("key BackQuote");
        m_gmOpen = false;
        WaitShow("MainUI/GMWidget(Clone)", "no object");
    }

    // Waits until what the path shows holds the text, and gives it.
    public string WaitShow(string path, string text, int seconds = 8)
    {
        string shown = "";
        var sw = Stopwatch.StartNew();
        while (sw.Elapsed.TotalSeconds < seconds)
        {
            shown = Show(path);
            if (shown.Contains(text)) return shown;
            Thread.Sleep(200);
        }
        Assert.Fail("'" + text + "' not in " + path + ":\n" + shown);
        return shown;
    }

    // The count of server lines so far, to wait for a line after it.
    public int ServerMark { get { lock (m_server) return m_server.Count; } }

    public bool WaitServer(string text, int seconds, int from = 0) { return Wait(m_server, text, seconds, from); }

    public void Dispose()
    {
        foreach (Process p in m_procs)
        {
            try { p.Kill(true); p.WaitForExit(5000); } catch (InvalidOperationException) { }
        }
    }
}

[CollectionDefinition("ui session")]
public class UiSessionCollection : ICollectionFixture<UiSession> { }
