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

    /// <summary>
    /// The robot stand-in has its login ack (or a failed assert with what it and the server printed).
    /// </summary>
    public static void LoggedIn(Proc robot)
    {
        Assert.True(robot.WaitLine("RobotLoginAck {result=0}", 6000) != null, robot.Output + "\n---\n" + Proc.Last?.Output);
    }

    [Fact]
    public void RobotLogsInAndHitsTakeHpByHitType()
    {
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        {
            Assert.Equal(0u, ui.Login());
            int hp = RobotData("Hero", 2);

            // Red hero 1 logs in with its level's HP, then takes a small bullet (hit type 1) and a big one (2); seven
            // more big hits kill it; the referee revives it (-resurgence) with a fifth of its HP. One robot program
            // runs it all: a second one with the same id would find the first's session still held.
            using (Proc robot = new Proc("Robot", "1 seconds=12 status wait:1500 hit:0,1 hit:1,2 wait:1500 " + string.Join(" ", Enumerable.Repeat("hit:0,2", 7))))
            {
                RobotTests.LoggedIn(robot);
                Robot(ui, 1, r => r.curhp == hp);
                Robot(ui, 1, r => r.curhp == hp - RobotData("Hero", 6) - RobotData("Hero", 7));
                Robot(ui, 1, r => r.curhp == 0 && r.rtsDmgData.byattack == hp);
                // A revive asked before the robot's state machine has taken the death is ignored.
                Assert.NotNull(server.WaitLine("Robot[1]死亡"));
                Thread.Sleep(500);
                ui.Gm("-resurgence 1");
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
            RobotTests.LoggedIn(robot);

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

            // Its eight buff slots full (the cooling buff 17 has no time limit), red's rune aura finds no free slot:
            // the robot goes without it and the syncs go on.
            for (int i = 0; i < 8; i++)
                ui.Gm("-addbuff 1 17");
            Robot(ui, 1, r => r.buffSlot.buffArray.Count(b => b.buffId == 17) == 8);
            ui.Gm("-rune 1 3");
            Assert.NotNull(server.WaitLine("获得 Energy_Rune_BUFF"));
            ui.Clear();
            Robot(ui, 1, r => true);
            ui.Gm("-clearbuff 1");
            Robot(ui, 1, r => !r.buffSlot.buffArray.Any(b => b.buffId == 17));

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

            // A judge's message to all players, to red's players (team 1), to red's client 1 (41).
            ui.Gm("-sendmsgtoall hello");
            ui.Gm("-sendmsgtoteam 1 team");
            ui.Gm("-sendmsgtoclient 1 one");
            foreach (string text in new[] { "hello", "team", "one" })
                player.WaitFor<JudgeMessage>(ProtoDef.JudgeMessage, m => Encoding.UTF8.GetString(m.message).TrimEnd('\0') == text);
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

    [Fact]
    public void ClientMessageIsRelayedToItsTeamsRobot()
    {
        using (Proc server = Proc.StartServer())
        using (UiClient player = new UiClient(41))
        using (Proc robot = new Proc("Robot", "1 seconds=6 status"))
        {
            Assert.Equal(0u, player.Login());
            RobotTests.LoggedIn(robot);

            // Red client 1 (257) to red robot 1, then to blue robot 1 (11): the second crosses teams and is refused.
            RobotCommunicationReq req = new RobotCommunicationReq();
            req.dataid = 0x200;
            req.senderid = 257;
            req.receiverid = 1;
            player.Send(ProtoDef.Communicaton_ClientToServer, req, new byte[] { 1, 2, 3 });
            Assert.NotNull(robot.WaitLine("Communication_ServerToRobot {cmdid=0 dataid=512 senderid=257 receiverid=1}"));
            Assert.NotNull(server.WaitLine("收到车间通信 - 红方1号客户端 发给 红方1号机器人"));
            req.receiverid = 11;
            player.Send(ProtoDef.Communicaton_ClientToServer, req, new byte[] { 1, 2, 3 });
            Assert.NotNull(server.WaitLine("Error - 车间通信"));
        }
    }

    [Fact]
    public void RefereeQueriesFindsShocksUpgradesAndKicksARobot()
    {
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        using (Proc robot = new Proc("Robot", "1 seconds=10 status"))
        {
            Assert.Equal(0u, ui.Login());
            RobotTests.LoggedIn(robot);

            ui.Gm("-query 1");
            Assert.NotNull(robot.WaitLine("<- [1] 14 QueryInfoResult"));
            ui.Gm("-amorlife 1");
            Assert.NotNull(robot.WaitLine("<- [1] 30 AmorLifeReq"));
            ui.Gm("-find 1");
            Assert.NotNull(robot.WaitLine("RobotControlAck {opt_code=1 data=1}"));
            ui.Gm("-shock 1 1");
            Assert.NotNull(robot.WaitLine("RobotControlAck {opt_code=2 "));

            // The hero's level-up experience takes it to level 2.
            ui.Gm("-upgrade 1 " + RobotData("Hero", 16));
            Assert.NotNull(robot.WaitLine("level=2"));

            ui.Gm("-kickrobot 1");
            Assert.NotNull(server.WaitLine("红1英雄离线"));
        }
    }

    [Fact]
    public void OverheatKillsAShooterAndTheKillerOfARobotIsFoundAndSaved()
    {
        // The death CSVs go to the desktop of the server's user.
        string home = Path.Combine(Path.GetTempPath(), "server-tests-home");
        if (Directory.Exists(home))
            Directory.Delete(home, true);
        Directory.CreateDirectory(Path.Combine(home, "Desktop"));
        using (Proc server = Proc.StartServer(home))
        using (UiClient ui = new UiClient())
        {
            Assert.Equal(0u, ui.Login());
            // Red hero 1 fires eight big bullets (within the speed limit) while blue hero 11 takes eight big hits.
            string shots = string.Join(" ", Enumerable.Repeat("shot:2,15", 8));
            string hits = string.Join(" ", Enumerable.Repeat("hit:0,2", 8));
            using (Proc red = new Proc("Robot", "1 seconds=8 status:1,1,0 wait:2000 " + shots))
            using (Proc blue = new Proc("Robot", "11 seconds=8 status:3,1,180 wait:2000 " + hits))
            {
                RobotTests.LoggedIn(red);
                RobotTests.LoggedIn(blue);
                MatchTests.Gm(ui, "-battle", GameProgressType.BATTLE);

                // The shooter's heat passes its limit and the penalty kills it; the blue hero dies and red 1 is its killer.
                Assert.NotNull(server.WaitLine("Robot[1]死亡,原因：超热量", 8000));
                Assert.NotNull(server.WaitLine("红1机器人杀死了蓝1机器人", 8000));
                Robot(ui, 11, r => r.curhp == 0 && r.murderId == 1);
                string csv = null;
                for (int i = 0; i < 50 && csv == null; i++, Thread.Sleep(100))
                    csv = Directory.GetFiles(home, "11号机器人死亡信息*.csv", SearchOption.AllDirectories).FirstOrDefault();
                Assert.Contains(File.ReadAllLines(csv), l => l.StartsWith("击杀者,1,"));
            }
        }
    }

    [Fact]
    public void OverpowerCostsHpByTheOverpowerTable()
    {
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        using (UiClient player = new UiClient(41))
        using (Proc robot = new Proc("Robot", "1 seconds=5 status:0,0,0,130,0"))
        {
            Assert.Equal(0u, ui.Login());
            Assert.Equal(0u, player.Login());
            LoggedIn(robot);
            MatchTests.Gm(ui, "-battle", GameProgressType.BATTLE);

            // The hero's chassis draws 130 W with its buffer spent: every 0.1 s it loses a tenth of its HP times the
            // penalty of the highest band of OverPowerConfig.csv its excess over the limit passes; its player (41) is told.
            int hp = RobotData("Hero", 2);
            float over = (130f - RobotData("Hero", 4)) / RobotData("Hero", 4);
            float penalty = float.Parse(File.ReadAllLines(Path.Combine(Proc.OutRoot, "Server", "Config", "Standard", "OverPowerConfig.csv"))
                .Skip(1).Select(l => l.Split(',')).Last(r => over > float.Parse(r[1]))[2]);
            int damage = (int)Math.Round(hp * 0.1f * penalty);
            Assert.Equal(-damage, player.WaitFor<OverLimitNotify>(ProtoDef.OverLimit, n => n.type == 6).value);
            Robot(ui, 1, r => r.curhp < hp - damage && (hp - r.curhp) % damage == 0);
        }
    }

    [Fact]
    public void RobotTelemetryIsTakenInAndAnswered()
    {
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        using (Proc robot = new Proc("Robot", "1 seconds=6 status:4,2.5,90 timesync config custom:1.5,2.5,3.5 rfid:2,1"))
        {
            Assert.Equal(0u, ui.Login());
            LoggedIn(robot);
            Assert.NotNull(robot.WaitLine("<- [1] 35 CMD_SYCN_TIME_INFO"));
            Assert.NotNull(robot.WaitLine("<- [1] 12 ConfigTabAck"));
            // The student interface sends it its robot data (0x201), power and heat (0x202) and position (0x203).
            foreach (int cmd in new[] { 0x201, 0x202, 0x203 })
                Assert.NotNull(robot.WaitLine("Communication_ServerToRobot {cmdid=" + cmd + " "));
            // Its position and custom data reach the UI.
            Robot(ui, 1, r => r.x == 4f && r.y == 2.5f && r.coustomData1 == 1.5f && r.coustomData2 == 2.5f && r.coustomData3 == 3.5f);
            // An RFID card not marked official is ignored.
            Assert.NotNull(server.WaitLine("非官方RFID卡,不做处理"));
        }
    }
}
