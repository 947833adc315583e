/*
 * Decides the game mode and style from XML files under ./Config and loads every per-mode table.
 * Creating the singleton reads the style, reads the mode, loads that mode's folder, and then
 * stores both values on DataManager, so the tables are in place before anything reads the mode
 * from there. Loading also writes the mode back to GameModeConfigPath.xml, so an unrecognised path
 * string is saved as Standard after its first run. All paths are relative to the process's working
 * directory.
 */
using System;
using System.Xml;
using System.IO;
using GameMessageUnion;

internal class ConfigManager
{
    /// <summary>
    /// Set once in the constructor from GetGameMode and exposed through GameMode. It can hold
    /// GameMode_Unknown even though the Standard tables were loaded.
    /// </summary>
    static int m_gameMode;

    /// <summary>
    /// These file names are joined to ./Config/ plus the mode folder in LoadConfig. The two public
    /// ones can also be read from other classes.
    /// </summary>
    const string robotLoginConfig = "GateStandardRobotType.csv";
    const string buffconfig = "BuffConfig.csv";
    const string ServerProgressconfig = "ServerProgressConfig.xml";
    const string smallAttackRuneconfig = "SmallAttackRuneConfig.xml";
    const string bigAttackRuneconfig = "BigAttackRuneConfig.xml";
    const string blockHouseconfig = "BlockHouseConfig.xml";
    const string magazineconfig = "MagazineConfig.xml";
    const string supplyconfig = "SupplyConfig.xml";
    const string airplaneRobotconfig = "AirplaneRobotConfig.csv";
    const string baseRobotconfig = "BaseRobotConfig.csv";
    const string guardrobotconfig = "GuardRobotConfig.csv";
    const string heroRobotconfig = "HeroConfig.csv";
    const string infantryconfig = "InfantryConfig.csv";
    const string sapperconfig = "SapperConfig.csv";
    public const string robotdataconfig = "RobotDataConfig.csv";
    public const string robotModuleNumConfig = "RobotModuleConfig.csv";
    const string overPowerconfig = "OverPowerConfig.csv";
    const string overSpeedconfig = "OverSpeedConfig.csv";
    const string overHeatconfig = "OverHeatConfig.xml";
    const string globeconfig = "GlobeConfig.xml";
    const string detectKillconfig = "detectKillerConfig.xml";
    const string gameSystemConfig = "GameSystemConfig.xml";
    const string mapOffestConfig = "MapOffsetConfig.txt";
    const string warningConfig = "WarningConfig.xml";

    const string airplaneEnergtConfig = "AirPlaneEnergyConfig.xml";

    /// <summary>
    /// 游戏模式
    /// </summary>
    public static int GameMode
    {
        get
        {
            return m_gameMode;
        }
    }

