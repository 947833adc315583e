using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

/// <summary>
/// The UI client's jobs: login, the syncs that follow, the GM console's answers.
/// </summary>
public class ClientTests
{
    [Fact]
    public void LoginGetsSyncsAndADuplicateIsRefused()
    {
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        {
            Assert.Equal(0u, ui.Login());
            ui.WaitFor<FirstSync>(ProtoDef.FirstSyncAck);
            ui.WaitFor<ServerBaseSync>(ProtoDef.ServerBaseSyncAck);

            // ServerSync every 0.1 s, team names every 3 s.
            ui.Clear();
            Thread.Sleep(1000);
            int syncs = ui.All<ServerSync>(ProtoDef.ServerSyncAck).Count;
            Assert.InRange(syncs, 7, 13);
            ui.WaitFor<TeamNameAndLogos>(ProtoDef.TeamNameAndLogoAck, null, 3500);

            // The refusal (result 1) is sent to the session of that id; the second connection is closed.
            using (UiClient again = new UiClient())
            {
                again.Login(false);
                ui.WaitFor<ClientLoginAck>(ProtoDef.LoginClientAck, a => a.result == 1);
                Thread.Sleep(800);
                Assert.False(again.Connected);
            }
            Assert.True(ui.Connected);
        }
    }

    [Fact]
    public void ModeSwitchWritesTheModeAndEndsTheServerWhichThenStartsInIt()
    {
        string modeFile = Path.Combine(Proc.OutRoot, "Server", "Config", "GameModeConfigPath.xml");
        string shipped = File.ReadAllText(modeFile);
        try
        {
            using (Proc server = Proc.StartServer())
            using (UiClient ui = new UiClient())
            {
                Assert.Equal(0u, ui.Login());
                Assert.Equal(GameModeType.STANDARD_MODE, ui.WaitFor<FirstSync>(ProtoDef.FirstSyncAck).gameMode);
                ui.Gm("-mode " + GameModeType.ICRA_MODE);
                Assert.True(server.WaitExit(5000));
                Assert.Contains("path=\"ICRA\"", File.ReadAllText(modeFile));
            }
            using (Proc server = Proc.StartServer())
            using (UiClient ui = new UiClient())
            {
                Assert.Equal(0u, ui.Login());
                Assert.Equal(GameModeType.ICRA_MODE, ui.WaitFor<FirstSync>(ProtoDef.FirstSyncAck).gameMode);
                ui.Gm("-mode " + GameModeType.STANDARD_MODE);
                Assert.True(server.WaitExit(5000));
                Assert.Contains("path=\"Standard\"", File.ReadAllText(modeFile));
            }
        }
        finally
        {
            File.WriteAllText(modeFile, shipped);
        }
    }
}
