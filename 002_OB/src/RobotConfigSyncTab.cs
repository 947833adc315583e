/// <summary>
/// Builds a default, fully allocated robot configuration table, so callers can fill its fields
/// without creating any nested objects themselves. The five subclasses add nothing and only pass
/// their type number to the base constructor. The base constructor stores that type and creates the
/// module, health and game-limit parts. Under game limits it sets up a 12-byte power table and
/// three each of shooter, heat and fire-rate limits, each with its own 12-byte table.
/// </summary>
public class AirplaneRobotConfigSyncTab:RobotConfigSyncTab
{
    public AirplaneRobotConfigSyncTab(int type):base(type)
    {}
}
public class BaseRobotConfigSyncTab : RobotConfigSyncTab
{
    public BaseRobotConfigSyncTab(int type)
        : base(type)
    { }
}
public class GuardRobotConfigSyncTab:RobotConfigSyncTab
{
    public   GuardRobotConfigSyncTab(int type) :base(type)
    {}
}
public class HeroRobotConfigSyncTab:RobotConfigSyncTab
{
    public HeroRobotConfigSyncTab(int type) : base(type)
    { }
}
public class InfantryRobotConfigSyncTab:RobotConfigSyncTab
{
    public InfantryRobotConfigSyncTab(int type) : base(type)
    { }
}
public class RobotConfigSyncTab
{
    public RobotInitCfgTab robotInitCfgTab;
    public int type;
    public RobotConfigSyncTab(int r_type)
    {


        type = r_type;
        // A new tree is built on every construction, so two instances never share nested objects
        // or byte arrays.
        robotInitCfgTab = new RobotInitCfgTab();

        robotInitCfgTab.moudleNum = new MoudleNum();
        robotInitCfgTab.healthCalc = new HealthCalc();
        robotInitCfgTab.gameLimit = new GameLimit();
        robotInitCfgTab.gameLimit.powerHurtTab = new byte[12];

        robotInitCfgTab.gameLimit.shooterLimits = new ShooterLimit[3];
        robotInitCfgTab.gameLimit.heatLimits = new HeatLimit[3];
        robotInitCfgTab.gameLimit.freqLimits = new ShooterFreqLimit[3];
        // Each of the three shooter slots gets its own object and its own 12-byte table; the heat
        // and fire-rate loops below follow the same pattern.
        for (int i = 0; i < 3; ++i)
        {
            robotInitCfgTab.gameLimit.shooterLimits[i] = new ShooterLimit();
            robotInitCfgTab.gameLimit.shooterLimits[i].shooterSpdHurtTab = new byte[12];
        }

        for (int i = 0; i < 3; ++i)
        {
            robotInitCfgTab.gameLimit.heatLimits[i] = new HeatLimit();
            robotInitCfgTab.gameLimit.heatLimits[i].heatHurtTab = new byte[12];

        }

        for (int i = 0; i < 3; ++i)
        {

            robotInitCfgTab.gameLimit.freqLimits[i] = new ShooterFreqLimit();
            robotInitCfgTab.gameLimit.freqLimits[i].shooterFreqHurtTab = new byte[12];
        }




      
      
    }








}
