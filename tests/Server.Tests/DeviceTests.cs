using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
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
        using (Proc devices = new Proc("Device", "32", ready: "Device stand-in on"))
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        {
            Assert.Equal(0u, ui.Login());
            ui.WaitFor<SupplyStatusSync>(ProtoDef.UpdateSupplyDataSync, s => s.supplyId == 32 && s.connect == 1);
            // The reliable (V1) packets to the red rune at start are acked by the device.
            Assert.NotNull(server.WaitLine("传输成功! 重传标记包[22_"));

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

    [Fact]
    public void TwoStationsClearedAtOnceEachCloseTheirGate()
    {
        using (Proc devices = new Proc("Device", ready: "Device stand-in on"))
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        {
            Assert.Equal(0u, ui.Login());
            MatchTests.Gm(ui, "-free", GameProgressType.FREE);
            // Blue 1 and 2 (34, 35) each open their gate, free their boxes and, once freed, close the gate.
            foreach (byte id in new byte[] { 3, 4 })
            {
                SupplyControl_ClearBullets clear = new SupplyControl_ClearBullets();
                clear.supplyId = id;
                ui.Send(ProtoDef.SupplyControl_ClearBullets, clear);
            }
            Assert.NotNull(devices.WaitLine("<- [34] 73 SupplyExportReq {exportEnable=0}", 15000));
            Assert.NotNull(devices.WaitLine("<- [35] 73 SupplyExportReq {exportEnable=0}", 1000));
        }
    }

    [Fact]
    public void RefereeSetsTheRuneAndTheBase()
    {
        using (Proc devices = new Proc("Device", ready: "Device stand-in on"))
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        using (Proc redBase = new Proc("Robot", "8 seconds=10 status"))
        {
            Assert.Equal(0u, ui.Login());
            RobotTests.LoggedIn(redBase);

            // Red rune (22) available (1): it turns at its configured speed; then achieved (3). The UI sees each state.
            ui.Gm("-rune 1 1");
            Assert.NotNull(devices.WaitLine("<- [22] 85 Energy2019SetArmRotate {ctrl_mode=1 rotate_speed=10"));
            ui.WaitFor<RuneSync>(ProtoDef.RuneSync, r => r.runeId == 22 && r.connect == 1 && r.state == 1, 3000);
            ui.Gm("-rune 1 3");
            ui.WaitFor<RuneSync>(ProtoDef.RuneSync, r => r.runeId == 22 && r.connect == 1 && r.state == 3, 3000);

            // Red base (8) unfolded (1), then folded (2): the base is told so.
            ui.Gm("-basedev 1 1");
            Assert.NotNull(server.WaitLine("红方基地展开"));
            Assert.NotNull(redBase.WaitLine("BaseRobotDevAck {base_shell_control=1 "));
            ui.Gm("-basedev 1 2");
            Assert.NotNull(server.WaitLine("红方基地闭合"));
            Assert.NotNull(redBase.WaitLine("BaseRobotDevAck {base_shell_control=2 "));
        }
    }

    [Fact]
    public void RuneHitOnTheArmoursItLightsGivesItsSideTheBuff()
    {
        // Red hero 1 stands on red's rune point: its card (role card 1, effect red, sub type 1) swiped every second.
        string onPoint = string.Join(" ", Enumerable.Repeat("rfid:1,0,1,1,1 wait:800", 40));
        using (Proc devices = new Proc("Device", ready: "Device stand-in on"))
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        using (Proc robot = new Proc("Robot", "1 seconds=50 status " + onPoint))
        {
            Assert.Equal(0u, ui.Login());
            RobotTests.LoggedIn(robot);

            // Red's rune (22) made available goes to activating (2) with its robot on the point.
            ui.Gm("-rune 1 1");
            ui.WaitFor<RuneNotify>(ProtoDef.RuneNotify, n => n.runeId == 22 && n.state == 2, 8000);

            // The armour that the rune's last light command lights to be hit (effect 2) is hit, from a second device
            // program, until the rune is achieved (3).
            Func<string[]> lights = () => devices.Output.Split('\n').Where(l => l.Contains("<- [22] 84 Energy2019SetArmLight")).ToArray();
            Stopwatch sw = Stopwatch.StartNew();
            while (!ui.All<RuneNotify>(ProtoDef.RuneNotify).Any(n => n.runeId == 22 && n.state == 3) && sw.ElapsedMilliseconds < 30000)
            {
                string[] seen = lights();
                int armour = Regex.Matches(seen.Last(), @"effect=(\d)").Select(m => m.Groups[1].Value).ToList().IndexOf("2");
                if (armour >= 0)
                    using (new Proc("Device", "port=6001 runehit:22," + armour, ready: "86 Energy2019ArmorHitUpload")) { }
                SpinWait.SpinUntil(() => lights().Length > seen.Length, 3000);
            }
            ui.WaitFor<RuneNotify>(ProtoDef.RuneNotify, n => n.runeId == 22 && n.state == 3);

            // Red's robots get the rune's buff (25).
            RobotTests.Robot(ui, 1, r => r.buffSlot.buffArray.Any(b => b.buffId == 25));
        }
    }

    [Fact]
    public void BaseShellAndGroundLightsFollowTheMatch()
    {
        using (Proc devices = new Proc("Device", "8", ready: "Device stand-in on"))
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        using (Proc robot = new Proc("Robot", "1 seconds=12 status wait:3000 rfid:1,1,1,0,3 rfid:1,0,1,1,2"))
        {
            Assert.Equal(0u, ui.Login());
            RobotTests.LoggedIn(robot);
            // The ten ground lights answer the effects they are sent (bunkers 5 before the match) and show online;
            // the red base shell (8), logged in with its robot, too.
            Assert.NotNull(devices.WaitLine("<- [82] 62 GroundLightEffectBlockHouse {blockHouseOnBridge=5 "));
            ui.WaitFor<GroundLightStatusSyncData>(ProtoDef.GroundLightNotify, g => Array.TrueForAll(g.groundLightStatus, s => s == 1));
            ui.WaitFor<BaseRobotDevStatusSyncData>(ProtoDef.BaseRobotDevSyncAck, b => b.baseRobotDevStatus[0].online == 1);

            // Battle: the recover points light (1); red's shell unfolded (1) reports so, and red's base light shows it (2).
            MatchTests.Gm(ui, "-battle", GameProgressType.BATTLE);
            Assert.NotNull(devices.WaitLine("<- [88] 64 GroundLightEffectRecoverPoint {recoverPoint=1 "));
            ui.Gm("-basedev 1 1");
            Assert.NotNull(devices.WaitLine("-> [8] 58 BaseRobotDevReq {innerdata1=1 "));
            ui.WaitFor<BaseRobotDevStatusSyncData>(ProtoDef.BaseRobotDevSyncAck, b => b.baseRobotDevStatus[0].online == 1 && b.baseRobotDevStatus[0].status == 1);
            Assert.NotNull(devices.WaitLine("<- [90] 65 GroundLightEffectBaseDevice {baseDevice=2 "));

            // Red 1 swipes the first bunker's card (84 turns red, 2) and red's recover point card (88 occupied, 3).
            Assert.NotNull(devices.WaitLine("<- [84] 62 GroundLightEffectBlockHouse {blockHouseOnBridge=2 "));
            Assert.NotNull(devices.WaitLine("<- [88] 64 GroundLightEffectRecoverPoint {recoverPoint=3 "));
        }
    }

    [Fact]
    public void ParkedAirplaneGainsEnergyInBattle()
    {
        using (Proc devices = new Proc("Device", ready: "Device stand-in on"))
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        using (Proc airplane = new Proc("Robot", "6 seconds=10 status"))
        {
            Assert.Equal(0u, ui.Login());
            RobotTests.LoggedIn(airplane);
            MatchTests.Gm(ui, "-battle", GameProgressType.BATTLE);

            // The referee parks red's airplane (airport 24, state 2): the airport is told, reports it, and energy grows.
            AirportControl_ChangeState park = new AirportControl_ChangeState();
            park.planeId = 24;
            park.state = 2;
            ui.Send(ProtoDef.AirportControl_ChangeState, park);
            Assert.NotNull(devices.WaitLine("<- [24] 80 AirPlaneParkingCtrlReq {ctrl=1 state=2}"));
            ui.WaitFor<AirportSync>(ProtoDef.AirportSync, a => a.planeId == 24 && a.connect == 1 && a.state == 2 && a.energy >= 2, 5000);
        }
    }

    [Fact]
    public void RefereeAddsBulletsToAMagazineThatGoesOfflineWhenStopped()
    {
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        {
            Assert.Equal(0u, ui.Login());
            using (Proc devices = new Proc("Device", "93 94", ready: "Device stand-in on"))
            {
                // The red magazine (93) is given 100 bullets: it is told so, and the UI sees it online with that total.
                ui.Gm("-magzine red 100");
                Assert.NotNull(server.WaitLine("加弹机构[93]手动加弹 : 100"));
                Assert.NotNull(devices.WaitLine("<- [93] 52 MagazineAck {apped_bullets=100 "));
                ui.WaitFor<MagazineStatusSyncData>(ProtoDef.MagazineSyncAck, m => m.magazineStatus[0].online == 1 && m.magazineStatus[0].TotalBullet == 100);
            }
            // Its stand-in stopped, it shows offline once 3 s pass without a report.
            ui.Clear();
            ui.WaitFor<MagazineStatusSyncData>(ProtoDef.MagazineSyncAck, m => m.magazineStatus[0].online == 0, 6000);
        }
    }
}
