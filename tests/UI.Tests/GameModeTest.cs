using System;
using System.IO;
using Xunit;

// The ruleset is chosen in the ready stage only; the server takes it, stores it in its settings and closes to be
// started again in it.
public class GameModeTest
{
    [Fact]
    public void RulesetIsSentInTheReadyStageOnly()
    {
        string stored = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "Server", "Config", "GameModeConfigPath.xml"));
        byte[] kept = File.ReadAllBytes(stored);
        try
        {
            using var ui = new UiSession(false);
            ui.Gm("-pre");
            ui.WaitShow("MainUI/GameProgressWidget(Clone)", "statusText: Setup");
            ui.Click("MainUI/GameModeBtn(Clone)/btn_Mode");
            ui.Click("GameModePanel(Clone)/btn_icra");
            Assert.Contains("text_msg: The competition system can only be switched when it is in the ready stage", ui.Show("MessageBox(Clone)"));

            ui.Gm("-free");
            ui.WaitShow("MainUI/GameProgressWidget(Clone)", "statusText: Ready");
            ui.Click("MainUI/GameModeBtn(Clone)/btn_Mode");
            ui.Click("GameModePanel(Clone)/btn_icra");
            Assert.Contains("text_msg: Switched to ICRA", ui.Show("MessageBox(Clone)"));
            Assert.True(ui.WaitServer("赛制切换成功：ICRA赛", 5));
            Assert.Contains("ICRA", File.ReadAllText(stored));
        }
        finally
        {
            File.WriteAllBytes(stored, kept);
        }
    }
}
