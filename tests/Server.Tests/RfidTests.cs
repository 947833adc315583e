using System.Linq;
using Xunit;

/// <summary>
/// Official RFID cards swiped by a robot at the field's locations (RfidReq 11 through the robot stand-in).
/// </summary>
public class RfidTests
{
    [Fact]
    public void CardsAtLocationsGiveTheirBuffsUntilTheRobotLeaves()
    {
        using (Proc server = Proc.StartServer())
        using (UiClient ui = new UiClient())
        using (Proc robot = new Proc("Robot", "1 seconds=8 status wait:1500 rfid:1,0,1,1,2 rfid:1,1,1,0,3"))
        {
            Assert.Equal(0u, ui.Login());
            RobotTests.LoggedIn(robot);
            MatchTests.Gm(ui, "-battle", GameProgressType.BATTLE);

            // In the match red hero 1 swipes the card of red resurgence point 0 (official, role card 1, effect red,
            // sub type 2) and that of blockhouse 1 (card 1, neutral, sub type 3): the point's heal (buff 8), the
            // blockhouse's cooling (17) and defence (10).
            Robot(ui, r => new[] { 8, 17, 10 }.All(id => r.buffSlot.buffArray.Any(b => b.buffId == id)));
            // No swipe for two seconds: it has left both, and the buffs go with it.
            ui.Clear();
            Robot(ui, r => !r.buffSlot.buffArray.Any(b => b.buffId == 8 || b.buffId == 17 || b.buffId == 10));
        }
    }

    private static void Robot(UiClient ui, System.Func<RobotSyncData, bool> match)
    {
        RobotTests.Robot(ui, 1, match);
    }
}
