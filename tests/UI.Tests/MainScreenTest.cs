/*
 * Builds the host's scene in this process with no server, runs 30 frames, and checks the main
 * screen's dump for the version, each widget clone and the R1–R8 and B1–B8 robot rows, failing if
 * anything printed an exception.
 */
using System;
using System.IO;
using Xunit;

public class MainScreenTest
{
    // With no server to log in to, the host still builds the whole main screen from the scripts.
    [Fact]
    public void HostBuildsMainScreenWithoutServer()
    {
        var errors = new StringWriter();
        TextWriter stderr = Console.Error;
        // Standard error goes to a buffer so exception text from building or framing can be
        // asserted absent.
        Console.SetError(errors);
        string screen;
        try
        {
            SelvaVelUIHost.BuildScene();
            for (int i = 0; i < 30; i++) SelvaVelUIHost.Frame(SelvaVelUIHost.FrameTime);
            screen = SelvaVelUIHost.Show("MainUI");
        }
        finally
        {
            SelvaVelUIHost.Shutdown();
            Console.SetError(stderr);
        }

        Assert.DoesNotContain("Exception", errors.ToString());
        Assert.Contains("version: 5.0.0.12", screen);
        foreach (string widget in new[] { "GameProgressWidget", "RedTeamInfoWidget", "BlueTeamInfoWidget", "GameControlWidget", "EnvDevWidget", "GameModeBtn", "GameSetBtn" })
            Assert.Contains(widget + "(Clone)", screen);
        for (int id = 1; id <= 8; id++)
        {
            // The trailing newline makes each id match whole, not as the start of a longer id.
            Assert.Contains("robot_id: R" + id + "\n", screen);
            Assert.Contains("robot_id: B" + id + "\n", screen);
        }
    }
}
