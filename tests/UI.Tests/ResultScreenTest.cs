using Xunit;

// Validating the match from the game menu's stage list opens the result screen with the server's result; a robot's
// row breaks its HP loss down by cause.
[Collection("ui session")]
public class ResultScreenTest
{
    readonly UiSession ui;

    public ResultScreenTest(UiSession session) { ui = session; }

    [Fact]
    public void ValidateShowsTheResultScreen()
    {
        ui.Gm("-free");
        ui.WaitShow("MainUI/RobotsLeftFrame/RobotItem(Clone)[0]", "robot_hp: 1500/1500", 15);
        ui.Gm("-start");
        ui.WaitShow("MainUI/GameProgressWidget(Clone)", "statusText: In play", 10);
        ui.Gm("-kill 1");
        string loss = ui.WaitShow("MainUI/RobotsLeftFrame/RobotItem(Clone)[0]/hpLoss", "    value_number: ");
        Assert.Matches(@"value_number: \d+\n    label: KILL", loss);

        ui.Click("MainUI/GameProgressWidget(Clone)/btn_OpenMenu");
        ui.Click("GameMenuWidget(Clone)/btn_combobox");
        Assert.Contains("text: validate", ui.Show("GameMenuWidget(Clone)/combobox/comboboxItemPrefab(Clone)[4]"));
        ui.Click("GameMenuWidget(Clone)/combobox/comboboxItemPrefab(Clone)[4]");
        string result = ui.WaitShow("ResultPanelWidget(Clone)", "WinnerSchoolNameLabel: 平局");
        Assert.Contains("R1\n      hpLabel: 0/1500", result);
        Assert.Contains("WinneReasonLabel: 主裁判手动判定胜负", result);
        Assert.Contains("blueHitsLabel: 蓝队伤害量:1500", result);
        ui.Gm("-free");
    }
}
