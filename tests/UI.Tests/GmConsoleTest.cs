using Xunit;

// The back quote opens the GM console; a typed server command goes out as the referee typed it (the UI logs it)
// and the server's answer shows where its sync lands.
[Collection("ui session")]
public class GmConsoleTest
{
    readonly UiSession ui;

    public GmConsoleTest(UiSession session) { ui = session; }

    [Fact]
    public void TypedCommandsReachTheServer()
    {
        ui.Gm("-free");
        ui.Gm("-pre");
        Assert.Contains("GM: -pre", ui.UiOutput);
        ui.WaitShow("MainUI/GameProgressWidget(Clone)", "statusText: Setup");
        // Nothing typed, nothing sent.
        Assert.DoesNotContain("GM:", ui.Run("type MainUI/GMWidget(Clone)/inputField  "));
        ui.Gm("-free");
        ui.CloseGm();
    }
}
