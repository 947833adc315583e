using Xunit;

// The exception panel lists what each robot lacks, the map places a pawn for each robot on the field, and the
// map's rune and base device tiles send their -rune and -basedev commands.
[Collection("ui session")]
public class StatusPanelsTest
{
    readonly UiSession ui;

    public StatusPanelsTest(UiSession session) { ui = session; }

    [Fact]
    public void ExceptionsMapAndDeviceTiles()
    {
        ui.Gm("-free");
        // The robot stand-in reports itself at (1, 2) on the 28 x 15 field.
        ui.WaitShow("MainUI/Map/pawns", "R1 at -3.17,-1.87\n    map_court\n    text_name: R1", 15);
        ui.Click("MainUI/ExceptionWidget(Clone)/openExceptionPanelBtn");
        string panel = ui.WaitShow("ExceptionPanel(Clone)", "red1\n    textException: Client \n    textName: 【Red1】");
        Assert.Contains("red2\n    textException: Client WiFi \n    textName: 【Red2】", panel);
        Assert.Contains("textName: 【BlueBase】", panel);

        // Robots with exceptions at self-check: the UI pauses the match and asks; continue resumes it.
        ui.Gm("-pre");
        int mark = ui.ServerMark;
        ui.Gm("-check");
        Assert.True(ui.WaitServer("技术暂停", 8, mark));
        Assert.DoesNotContain("m_exWidget [inactive]", ui.Show("MainUI/SelfcheckExceptionWidget(Clone)"));
        ui.Click("MainUI/SelfcheckExceptionWidget(Clone)/btnContinue");
        Assert.Contains("GM: -resume", ui.UiOutput);
        ui.Gm("-free");

        mark = ui.ServerMark;
        ui.Click("MainUI/Map/baseDev1/OpenBaseDev");
        Assert.True(ui.WaitServer("红方基地展开", 5, mark));
        mark = ui.ServerMark;
        ui.Click("MainUI/Map/rune2/btnControl");
        ui.Click("SubPannelRune(Clone)/BtnAvailable");
        Assert.True(ui.WaitServer("能量机关[23]状态切换至:EnergyRuneAvailable", 5, mark));

    }
}
