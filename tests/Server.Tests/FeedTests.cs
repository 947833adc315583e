using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Xunit;

/// <summary>
/// The feeds to the log and map programs, through their stand-ins (out/ServerLog on UDP 62103, out/ServerMap on 62104).
/// </summary>
public class FeedTests
{
    [Fact]
    public void MapGetsSyncsAndLogGetsTheMatchEnd()
    {
        using (Proc log = new Proc("ServerLog", ready: "listening on"))
        using (Proc map = new Proc("ServerMap", ready: "listening on"))
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        {
            Assert.Equal(0u, ui.Login());

            // ServerMapSync every 0.1 s.
            string sync = string.Format("protoid 0x{0:X4}", ProtoDef.ServerMapSync);
            Assert.NotNull(map.WaitLine(sync));
            int before = map.Output.Split('\n').Count(l => l.Contains(sync));
            Thread.Sleep(2000);
            Assert.InRange(map.Output.Split('\n').Count(l => l.Contains(sync)) - before, 12, 24);

            // The UI's login again, as a datagram to the clients' UDP port: refused, the port the feeds go out on stays open.
            byte[] bytes = ui.Frame(ProtoDef.LoginClientReq, ui.LoginReq());
            using (UdpClient udp = new UdpClient())
                udp.Send(bytes, bytes.Length, "127.0.0.1", GateManager.UDP_PORT_CLIENT);
            Thread.Sleep(500);

            MatchTests.Gm(ui, "-battle", GameProgressType.BATTLE);
            MatchTests.Gm(ui, "-win 1", GameProgressType.BATTLE_VALIDATE);
            Assert.NotNull(log.WaitLine(string.Format("sender 0 receiver 0 protoid 0x{0:X4}", ProtoDef.GameFinish)));
        }
    }
}
