using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

/// <summary>
/// Robots on the field, through the robot stand-in (out/Robot) over UDP 62101.
/// </summary>
public class RobotTests
{
    /// <summary>
    /// A column of a level's row of the mode's RobotDataConfig.csv.
    /// </summary>
    public static int RobotData(string type, int column)
    {
        string[] row = File.ReadAllLines(Path.Combine(Proc.OutRoot, "Server", "Config", "Standard", "RobotDataConfig.csv"), Encoding.Latin1)
            .Select(l => l.Split(',')).First(r => r[0] == "1" && r[1] == type);
        return int.Parse(row[column]);
    }

    public static RobotSyncData Robot(UiClient ui, int id, Func<RobotSyncData, bool> match)
    {
        ServerSync sync = ui.WaitFor<ServerSync>(ProtoDef.ServerSyncAck, s => s.robotsSyncData.Any(r => r.userid == id && match(r)));
        return sync.robotsSyncData.First(r => r.userid == id);
    }

    [Fact]
    public void RobotLogsInAndHitsTakeHpByHitType()
    {
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        {
            Assert.Equal(0u, ui.Login());
            int hp = RobotData("Hero", 2);

            // Red hero 1 logs in with its level's HP, then takes a small bullet (hit type 1) and a big one (2).
            using (Proc robot = new Proc("Robot", "1 seconds=4 status"))
            {
                Assert.NotNull(robot.WaitLine("RobotLoginAck {result=0}"));
                Robot(ui, 1, r => r.curhp == hp);
            }
            using (Proc robot = new Proc("Robot", "1 seconds=3 status hit:0,1 hit:1,2"))
            {
                Robot(ui, 1, r => r.curhp == hp - RobotData("Hero", 6) - RobotData("Hero", 7));
            }

            // Seven more big hits kill it; the referee revives it (-resurgence) with a fifth of its HP.
            using (Proc robot = new Proc("Robot", "1 seconds=5 status " + string.Join(" ", Enumerable.Repeat("hit:0,2", 7))))
            {
                Robot(ui, 1, r => r.curhp == 0);
                ui.Gm("-resurgence 1");
            Thread.Sleep(300);
            ui.Clear();
            Robot(ui, 1, r => r.curhp == 0);
                Robot(ui, 1, r => r.curhp == hp / 5);
            }
        }
    }

    /// <summary>
    /// The rows of the latency-test CSV named by its start (down- or up-) once the robot's row is in.
    /// </summary>
    private static string[] DelayCsv(string start)
    {
        for (int i = 0; i < 100; i++)
        {
            foreach (string f in Directory.GetFiles(Path.Combine(Proc.OutRoot, "Server"), start + "*.csv"))
            {
                string[] lines = File.ReadAllLines(f, Encoding.Latin1);
                if (lines.Length > 1)
                {
                    File.Delete(f);
                    return lines;
                }
            }
            Thread.Sleep(100);
        }
        return new string[0];
    }

    [Fact]
    public void LatencyTestsWriteTheRobotsRows()
    {
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        using (Proc robot = new Proc("Robot", "1 seconds=10 status"))
        {
            Assert.Equal(0u, ui.Login());
            Assert.NotNull(robot.WaitLine("RobotLoginAck {result=0}"));

            // 10 packets 0.05 s apart down to every robot, then up from every robot.
            ui.Gm("-down 10 0.05");
            string[] down = DelayCsv("down-(10c 0.05i)");
            Assert.Equal(2, down.Length);
            Assert.StartsWith("1,", down[1]);

            ui.Gm("-up 10 0.05");
            string[] up = DelayCsv("up-(10c 0.05i)");
            Assert.Equal(2, up.Length);
            Assert.StartsWith("1,", up[1]);
        }
    }

    [Fact]
    public void RefereeCommandsActOnARobot()
    {
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        using (UiClient player = new UiClient(41))
        using (Proc robot = new Proc("Robot", "1 seconds=15 status"))
        {
            Assert.Equal(0u, ui.Login());
            Assert.Equal(0u, player.Login());
            int hp = RobotData("Hero", 2);
            int bullet = RobotData("Hero", 6);
            Robot(ui, 1, r => r.curhp == hp);

            // Two simulated small hits; then, with the blockhouse buff (10: damage halved), one more.
            ui.Gm("-hitsmall 1 2");
            Robot(ui, 1, r => r.curhp == hp - 2 * bullet);
            ui.Gm("-addbuff 1 10");
            Robot(ui, 1, r => r.buffSlot.buffArray.Any(b => b.buffId == 10));
            ui.Gm("-hitsmall 1 1");
            Robot(ui, 1, r => r.curhp == hp - 2 * bullet - bullet / 2);
            ui.Clear();
            ui.Gm("-rmbuff 1 10");
            Robot(ui, 1, r => !r.buffSlot.buffArray.Any(b => b.buffId == 10));

            // A yellow card for red, a credit point off robot 1.
            int credit = Robot(ui, 1, r => true).warningCredit;
            ui.Gm("-warning red 1 0");
            ui.Gm("-credit 1 1");
            ui.WaitFor<ServerSync>(ProtoDef.ServerSyncAck, s => s.teaminfo[0].Warning1Count == 1);
            Robot(ui, 1, r => r.warningCredit == credit - 1);

            // A server kill cannot be revived.
            ui.Gm("-kill 1");
            Robot(ui, 1, r => r.curhp == 0);
            ui.Gm("-resurgence 1");
            Thread.Sleep(300);
            ui.Clear();
            Robot(ui, 1, r => r.curhp == 0);
            Assert.NotNull(server.WaitLine("服务器杀死，不予复活!"));

            // A judge's message to all players.
            ui.Gm("-sendmsgtoall hello");
            JudgeMessage msg = player.WaitFor<JudgeMessage>(ProtoDef.JudgeMessage);
            Assert.Equal("hello", Encoding.UTF8.GetString(msg.message).TrimEnd('\0'));
        }
    }

    [Fact]
    public void ReliableRobotIsAckedAndAnOverspeedShotCostsHp()
    {
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        using (Proc robot = new Proc("Robot", "1 v1 seconds=8 status wait:2000 shot:2,18"))
        {
            Assert.Equal(0u, ui.Login());
            int hp = RobotData("Hero", 2);
            Robot(ui, 1, r => r.curhp == hp);
            // V1 packets that ask for an ack get one.
            Assert.NotNull(server.WaitLine("Server回复Robot[1]重传标记包"));
            Assert.NotNull(robot.WaitLine("<- [1] ack of seq"));

            // Then a big bullet at 18 m/s over the hero's 16.5 (under 10% over) costs a tenth of its HP.
            Robot(ui, 1, r => r.curhp == hp - hp / 10);
        }
    }
}
