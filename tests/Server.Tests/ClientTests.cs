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
    public void LoginGetsSyncs()
    {
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        {
            Assert.Equal(0u, ui.Login());
            Assert.DoesNotContain("Exception", server.Output);
            ui.WaitFor<FirstSync>(ProtoDef.FirstSyncAck);
            ui.WaitFor<ServerBaseSync>(ProtoDef.ServerBaseSyncAck);

            // ServerSync every 0.1 s, team names every 3 s.
            ui.Clear();
            Thread.Sleep(2000);
            int syncs = ui.All<ServerSync>(ProtoDef.ServerSyncAck).Count;
            Assert.InRange(syncs, 12, 24);
            ui.WaitFor<TeamNameAndLogos>(ProtoDef.TeamNameAndLogoAck, null, 3500);

            // With no field device listening, the reliable packets to the red rune are dropped after three resends.
            Assert.NotNull(server.WaitLine("3次重传失败! 重传标记包[22_"));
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
                // Not while a match runs.
                MatchTests.Gm(ui, "-pre", GameProgressType.PREPARE);
                ui.Gm("-mode " + GameModeType.TECH_CHANLLENGE_MODE);
                Assert.False(server.WaitExit(1000));
                MatchTests.Gm(ui, "-free", GameProgressType.FREE);
                ui.Gm("-mode " + GameModeType.TECH_CHANLLENGE_MODE);
                Assert.True(server.WaitExit(5000));
                Assert.Contains("path=\"Tech\"", File.ReadAllText(modeFile));
            }
            using (Proc server = Proc.StartServer())
            using (UiClient ui = new UiClient())
            using (UiClient challenge = new UiClient(61))
            {
                Assert.Equal(0u, ui.Login());
                Assert.Equal(GameModeType.TECH_CHANLLENGE_MODE, ui.WaitFor<FirstSync>(ProtoDef.FirstSyncAck).gameMode);
                // In the technical challenge the challenge clients get the students' data.
                Assert.Equal(0u, challenge.Login());
                challenge.WaitFor<TechStudentDataSyncToClient>(ProtoDef.TechStudentDataSync, null, 2000);
                ui.Gm("-mode " + GameModeType.Individual_MODE);
                Assert.True(server.WaitExit(5000));
                Assert.Contains("path=\"Individual\"", File.ReadAllText(modeFile));
            }
            using (Proc server = Proc.StartServer())
            using (UiClient ui = new UiClient())
            {
                // The individual mode's game service runs too: its syncs come.
                Assert.Equal(0u, ui.Login());
                Assert.Equal(GameModeType.Individual_MODE, ui.WaitFor<FirstSync>(ProtoDef.FirstSyncAck).gameMode);
                ui.WaitFor<ServerSync>(ProtoDef.ServerSyncAck);
                Assert.DoesNotContain("线程异常退出", server.Output);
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

    [Fact]
    public void ConsoleSetsTheMapOffsetQueriesClientsAndKicksOne()
    {
        string offsetFile = Path.Combine(Proc.OutRoot, "Server", "Config", "MapOffsetConfig.xml");
        string shipped = File.ReadAllText(offsetFile);
        try
        {
            using (Proc server = Proc.StartServer())
            using (UiClient ui = new UiClient())
            using (UiClient player = new UiClient(41))
            {
                Assert.Equal(0u, ui.Login());
                Assert.Equal(0u, player.Login());
                // The referee's UI hears of a player client coming online (1) ...
                ui.WaitFor<ClientStatusSync>(ProtoDef.ClientStatus, c => c.clientID == 41 && c.status == 1);

                // The map offset goes to the clients and into the settings, and a new login gets it.
                ui.Gm("-mapoffset 12.5");
                Assert.Equal(12.5f, ui.WaitFor<MapAngleOffset>(ProtoDef.MapOffsetAck).yawOffset);
                Assert.Contains("12.5", File.ReadAllText(offsetFile));
                using (UiClient other = new UiClient(42))
                {
                    Assert.Equal(0u, other.Login());
                    Assert.Equal(12.5f, other.WaitFor<FirstSync>(ProtoDef.FirstSyncAck).courtYawOffset);
                }

                ui.Gm("-queryclient");
                player.WaitFor<ClientVersion>(ProtoDef.ClientVersionQuery);

                // Red client 1 (41) is kicked: its connection is closed.
                ui.Gm("-kickclient 1");
                Thread.Sleep(500);
                Assert.False(player.Connected);
                Assert.True(ui.Connected);
                // ... and of its going offline (2).
                ui.WaitFor<ClientStatusSync>(ProtoDef.ClientStatus, c => c.clientID == 41 && c.status == 2);
            }
        }
        finally
        {
            File.WriteAllText(offsetFile, shipped);
        }
    }
}
