using Xunit;

// The env hub's panels command the field devices through the server and show the state the devices report back.
[Collection("ui session")]
public class EnvPanelsTest
{
    const string Env = "MainUI/EnvDevWidget(Clone)/";
    readonly UiSession ui;

    public EnvPanelsTest(UiSession session) { ui = session; }

    // Opens the panel, clicks the button (the answer box replaces the panel), opens it again and waits for the text.
    void Act(string open, string panel, string button, string reply, string path, string shows)
    {
        ui.Click(Env + open);
        ui.Click(panel + "/" + button);
        if (reply != null) Assert.Contains("text_msg: " + reply, ui.Show("MessageBox(Clone)"));
        ui.Click(Env + open);
        ui.WaitShow(panel + "/" + path, shows);
    }

    [Fact]
    public void PanelsCommandTheDevicesAndShowTheirReports()
    {
        ui.Gm("-free");
        ui.WaitShow("MainUI/GameProgressWidget(Clone)", "statusText: Ready");
        Act("openSupply", "SupplyInfoWidget(Clone)", "red1/reload", "已发送装填子弹请求", "red1/state", "state: 装填中");
        Act("openRune", "RunePanel(Clone)", "rune1/activableBtn", null, "rune1/state", "state: 可激活");
        // The hub's stop button stops both runes.
        int mark = ui.ServerMark;
        ui.Click(Env + "stopRune");
        Assert.True(ui.WaitServer("能量机关[22]状态切换至:EnergyRuneDisable", 5, mark) && ui.WaitServer("能量机关[23]状态切换至:EnergyRuneDisable", 5, mark));
        Act("openAirport", "AirportPanel(Clone)", "airport1/planeOn", "已发送飞机停留请求", "airport1/stateLabel", "stateLabel: 飞机停留");
        Act("openSafety", "SafetyPanel(Clone)", "red/upliftBtn", null, "red/lift1State", "lift1State: 最高点");
        Act("openSafety", "SafetyPanel(Clone)", "red/downliftBtn", null, "red/lift1State", "lift1State: 最低点");
        // The flycat's label shows its reported state while it stays connected.
        Act("openSafety", "SafetyPanel(Clone)", "red/flycatResetBtn", null, "red/flycatState", "flycatState: 已经复位");

        // The elevator row on the map opens the panel of the nine lifts: one lift, then all.
        ui.Click("MainUI/Map/elevator/openElevatorPanel");
        ui.Click("ElevatorPanel(Clone)/btnArr (0)/down");
        ui.WaitShow("MainUI/Map/elevator", "stateArr (0): 降");
        ui.Click("ElevatorPanel(Clone)/allUp");
        ui.WaitShow("MainUI/Map/elevator", "stateArr (0): 升\n  stateArr (1): 升");

        // Reloading is refused outside the ready stage.
        ui.Gm("-pre");
        ui.WaitShow("MainUI/GameProgressWidget(Clone)", "statusText: Setup");
        ui.Click(Env + "openSupply");
        ui.Click("SupplyInfoWidget(Clone)/red2/reload");
        Assert.Contains("text_msg: 只有在就绪状态下才能进行装填子弹", ui.Show("MessageBox(Clone)"));
        ui.Gm("-free");
    }
}
