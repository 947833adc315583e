using Xunit;

// A robot's row follows the server's sync; its buttons and its power panel act on that robot.
[Collection("ui session")]
public class RobotRowTest
{
    const string R1 = "MainUI/RobotsLeftFrame/RobotItem(Clone)[0]";
    const string Power = "PowerSubpanel(Clone)";
    readonly UiSession ui;

    public RobotRowTest(UiSession session) { ui = session; }

    [Fact]
    public void RowShowsTheRobotAndItsCommandsActOnIt()
    {
        ui.Gm("-free");
        ui.WaitShow(R1, "robot_connection_state: Online", 15);
        ui.WaitShow(R1, "robot_hp: 1500/1500");
        Assert.Contains("robot_survival_state: Alive", ui.Show(R1));

        ui.ClickConfirm(R1 + "/btn_kill", "Confirm 1 Robot Defeat");
        ui.WaitShow(R1, "robot_hp: 0/1500");
        Assert.Contains("robot_survival_state: NonREV", ui.Show(R1));
        // A robot that is not connected is refused before any command goes out.
        ui.Click("MainUI/RobotsLeftFrame/RobotItem(Clone)[1]/btn_kill");
        Assert.Contains("text_msg: 该机器人未连接服务器", ui.Show("MessageBox(Clone)"));

        ui.ClickConfirm("MainUI/GameControlWidget(Clone)/btn_reviveAllRobot", "Confirm All Robots Reviveal");
        ui.WaitShow(R1, "robot_hp: 1500/1500");
        ui.ClickConfirm("MainUI/GameControlWidget(Clone)/btn_killAllRobot", "Confirm Kill All Robots");
        ui.WaitShow(R1, "robot_hp: 0/1500");

        ui.Click(R1 + "/btn_header");
        Assert.Contains("textID: R1", ui.Show(Power));
        // The power graph runs against the threshold the referee types.
        ui.Run("type " + Power + "/inputTx 80");
        string graph = ui.WaitShow(Power + "/PowerGraph", "last 80]");
        Assert.Matches(@"Series1 \[\d+ points, last 0\]", graph);
        ui.Click(Power + "/btnReset");
        ui.WaitShow(R1, "robot_hp: 1500/1500");
        ui.Run("type " + Power + "/inputExp 100");
        ui.Click(Power + "/btnUpgrade");
        ui.WaitShow(R1, "robot_level: Lv:2");
        ui.Click(Power + "/btnQueryAmor");
        ui.WaitShow(Power, "textAmor (0): Armor0:Life100.00");
    }
}
