using System.IO;
using System.Xml;
using Xunit;

/// <summary>
/// The field devices, through their stand-in (out/Device on 127.0.0.1:6000, where the settings put them all).
/// </summary>
public class DeviceTests
{
    [Fact]
    public void DevicesFollowTheMatchAndTheirStateReachesTheUi()
    {
        XmlDocument supplyConfig = new XmlDocument();
        supplyConfig.Load(Path.Combine(Proc.OutRoot, "Server", "Config", "Standard", "SupplyConfig.xml"));
        int startBullets = int.Parse(((XmlElement)supplyConfig.GetElementsByTagName("StartBulletNumber")[0]).GetAttribute("number"));

        // Red supply station 1 (32) announces itself.
        using (Proc devices = new Proc("Device", "32"))
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        {
            Assert.Equal(0u, ui.Login());
            ui.WaitFor<SupplyStatusSync>(ProtoDef.UpdateSupplyDataSync, s => s.supplyId == 32 && s.connect == 1);

            // Prepare: the stations' scales are cleared and they reload their boxes.
            MatchTests.Gm(ui, "-pre", GameProgressType.PREPARE);
            Assert.NotNull(devices.WaitLine("<- [32] 75 SupplyClearScaleReq"));
            Assert.NotNull(devices.WaitLine("<- [32] 69 SupplyReloadReq {reloadEnable=1"));
            ui.WaitFor<SupplyStatusSync>(ProtoDef.UpdateSupplyDataSync, s => s.supplyId == 32 && s.state == 1 && s.usableBox > 0);

            // Battle: the team's starting bullets, the safety lifts (state 2) and flycats (1) and the elevators set.
            MatchTests.Gm(ui, "-battle", GameProgressType.BATTLE);
            ui.WaitFor<SupplyStatusSync>(ProtoDef.UpdateSupplyDataSync, s => s.supplyId == 32 && s.usableBullets == startBullets);
            ui.WaitFor<SafetySync>(ProtoDef.SafetySync, s => s.id == 1 && s.lift1Connect == 1 && s.flycatConnect == 1 && s.lift1State == 2 && s.lift2State == 2 && s.flycatState == 1);
            Assert.NotNull(devices.WaitLine("<- [21] 90 ElevatorControl_All"));
            ui.WaitFor<ElevatorSync>(ProtoDef.ElevatorSync, s => s.connect == 1 && s.report.state != 0);
        }
    }
}
