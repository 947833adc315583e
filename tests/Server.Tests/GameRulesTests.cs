// Rules carried by the server's death names, run through the server's own classes in this process.
// The game and gate services exist but run no threads: what is posted stays queued.
using Xunit;

/// <summary>
/// Checks two death rules on the server's classes: a side's first death notifies that side's base,
/// and damage statistics are split by cause.
/// </summary>
public class GameRulesTests
{
    static GameRulesTests()
    {
        // Skips registration when the game service is already found, so it happens only once per
        // process.
        if (BaseService.Find(ServiceID.Game) == null)
        {
            ServiceManager.Instance.AddService(ServiceID.Gate, new BaseService());
            ServiceManager.Instance.AddService(ServiceID.Game, new GameService());
        }
    }

    [Fact]
    public void FirstDeathOfASideReachesItsOwnBase()
    {
        BaseStatRobotNotifyEnv got = null;
        BaseService.Find(ServiceID.Game).AddEvent(EventDef.BaseStatRobotNotify, new System.Action<BaseStatRobotNotifyEnv>(e => got = e));
        FirstDeathMechanism deaths = new FirstDeathMechanism();
        // Setter runs under BATTLE; the finally resets the shared singleton so later tests do not
        // inherit the battle state.
        DataManager.Instance.progress = GameProgressType.BATTLE;
        try
        {
            Assert.True(deaths.Setter(13, HpChangeType.HIT_BULLET));
            Assert.Equal(UserID.ROBOT_BLUEBASE, got.baseStatRecvID);
            Assert.True(got.bFirstDeathInTeam);

            // A second blue death still reaches the blue base but is no longer flagged as the
            // team's first.
            Assert.False(deaths.Setter(UserID.ROBOT_BLUEGUARD, HpChangeType.HIT_BULLET));
            Assert.Equal(UserID.ROBOT_BLUEBASE, got.baseStatRecvID);
            Assert.False(got.bFirstDeathInTeam);
        }
        finally
        {
            DataManager.Instance.progress = 0;
        }
    }

    [Fact]
    public void DeathDetailCountsEachCauseApart()
    {
        RTSData rts = new RTSData();
        // Losses go in as negative HP changes and are counted as positive amounts per cause: 10 +
        // 5 + 7 gives all = 22.
        rts.StatisticData(-10, HpChangeType.HIT_GUN);
        rts.StatisticData(-5, HpChangeType.OVER_HEAT);
        rts.StatisticData(-7, HpChangeType.SERVER_KILL);
        Assert.Equal(10, rts.detail.byattack);
        Assert.Equal(5, rts.detail.byoverheat);
        Assert.Equal(7, rts.detail.bykill);
        Assert.Equal(22, rts.detail.all);
    }
}
