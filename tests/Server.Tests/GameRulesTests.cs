// Rules carried by the server's hit, death and aura names, run through the server's own classes in this process.
// The game and gate services exist but run no threads: what the robots post stays queued.
using Xunit;

public class GameRulesTests
{
    static GameRulesTests()
    {
        if (BaseService.Find(ServiceID.Game) == null)
        {
            ServiceManager.Instance.AddService(ServiceID.Gate, new BaseService());
            ServiceManager.Instance.AddService(ServiceID.Game, new GameService());
            RobotManager.Instance.robots = new Robot[UserID.ROBOT20 + 1];
            RobotManager.Instance.FirstRobotDeathMechanism = new FirstDeathMechanism();
        }
    }

    static Robot NewInfantry(int id)
    {
        Robot robot = new InfantryRobot(id, RobotType.INFANTRY, 1);
        RobotManager.Instance.robots[id] = robot;
        robot.m_rdata.m_robotStateMachine.SetConnectionState(true);
        robot.m_rdata.m_robotStateMachine.SetRobotSurvivalState(true);
        robot.m_rdata.curhp = robot.m_rdata.fixHp = 1000;
        robot.m_rdata.hurtBullet = 10;
        robot.m_rdata.hurtGolf = 100;
        robot.m_rdata.hurtCrash = 2;
        return robot;
    }

    [Fact]
    public void HitTakesTheDamageOfItsType()
    {
        Robot robot = NewInfantry(3);

        robot.Proc_OnHit(HitType.HIT_GOLF, 0, 0f);
        Assert.Equal(900, robot.m_rdata.curhp);
        robot.Proc_OnHit(HitType.HIT_BULLET, 0, 0f);
        Assert.Equal(890, robot.m_rdata.curhp);
        robot.Proc_OnHit(HitType.HIT_CRASH, 0, 0f);
        Assert.Equal(888, robot.m_rdata.curhp);
    }

    [Fact]
    public void ServerKillLeavesTheRobotUnrevivable()
    {
        Robot killed = NewInfantry(4);
        killed.controlModule.Kill();
        Assert.Equal((int)RobotDeathState.Kill, killed.m_rdata.m_robotStateMachine.DEATHSUBSTATE);

        Robot overheated = NewInfantry(5);
        overheated.m_rdata.curhp = 0;
        overheated.m_rdata.curRebornCD = -1;
        Assert.True(overheated.Proc_OnDeath(RobotDeathReason.OverHeatDeath));
        Assert.Equal(RobotDeathType.Reliving, overheated.m_rdata.m_robotStateMachine.DEATHSUBSTATE);
    }

    [Fact]
    public void FirstDeathOfASideReachesItsOwnBase()
    {
        BaseStatRobotNotifyEnv got = null;
        BaseService.Find(ServiceID.Game).AddEvent(EventDef.BaseStatRobotNotify, new System.Action<BaseStatRobotNotifyEnv>(e => got = e));
        FirstDeathMechanism deaths = new FirstDeathMechanism();
        DataManager.Instance.progress = GameProgressType.BATTLE;
        try
        {
            Assert.True(deaths.Setter(13, HpChangeType.HIT_BULLET));
            Assert.Equal(UserID.ROBOT_BLUEBASE, got.baseStatRecvID);
            Assert.True(got.bFirstDeathInTeam);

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
        rts.StatisticData(10, HpChangeType.HIT_GUN);
        rts.StatisticData(5, HpChangeType.OVER_HEAT);
        rts.StatisticData(7, HpChangeType.SERVER_KILL);
        Assert.Equal(10, rts.detail.byattack);
        Assert.Equal(5, rts.detail.byoverheat);
        Assert.Equal(7, rts.detail.bykill);
        Assert.Equal(22, rts.detail.all);
    }

    [Fact]
    public void RuneAuraOfAKindRunsOnce()
    {
        AuraManager auras = AuraManager.Instance;
        auras.AddRedBigRuneAura();
        BaseAura first = auras.RedBigRuneAura;
        auras.AddRedBigRuneAura();
        Assert.True(first.m_destroyed);
        Assert.NotSame(first, auras.RedBigRuneAura);

        auras.RedBigRuneAura.DestroySelfCompletely();
        Assert.Null(auras.RedBigRuneAura);
    }
}