    private static ConfigManager m_instance;
    private ConfigManager()
    {
        int gameStyle = GetGameStyle();
        m_gameMode = GetGameMode();
        // If any loader throws, the exception leaves the constructor before m_instance is
        // assigned, so m_instance stays null and the next Instance access tries again.
        LoadConfig(m_gameMode);
        DataManager.Instance.GameMode = m_gameMode;
        DataManager.Instance.GameStyle = gameStyle;

    }
    public static ConfigManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new ConfigManager();
            }
            return m_instance;
        }
    }

    #region 获取游戏风格

    public int GetGameStyle()
    {
        string configPath = "./Config/GameStyleConfig.xml";
        // A missing style file is not fatal: it is logged and the style falls back to 0. The mode
        // file, by contrast, is required.
        if (!File.Exists(configPath))
        {
            Shell.LogError_Game(LogType.Log_All, 0, "file not found : " + configPath);
            return 0;
        }
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.Load(configPath);
        XmlElement xmlElem = xmlDoc.DocumentElement;
        // Only the first configStyle element is read. If there is none, the indexer yields null
        // and GetAttribute then throws.
        XmlElement configStyle = xmlElem.GetElementsByTagName("configStyle")[0] as XmlElement;
        string parameter = configStyle.GetAttribute("gameStyle");
        // Int32.Parse throws on a missing or non-numeric value. Any number other than 0, negatives
        // included, yields style 1.
        if (Int32.Parse(parameter) == 0)//娱乐模式
        {
            return 0;
        }
        else//对抗模式
        {
            return 1;
        }
    }
    #endregion
    /// <summary>
    /// 获取游戏模式
    /// </summary>
    /// <returns></returns>
    public int GetGameMode()
    {
        // Unlike GameStyleConfig.xml, this file must exist; if it is absent the exception aborts
        // creation of the singleton.
        string configPath = "./Config/GameModeConfigPath.xml";
        if (!File.Exists(configPath))
        {
            throw new Exception("file not found : " + configPath);
        }
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.Load(configPath);
        XmlElement xmlElem = xmlDoc.DocumentElement;
        XmlElement configPathNode = xmlElem.GetElementsByTagName("configPath")[0] as XmlElement;
        // Matching is exact and case-sensitive, so "standard" falls to the default case.
        string modePath = configPathNode.GetAttribute("path");

        switch (modePath)
        {
            case "Standard":
                {
                    return (int)EnumGameMode.GameMode_Standard;
                }
            case "ICRA":
                {
                    return (int)EnumGameMode.GameMode_ICRA;
                }
            case "Tech":
                {
                    return (int)EnumGameMode.GameMode_Tech;
                }
            case "Student":
                {
                    return (int)EnumGameMode.GameMode_Student;
                }
            case "UserA":
                {
                    return (int)EnumGameMode.GameMode_UserA;
                }
            case "UserB":
                {
                    return (int)EnumGameMode.GameMode_UserB;
                }
            case "Individual":
                {
                    return (int)EnumGameMode.GameMode_Individual;
                }
            default:
                {
                    // Unknown is returned rather than thrown. LoadConfig(int) then loads the
                    // Standard folder and rewrites the file.
                    return (int)EnumGameMode.GameMode_Unknown;
                }
        }
    }

    /// <summary>
    /// Does the reverse of GetGameMode: it stores the folder name for a mode in the path attribute
    /// and saves the file in place. Any unlisted value, GameMode_Unknown included, is written as
    /// Standard, so reading the file back with GetGameMode returns GameMode_Standard.
    /// </summary>
    public void WriteGameMode(int type)
    {
        string configPath = "./Config/GameModeConfigPath.xml";
        if (!File.Exists(configPath))
        {
            throw new Exception("file not found : " + configPath);
        }
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.Load(configPath);
        XmlElement xmlElem = xmlDoc.DocumentElement;
        XmlElement configPathNode = xmlElem.GetElementsByTagName("configPath")[0] as XmlElement;


        switch (type)
        {
            case (int)EnumGameMode.GameMode_Standard:
                {
                    configPathNode.SetAttribute("path", "Standard");
                    break;
                }
            case (int)EnumGameMode.GameMode_ICRA:
                {
                    configPathNode.SetAttribute("path", "ICRA");
                    break;
                }
            case (int)EnumGameMode.GameMode_Tech:
                {
                    configPathNode.SetAttribute("path", "Tech");
                    break;
                }
            case (int)EnumGameMode.GameMode_Student:
                {
                    configPathNode.SetAttribute("path", "Student");
                    break;
                }
            case (int)EnumGameMode.GameMode_UserA:
                {
                    configPathNode.SetAttribute("path", "UserA");
                    break;
                }
            case (int)EnumGameMode.GameMode_UserB:
                {
                    configPathNode.SetAttribute("path", "UserB");
                    break;
                }
            case (int)EnumGameMode.GameMode_Individual:
                {
                    configPathNode.SetAttribute("path", "Individual");
                    break;
                }
            default:
                {
                    configPathNode.SetAttribute("path", "Standard");
                    break;
                }

        }
        // Save writes back the whole loaded document, so other nodes in the file are kept.
        xmlDoc.Save(configPath);
    }
    /// <summary>
    /// 加载游戏配置
    /// </summary>
    /// <param name="gameMode"></param>
    public void LoadConfig(int gameMode)
    {
        string gameModePath = "";

        // Example: a file holding path="Foo" gives GameMode_Unknown, which selects Standard/ here.
        // The WriteGameMode call below then saves "Standard", so the next start reads
        // GameMode_Standard.
        switch (gameMode)
        {
            case (int)EnumGameMode.GameMode_Standard:
                {
                    gameModePath = "Standard/";
                    break;
                }
            case (int)EnumGameMode.GameMode_ICRA:
                {
                    gameModePath = "ICRA/";
                    break;
                }
            case (int)EnumGameMode.GameMode_Tech:
                {
                    gameModePath = "Tech/";
                    break;
                }
            case (int)EnumGameMode.GameMode_Student:
                {
                    gameModePath = "Student/";
                    break;
                }
            case (int)EnumGameMode.GameMode_UserA:
                {
                    gameModePath = "UserA/";
                    break;
                }
            case (int)EnumGameMode.GameMode_UserB:
                {
                    gameModePath = "UserB/";
                    break;
                }
            case (int)EnumGameMode.GameMode_Individual:
                {
                    gameModePath = "Individual/";
                    break;
                }
            default:
                {
                    gameModePath = "Standard/";
                    break;
                }
        }
        LoadConfig(gameModePath);
        // Runs after the tables load, so a loader that throws leaves the file unchanged.
        WriteGameMode(gameMode);
    }

    /// <summary>
    /// 加载游戏配置文件
    /// </summary>
    /// <param name="gameModePath">Standard/</param>
    private void LoadConfig(string gameModePath)
    {
        // Uses the folder chosen for the given mode. The game system table is
        // loaded only for Standard and ICRA.
        if (gameModePath == "Standard/" || gameModePath == "ICRA/")
        {
            GameSystemManagerConfig.LoadConfig("./Config/" + gameModePath + gameSystemConfig);
        }
        // An exception from any loader below stops the sequence at that call, and the tables after
        // it are not loaded.
        RobotLoginConfig.LoadConfig("./Config/" + gameModePath + robotLoginConfig);
        BuffConfig.LoadConfig("./Config/" + gameModePath + buffconfig);
        ServerProgressConfig.LoadConfig("./Config/" + gameModePath + ServerProgressconfig);
        // The attack rune table is loaded from the big rune file.
        AttackRuneConfig.LoadConfig("./Config/" + gameModePath + bigAttackRuneconfig);
        BlockHouseConfig.LoadConfig("./Config/" + gameModePath + blockHouseconfig);
        MagazineConfig.LoadConfig("./Config/" + gameModePath + magazineconfig);
        SupplyConfig.LoadConfig("./Config/" + gameModePath + supplyconfig);
        RobotsConfig.LoadRobotsDataConfig("./Config/" + gameModePath + robotdataconfig);
        RobotsConfig.LoadRobotModuleNumConfig("./Config/" + gameModePath + robotModuleNumConfig);
        OverPowerConfig.LoadConfig("./Config/" + gameModePath + overPowerconfig);
        OverSpeedConfig.LoadConfig("./Config/" + gameModePath + overSpeedconfig);
        GlobeConfig.LoadConfig("./Config/" + gameModePath + globeconfig);
        DetectKillerConfig.LoadConfig("./Config/" + gameModePath + detectKillconfig);
        OverHeatConfig.LoadConfig("./Config/" + gameModePath + overHeatconfig);
        GlobeConfig.LoadConfig("./Config/" + gameModePath + globeconfig);
        AirPlaneEnergyConfig.LoadConfig("./Config/" + gameModePath + airplaneEnergtConfig);
        // Called without the mode folder, unlike the loaders around it.
        MapOffsetConfig.LoadConfig();
        WarningConfig.LoadConfig("./Config/" + gameModePath + warningConfig);


        // Runs last, after all the per-mode tables above are loaded, and builds one table per
        // robot type through RobotConfigTabFactory.
        RobotInitTableConfig.LoadConfig();
    }
}
