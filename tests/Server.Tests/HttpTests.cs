using System.IO;
using System.Threading;
using Xunit;

/// <summary>
/// The server's HTTP parties through their stand-in (out/GameSystem on 127.0.0.1:8090, where the settings point):
/// the OB receivers and the tournament system.
/// </summary>
public class HttpTests
{
    [Fact]
    public void MatchIsPostedToObAndItsResultUploadedAfterLogin()
    {
        // The stand-in starts from its shipped data (it rewrites data.json as it is sent results).
        File.Copy(Path.Combine(Proc.OutRoot, "..", "stubs", "GameSystem", "data.json"), Path.Combine(Proc.OutRoot, "GameSystem", "data.json"), true);
        using (Proc http = new Proc("GameSystem", ready: "GameSystem stand-in on"))
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        {
            Assert.Equal(0u, ui.Login());
            ui.Gm("-gslogin");
            Assert.NotNull(http.WaitLine("POST /api/users/login.json"));

            // Logged in, the server asks for the schedule every 5 s.
            Assert.NotNull(http.WaitLine("GET /api/games/schedule.json", 7000));

            MatchTests.Gm(ui, "-battle", GameProgressType.BATTLE);
            Assert.NotNull(http.WaitLine("POST /ob1/game_hp.json { \"gameStatus\": \"BATTLE\""));
            MatchTests.Gm(ui, "-win 1", GameProgressType.BATTLE_VALIDATE);
            // The schedule's game 101 gets its result and its data, red (web id 11) the winner; the schedule served
            // next counts it: 1 : 0.
            Assert.Contains("\"winnerTeamId\": 11", http.WaitLine("POST /ob1/game_result.json"));
            Assert.NotNull(http.WaitLine("POST /api/games/101/result.json"));
            Assert.NotNull(http.WaitLine("POST /api/games/101/result_data.json"));
            Assert.NotNull(http.WaitLine("\"redScore\": 1, \"blueScore\": 0", 7000));
        }
    }
}
