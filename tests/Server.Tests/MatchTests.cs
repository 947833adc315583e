using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using Xunit;

/// <summary>
/// The match as the referee runs it from the GM console: progress states and their times, pause and resume, a
/// judged win, and what the console answers to a bad command.
/// </summary>
public class MatchTests
{
    /// <summary>
    /// A time of the mode's ServerProgressConfig.xml as the server reads it.
    /// </summary>
    public static float ProgressTime(string name)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(Path.Combine(Proc.OutRoot, "Server", "Config", "Standard", "ServerProgressConfig.xml"));
        return float.Parse(((XmlElement)doc.GetElementsByTagName(name)[0]).GetAttribute("time"));
    }

    public static CurrentProgress Gm(UiClient ui, string cmd, int progress, int ms = 3000)
    {
        ui.Clear();
        ui.Gm(cmd);
        return ui.WaitFor<CurrentProgress>(ProtoDef.CurGameProgressAck, p => p.curProgress == progress, ms);
    }

    [Fact]
    public void ProgressRunsFromPrepareToAJudgedWin()
    {
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        {
            Assert.Equal(0u, ui.Login());

            Gm(ui, "-pre", GameProgressType.PREPARE);
            Thread.Sleep(500);
            ServerSync sync = ui.All<ServerSync>(ProtoDef.ServerSyncAck).Last();
            Assert.InRange(sync.leftTime + sync.passTime, ProgressTime("prepare_time") - 0.1f, ProgressTime("prepare_time") + 0.1f);
            Assert.InRange(sync.passTime, 0.2f, 1f);

            // Paused, the clock stands.
            Assert.True(Gm(ui, "-pause", GameProgressType.PREPARE).isPaused);
            Thread.Sleep(300);
            float left = ui.All<ServerSync>(ProtoDef.ServerSyncAck).Last().leftTime;
            Thread.Sleep(500);
            Assert.Equal(left, ui.All<ServerSync>(ProtoDef.ServerSyncAck).Last().leftTime);
            Assert.False(Gm(ui, "-resume", GameProgressType.PREPARE).isPaused);

            Gm(ui, "-check", GameProgressType.SELFCHECK);
            Gm(ui, "-start", GameProgressType.FREEZE);
            // The freeze ends by itself after freeze_time.
            DateTime freeze = DateTime.Now;
            ui.WaitFor<CurrentProgress>(ProtoDef.CurGameProgressAck, p => p.curProgress == GameProgressType.BATTLE,
                (int)(ProgressTime("freeze_time") * 1000) + 2000);
            Assert.InRange((DateTime.Now - freeze).TotalSeconds, ProgressTime("freeze_time") - 0.5, ProgressTime("freeze_time") + 1.5);

            // A bad command and a missing or wrong argument change nothing; the console's answer is the server log.
            ui.Gm("-nosuch 1");
            ui.Gm("-win");
            ui.Gm("-win 9");
            Assert.NotNull(server.WaitLine("IndexOutOfRangeException"));
            Assert.NotNull(server.WaitLine("比赛获胜类型有误"));

            // The judged win ends the match and its record goes to ServerDataBase.db.
            long games = (long)Proc.Sql("select count(*) from gameinfo")[0][0];
            Gm(ui, "-win 1", GameProgressType.BATTLE_VALIDATE);
            for (int i = 0; i < 50 && (long)Proc.Sql("select count(*) from gameinfo")[0][0] == games; i++)
                Thread.Sleep(100);
            object[] game = Proc.Sql("select game_id, winner_team, win_reason from gameinfo order by rowid desc limit 1")[0];
            Assert.Equal(1L, Convert.ToInt64(game[1]));
            Assert.Equal("主裁判手动判定胜负", game[2]);
            Assert.Equal(2, Proc.Sql("select * from teamresultData where game_id = @p0", game[0]).Count);
            // Red's point shows in the team names until the round is reset.
            ui.WaitFor<TeamNameAndLogos>(ProtoDef.TeamNameAndLogoAck, t => t.teamsInfo[0].score == 1, 3500);
            ui.Gm("-resetround");
            ui.Clear();
            ui.WaitFor<TeamNameAndLogos>(ProtoDef.TeamNameAndLogoAck, t => t.teamsInfo[0].score == 0 && t.currentRound == 1, 3500);
            Gm(ui, "-free", GameProgressType.FREE);

            // -validate ends a battle as a referee's draw, which is not sent to the tournament system.
            Gm(ui, "-battle", GameProgressType.BATTLE);
            Gm(ui, "-validate", GameProgressType.BATTLE_VALIDATE);
            Assert.NotNull(server.WaitLine("裁判判定胜负，不发往赛事系统"));
        }
    }
}
