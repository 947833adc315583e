using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// The map's ground lights and base devices show what the server syncs of them.
[Collection("ui session")]
public class FieldLightsTest
{
    readonly UiSession ui;

    public FieldLightsTest(UiSession session) { ui = session; }

    [Fact]
    public void GroundLightsAndBaseShellShowTheirState()
    {
        // The ten ground lights answer the server through the device stand-in.
        ui.WaitShow("MainUI/Map/groundLights", "isOnline (0) <iconOnline>\n  isOnline (1) <iconOnline>\n  isOnline (2) <iconOnline>\n  isOnline (3) <iconOnline>\n  isOnline (4) <iconOnline>\n  isOnline (5) <iconOnline>\n  isOnline (6) <iconOnline>\n  isOnline (7) <iconOnline>\n  isOnline (8) <iconOnline>\n  isOnline (9) <iconOnline>");

        // The red base shell (8) logs in with its robot from a second device stand-in, on a port of its own.
        string dir = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "Device"));
        using Process shell = Process.Start(new ProcessStartInfo(Path.Combine(dir, "Device.exe"), "port=6001 8") { WorkingDirectory = dir, RedirectStandardOutput = true });
        try
        {
            ui.WaitShow("MainUI/Map/baseDev1", "onlineStatus <iconOnline>");
            ui.Click("MainUI/Map/baseDev1/OpenBaseDev");
            ui.WaitShow("MainUI/Map/baseDev1", "curStatusText: 正在展开");
        }
        finally
        {
            shell.Kill();
        }
    }
}
