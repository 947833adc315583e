/*
 * Starts the server with its game style switched in the shipped config, runs a simulator client as
 * user 101 and checks its output for the login, validation, instantiation, pool notification and
 * destroy acknowledgements, then checks that a simulator run as user 1 is refused. The config is
 * rewritten before the server starts and restored afterwards.
 */
using System.IO;
using Xunit;

/// <summary>
/// A simulator client through its stand-in (out/Simulator, TCP 15863), with the server set to the simulator style as
/// its GameStyleConfig.xml selects it.
/// </summary>
public class SimulatorTests
{
    [Fact]
    public void SimulatorLogsInAndItsNetworkedObjectLivesAndDies()
    {
        string styleFile = Path.Combine(Proc.OutRoot, "Server", "Config", "GameStyleConfig.xml");
        string shipped = File.ReadAllText(styleFile);
        try
        {
            // Only the exact text gameStyle="0" is replaced; if the file holds any other value, it
            // is written back unchanged.
            File.WriteAllText(styleFile, shipped.Replace("gameStyle=\"0\"", "gameStyle=\"1\""));
            using (Proc server = Proc.StartServer())
            using (Proc simulator = new Proc("Simulator", "101"))
            {
                // Waiting for the exit first means Output holds the whole run before the Contains
                // checks read it.
                Assert.True(simulator.WaitExit(10000));
                Assert.Contains("<- 308 SimulatorLoginAck { \"Result\": 0 }", simulator.Output);
                Assert.Contains("<- 311 MasterClientValidateAck { \"UserId\": 101", simulator.Output);
                Assert.Contains("\"UserId\": 101, \"NetWorkId\": 51 }", simulator.WaitLine("<- 303 InstantiationAck"));
                Assert.Contains("{ \"UserId\": 101, \"NetWorkId\": 51, \"ObjectType\": 1", simulator.WaitLine("<- 301 NotifyNetObjectsPoolAck"));
                Assert.Contains("<- 305 DestroyAck { \"NetWorkId\": 51, \"UserId\": 101 }", simulator.Output);
                // Under a robot's id a simulator is refused.
                using (Proc robotId = new Proc("Simulator", "1"))
                {
                    Assert.True(robotId.WaitExit(10000));
                    Assert.Contains("login refused", robotId.Output);
                }
            }
        }
        finally
        {
            // The restore sits in finally, so it also runs when an assertion fails.
            File.WriteAllText(styleFile, shipped);
        }
    }
}
