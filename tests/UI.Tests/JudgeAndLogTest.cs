using System.IO;
using System.Linq;
using Xunit;

// Judge messages go to a team or a robot's client while a number key holds the comment open; the log view shows
// them, scrolls, opens large and exports to text files.
[Collection("ui session")]
public class JudgeAndLogTest
{
    const string Log = "MainUI/LogWidget";
    readonly UiSession ui;

    public JudgeAndLogTest(UiSession session)
    {
        ui = session;
        ui.CloseGm();
    }

    void SendToRed(int comment)
    {
        ui.Run("key Alpha" + comment + " down");
        ui.Click("MainUI/RedTeamInfoWidget(Clone)/infoBtn");
        ui.Run("key Alpha" + comment + " up");
    }

    [Fact]
    public void JudgeMessagesReachTeamAndClient()
    {
        ui.Run("key Alpha1 down");
        Assert.Contains("text: 1、请立即停止违规操作", ui.Show("MainUI/JudgeWidget(Clone)"));
        ui.Click("MainUI/RedTeamInfoWidget(Clone)/infoBtn");
        ui.Run("key Alpha1 up");
        Assert.Contains("GM: -sendmsgtoteam 1 请立即停止违规操作", ui.UiOutput);
        ui.WaitShow(Log + "/logMesh", "给红队发送：请立即停止违规操作");

        ui.Run("key Alpha2 down");
        ui.Click("MainUI/RobotsLeftFrame/RobotItem(Clone)[0]/btn_item");
        ui.Run("key Alpha2 up");
        Assert.Contains("GM: -sendmsgtoclient 1 请注意场地安全", ui.UiOutput);
        // A number with no comment opens nothing, and a team click without one sends nothing.
        ui.Run("key Alpha9 down");
        Assert.Contains("no object", ui.Show("MainUI/JudgeWidget(Clone)"));
        ui.Run("key Alpha9 up");
    }

    [Fact]
    public void LogViewScrollsOpensLargeAndExports()
    {
        for (int i = 1; i <= 3; i++) SendToRed(i);
        string end = ui.WaitShow(Log + "/logMesh", "给红队发送：请检查机器人状态");
        ui.Click(Log + "/btn_arrowUp");
        string up = ui.Show(Log + "/logMesh");
        Assert.NotEqual(end, up);
        Assert.DoesNotContain("请检查机器人状态", up);
        ui.Click(Log + "/btn_openHighLogWidget");
        Assert.Contains("给红队发送", ui.Show("HighLogWidget(Clone)/logMesh"));

        string dir = Path.Combine(Path.GetFullPath(Path.Combine(System.AppContext.BaseDirectory, "..", "SelvaVelUI")), "RM裁判系统日志");
        if (Directory.Exists(dir)) Directory.Delete(dir, true);
        ui.Click(Log + "/btn_deriveLog");
        string all = Directory.GetFiles(dir, "总日志.txt", SearchOption.AllDirectories).Single();
        Assert.Contains("裁判信息 给红队发送：请检查机器人状态", File.ReadAllText(all));
        Directory.Delete(dir, true);
    }
}
