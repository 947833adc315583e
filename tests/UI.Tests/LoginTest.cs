using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using Xunit;

// The UI logs in to the server through its own NetManager: the server and the host SelvaVelUI run as their own
// programs, each from its out/ folder. Each starts in a session of its own (setsid): the host tests run the UI in this
// process, which then holds the UI's single-instance mutex "SelvaVelUI", named per session.
public class LoginTest
{
    static Process Start(string name, BlockingCollection<string> lines)
    {
        string dir = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", name));
        var info = new ProcessStartInfo("setsid", Path.Combine(dir, name + ".exe"))
        {
            WorkingDirectory = dir,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        Process p = Process.Start(info);
        p.OutputDataReceived += (s, e) => { if (e.Data != null) lines?.Add(e.Data); };
        p.ErrorDataReceived += (s, e) => { };
        p.BeginOutputReadLine();
        p.BeginErrorReadLine();
        return p;
    }

    static bool WaitFor(BlockingCollection<string> lines, string text, int seconds)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        string line;
        while (lines.TryTake(out line, end - DateTime.Now > TimeSpan.Zero ? end - DateTime.Now : TimeSpan.Zero))
            if (line.Contains(text)) return true;
        return false;
    }

    [Fact]
    public void UiLogsInFollowsTheServerAndASecondIsRefused()
    {
        var uiOut = new BlockingCollection<string>();
        var secondOut = new BlockingCollection<string>();
        Process server = Start("Server", null);
        Process ui = Start("SelvaVelUI", uiOut);
        Process second = null;
        try
        {
            // Login ack 0.
            Assert.True(WaitFor(uiOut, "登录服务器成功.", 30));
            // FirstSync put the match stage on the match bar.
            bool ready = false;
            for (int i = 0; i < 5 && !ready; i++)
            {
                ui.StandardInput.WriteLine("show MainUI/GameProgressWidget(Clone)");
                ready = WaitFor(uiOut, "statusText: Ready", 1);
            }
            Assert.True(ready);
            // A second UI (in a session of its own, past the mutex) logs in as ServerUI too: the server answers ack 1 on
            // the session of that id and closes the second link, which never logs in.
            second = Start("SelvaVelUI", secondOut);
            Assert.True(WaitFor(uiOut, "服务器已经存在该用户.", 10));
            Assert.False(WaitFor(secondOut, "登录服务器成功.", 4));
            // The UI drops a link that sends no ServerSync for 3 s: the first stays up.
            Assert.False(WaitFor(uiOut, "Disconnect Server", 4));
        }
        finally
        {
            second?.Kill(true);
            ui.Kill(true);
            server.Kill(true);
        }
    }
}
