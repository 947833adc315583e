using Xunit;

// When the match result cannot be uploaded to the tournament system, the server tells the UI and the upload notice
// shows until the referee closes it.
public class UploadNoticeTest
{
    [Fact]
    public void FailedUploadShowsTheNotice()
    {
        using var ui = new UiSession(true, true);
        Assert.True(ui.WaitServer("赛事系统登录成功", 10));
        Assert.Contains("SubPannelGSResult(Clone) [inactive]", ui.Show("MainUI/SubPannelGSResult(Clone)"));
        ui.WaitShow("MainUI/RobotsLeftFrame/RobotItem(Clone)[0]", "robot_connection_state: Online", 15);
        ui.StopGameSystem();
        ui.Gm("-start");
        ui.WaitShow("MainUI/GameProgressWidget(Clone)", "statusText: In play", 10);
        // The red base falls: the match ends on its own and its result goes to the tournament system.
        ui.Gm("-kill 8");
        ui.WaitShow("MainUI/SubPannelGSResult(Clone)", "SubPannelGSResult(Clone)\n");
        ui.Click("MainUI/SubPannelGSResult(Clone)/ClearNotify");
        Assert.Contains("SubPannelGSResult(Clone) [inactive]", ui.Show("MainUI/SubPannelGSResult(Clone)"));
    }
}
