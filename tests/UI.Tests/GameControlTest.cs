using Xunit;

// Game control and game menu drive the match on the server; the match bar and the control panel follow it.
[Collection("ui session")]
public class GameControlTest
{
    const string Bar = "MainUI/GameProgressWidget(Clone)";
    const string Control = "MainUI/GameControlWidget(Clone)";
    readonly UiSession ui;

    public GameControlTest(UiSession session) { ui = session; }

    [Fact]
    public void ControlAndMenuRunTheMatchAndTheBarFollows()
    {
        ui.Gm("-free");
        ui.WaitShow(Control + "/text_MiddlePro", "START");
        // A result asked outside the battle gets the menu's refusal.
        ui.Click(Bar + "/btn_OpenMenu");
        ui.Click("GameMenuWidget(Clone)/btn_wintoRed");
        Assert.Contains("text_msg: Not started", ui.Show("MessageBox(Clone)"));

        ui.Click(Control + "/btn_Middle");
        ui.WaitShow(Bar, "statusText: Setup");
        ui.WaitShow(Control + "/text_MiddlePro", "RESET");
        // The stage list's self-check; the middle button pauses it (the pause timer opens) and resumes it.
        ui.Click(Bar + "/btn_OpenMenu");
        ui.Click("GameMenuWidget(Clone)/btn_combobox");
        ui.Click("GameMenuWidget(Clone)/combobox/comboboxItemPrefab(Clone)[3]");
        ui.WaitShow(Bar, "statusText: Initializing");
        ui.WaitShow(Control + "/text_MiddlePro", "PAUSE");
        ui.Click(Control + "/btn_Middle");
        ui.WaitShow(Control + "/text_MiddlePro", "RESUME");
        Assert.Contains("TimingWidget(Clone)", ui.Show("MainUI"));
        ui.Click(Control + "/btn_Middle");
        ui.WaitShow(Control + "/text_MiddlePro", "PAUSE");
        ui.Click(Bar + "/btn_OpenMenu");
        ui.ClickConfirm("GameMenuWidget(Clone)/btn_skipStart", "Confirm Skip Quick Start");
        ui.WaitShow(Bar, "statusText: In play");
        // The setup stages' dots are gone once the match is in play.
        Assert.DoesNotContain("PointPrefab(Clone)", ui.Show(Bar + "/statusWidget"));
        ui.WaitShow(Control + "/text_MiddlePro", "双方一级");
        // The battle start's elevator notice is not taken for an airport sync.
        Assert.DoesNotContain("ob == NULL", ui.UiOutput);

        // The middle button warns both teams at level 1; level 2 and 3 go through the warning panel.
        ui.Click(Control + "/btn_Middle");
        ui.WaitShow(Control + "/text_blueWarningLevel1", "(1)");
        ui.Click(Control + "/btn_redlevel2");
        ui.Click("MainUI/WarningPanelWidget(Clone)/btn_robot3");
        ui.WaitShow("MainUI/RobotsLeftFrame/RobotItem(Clone)[2]/warning_credit", "warning_credit: 7");
        ui.Click(Control + "/btn_redLevel3");
        ui.Click("MainUI/WarningPanelWidget(Clone)/btn_robot1");
        ui.WaitShow(Control + "/text_redWarningLevel3", "(1)");

        ui.Click(Bar + "/btn_OpenMenu");
        ui.ClickConfirm("GameMenuWidget(Clone)/btn_wintoRed", "Confirm Red Team Victory");
        ui.WaitShow(Bar, "statusText: Match Complete");
        ui.WaitShow(Bar, "meshpro_redScore: 1");
        // The rows show the buff the match end gives every robot.
        ui.WaitShow("MainUI/RobotsLeftFrame/RobotItem(Clone)[0]/buffWidget", "prefabBuffShow(Clone)");
        ui.WaitShow(Control + "/text_MiddlePro", "DISABLE");

        ui.ClickConfirm(Control + "/btn_resetGame", "Confirm Match Reset");
        ui.WaitShow(Bar, "statusText: Ready");
        int mark = ui.ServerMark;
        ui.Click(Control + "/btn_resetBaseAmor");
        Assert.True(ui.WaitServer("重置基地装甲", 5, mark));
    }
}
