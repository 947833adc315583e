/// <summary>
/// Builds the configuration table sent to a robot of each type at login (ConfigTabAck), with its
/// module counts from RobotModuleConfig.csv.
/// </summary>
public class RobotConfigTabFactory
{
    private static RobotConfigTabFactory m_instance;
    /// <summary>
    /// Created on first read; CreateRobotConfigTab is static and does not go through this instance.
    /// </summary>
    public static RobotConfigTabFactory Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new RobotConfigTabFactory();
            }
            return m_instance;
        }
    }

    private RobotConfigTabFactory()
    {
    }

    public static RobotConfigSyncTab CreateRobotConfigTab(int robotType)
    {
        RobotConfigSyncTab tab;
        // Any type without a subclass of its own, such as the sapper, gets the plain
        // RobotConfigSyncTab, which still receives the module counts below.
        switch (robotType)
        {
            case RobotType.INFANTRY: tab = new InfantryRobotConfigSyncTab(robotType); break;
            case RobotType.HERO: tab = new HeroRobotConfigSyncTab(robotType); break;
            case RobotType.GUARD: tab = new GuardRobotConfigSyncTab(robotType); break;
            case RobotType.AIRPLANE: tab = new AirplaneRobotConfigSyncTab(robotType); break;
            case RobotType.BASESTATION: tab = new BaseRobotConfigSyncTab(robotType); break;
            default: tab = new RobotConfigSyncTab(robotType); break;
        }

        // The type is narrowed to a byte for the module table lookup, so only types 0-255 look up
        // their own entry.
        RobotModuleNumConfigItem modules = RobotsConfig.GetRobotModuleNumConfig((byte)robotType);
        // The counts are written into a local copy that is assigned back below; if MoudleNum is a
        // value type, leaving out that assignment would leave the tab's counts unchanged.
        MoudleNum num = tab.robotInitCfgTab.moudleNum;
        num.smallStrikeNum = modules.smallAmorNum;
        num.bigStrikeNum = modules.bigAmorNum;
        num.lightBarNUm = modules.ledbarNum;
        // The main-control count fills wifiNum and cameraTxNum fills cameraNum; the other fields
        // pair up by meaning, armour to strike and ledbar to light bar.
        num.wifiNum = modules.mainControlNum;
        num.smallShootNum = modules.smallShooterNum;
        num.bigShootNum = modules.bigShooterNum;
        num.cameraNum = modules.cameraTxNum;
        num.rfidNum = modules.rfidNum;
        num.uwbNum = modules.uwbNum;
        tab.robotInitCfgTab.moudleNum = num;
        return tab;
    }
}
