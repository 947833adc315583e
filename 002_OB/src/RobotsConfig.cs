/*
 * Keeps two static tables loaded from CSV files: per-robot stats rows read as gb2312, and
 * per-robot module counts read as UTF-8. LoadRobotsDataConfig turns each row into a
 * RobotDataConfigItem through ParseRobotDataEntityString, which picks columns by
 * ENU_TROOPS_CONFIG_COLUMN values and splits the passive skill column with ParesBuff. The typed
 * getters then scan that list for a type name and level. LoadRobotModuleNumConfig fills the module
 * table, and GetRobotModuleNumConfig picks a row by robot type byte. Each loader must run before
 * its getters, which fail on a null list otherwise.
 */
using CSRDataConfig;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

public class RobotsConfig
{
    private static RobotsConfig m_instance;
    /// <summary>
    /// Rows from the stats CSV in file order; each typed getter scans all of them.
    /// </summary>
    private static List<RobotDataConfigItem> m_robotsDataConfigItems = null;
    /// <summary>
    /// Rows from the module-count CSV in file order. GetRobotModuleNumConfig addresses them by
    /// position, so row order carries meaning.
    /// </summary>
    private static List<RobotModuleNumConfigItem> m_robotsModuleNumConfigItems = null;

    /// <summary>
    /// Lazily created holder; every member is static, so the instance carries no data.
    /// </summary>
    public static RobotsConfig Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new RobotsConfig();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Walks the whole list without stopping, so if several rows share type Hero and the level, the
    /// last one wins. With no match, the new empty item made at the start is returned.
    /// </summary>
    public static RobotDataConfigItem GetHeroRobotDataConfig(int level)
    {
        RobotDataConfigItem result = new RobotDataConfigItem();
        for (int i = 0; i < m_robotsDataConfigItems.Count; i++)
        {
            if (m_robotsDataConfigItems[i].robotType == "Hero" && m_robotsDataConfigItems[i].robotLevel == level)
            {
                result = m_robotsDataConfigItems[i];
            }
        }
        if(result == null)
        {
            throw new Exception("无该等级该机器人配置");
        }
        return result;
    }
    /// <summary>
    /// Matches rows whose type column is exactly Infantary, case included. The same last-match rule
    /// as the hero lookup applies.
    /// </summary>
    public static RobotDataConfigItem GetInfantaryRobotDataConfig(int level)
    {
        RobotDataConfigItem result = new RobotDataConfigItem();
        for (int i = 0; i < m_robotsDataConfigItems.Count; i++)
        {
            if (m_robotsDataConfigItems[i].robotType == "Infantary" && m_robotsDataConfigItems[i].robotLevel == level)
            {
                result = m_robotsDataConfigItems[i];
            }
        }
        if (result == null)
        {
            throw new Exception("无该等级该机器人配置");
        }
        return result;
    }
    /// <summary>
    /// Same scan for type Sapper: the last row with that type and level is returned.
    /// </summary>
    public static RobotDataConfigItem GetSapperRobotDataConfig(int level)
    {
        RobotDataConfigItem result = new RobotDataConfigItem();
        for (int i = 0; i < m_robotsDataConfigItems.Count; i++)
        {
            if (m_robotsDataConfigItems[i].robotType == "Sapper" && m_robotsDataConfigItems[i].robotLevel == level)
            {
                result = m_robotsDataConfigItems[i];
            }
        }
        if (result == null)
        {
            throw new Exception("无该等级该机器人配置");
        }
        return result;
    }
    /// <summary>
    /// Same scan for type Airplane. The string comparison is ordinal, so a row typed airplane does
    /// not match.
    /// </summary>
    public static RobotDataConfigItem GetAirplaneRobotDataConfig(int level)
    {
        RobotDataConfigItem result = new RobotDataConfigItem();
        for (int i = 0; i < m_robotsDataConfigItems.Count; i++)
        {
            if (m_robotsDataConfigItems[i].robotType == "Airplane" && m_robotsDataConfigItems[i].robotLevel == level)
            {
                result = m_robotsDataConfigItems[i];
            }
        }
        if (result == null)
        {
            throw new Exception("无该等级该机器人配置");
        }
        return result;
    }
    /// <summary>
    /// Same scan for type Guard at the given level.
    /// </summary>
    public static RobotDataConfigItem GetGuardRobotDataConfig(int level)
    {
        RobotDataConfigItem result = new RobotDataConfigItem();
        for (int i = 0; i < m_robotsDataConfigItems.Count; i++)
        {
            if (m_robotsDataConfigItems[i].robotType == "Guard" && m_robotsDataConfigItems[i].robotLevel == level)
            {
                result = m_robotsDataConfigItems[i];
            }
        }
        if (result == null)
        {
            throw new Exception("无该等级该机器人配置");
        }
        return result;
    }
    /// <summary>
    /// Same scan for type Base; the level must equal the row's robotLevel column exactly.
    /// </summary>
    public static RobotDataConfigItem GetBaseRobotDataConfig(int level)
    {
        RobotDataConfigItem result = new RobotDataConfigItem();
        for (int i = 0; i < m_robotsDataConfigItems.Count; i++)
        {
            if (m_robotsDataConfigItems[i].robotType == "Base" && m_robotsDataConfigItems[i].robotLevel == level)
            {
                result = m_robotsDataConfigItems[i];
            }
        }
        if (result == null)
        {
            throw new Exception("无该等级该机器人配置");
        }
        return result;
    }

    /// <summary>
    /// General form of the typed lookups. type must equal the CSV type column exactly, so ("Hero",
    /// 2) returns the same row as GetHeroRobotDataConfig(2).
    /// </summary>
    public static RobotDataConfigItem GetCustomRobotDataConfig(string type, int level)
    {
        RobotDataConfigItem result = new RobotDataConfigItem();
        for (int i = 0; i < m_robotsDataConfigItems.Count; i++)
        {
            if (m_robotsDataConfigItems[i].robotType == type && m_robotsDataConfigItems[i].robotLevel == level)
            {
                result = m_robotsDataConfigItems[i];
            }
        }
        if (result == null)
        {
            throw new Exception("无该等级该机器人配置");
        }
        return result;
    }

    /// <summary>
    /// The list is replaced before reading, so a bad row leaves only the rows before it loaded.
    /// </summary>
    public static void LoadRobotsDataConfig(string csvpath)
    {
        m_robotsDataConfigItems = new List<RobotDataConfigItem>();
        string csvRobotDataConfigContent = File.ReadAllText(csvpath, Encoding.GetEncoding("gb2312"));
        StringReader reader = new StringReader(csvRobotDataConfigContent);
        string line;           
        line = reader.ReadLine();       //预留第一行表头
        while ((line = reader.ReadLine()) != null)
        {
            // Blank lines are not skipped here. Every line after the header must be a full row,
            // because a blank line splits into one empty field and the parse throws.
            string[] onLine = line.Split(',');
            m_robotsDataConfigItems.Add(ParseRobotDataEntityString(onLine));
        }

    }
    /// <summary>
    /// Maps a robot type byte to a module-count row.
    /// </summary>
    public static RobotModuleNumConfigItem GetRobotModuleNumConfig(byte robot_type)
    {
        // Base is checked first and always reads the sixth data row, index 5.
        if (robot_type == (byte)ENU_ROBOT_TYPE.ROBOTTYPE_BASE)
        {
            return m_robotsModuleNumConfigItems[5];
        }
        // Any other value below INFANTRY or above MAINFRAME throws.
        if (robot_type > (byte)ENU_ROBOT_TYPE.ROBOTTYPE_MAINFRAME || robot_type < (byte)ENU_ROBOT_TYPE.ROBOTTYPE_INFANTRY)
        {
            throw new Exception("无效机器人类别,机器人模块数量配置获取失败");
        }
        // A value v in range reads row v-1, so a value of 2 reads the second data row. The CSV
        // must therefore list robot types in enum order, starting at value 1.
        return m_robotsModuleNumConfigItems[robot_type-1];


    }
    /// <summary>
    /// Blank lines are skipped, and each row lands at its file position among the non-blank rows.
    /// </summary>
    public static void LoadRobotModuleNumConfig(string csvpath)
    {
        m_robotsModuleNumConfigItems = new List<RobotModuleNumConfigItem>();
        string _csvContent = File.ReadAllText(csvpath, Encoding.UTF8);
        StringReader reader = new StringReader(_csvContent);
        string line;
        line = reader.ReadLine();       //预留第一行表头
        while ((line = reader.ReadLine()) != null)
        {
            if (line == "") continue;
            string[] onLine = line.Split(',');
            RobotModuleNumConfigItem roomModuleNumConfigItem = ParseRobotModuleNumEntityString(onLine);            
            m_robotsModuleNumConfigItems.Add(roomModuleNumConfigItem);            
        }
    }
    /// <summary>
    /// Reads eleven columns in fixed order: ten byte counts, then a description. Convert.ToByte
    /// throws OverflowException for values above 255 or below 0, and any failure is printed and
    /// rethrown.
    /// </summary>
    public static RobotModuleNumConfigItem ParseRobotModuleNumEntityString(string[] entityString)
    {
        RobotModuleNumConfigItem m_tempRobotModuleNumConfigItem = new RobotModuleNumConfigItem();
        try
        {
            m_tempRobotModuleNumConfigItem.mainControlNum = Convert.ToByte(entityString[0]);
            m_tempRobotModuleNumConfigItem.bigAmorNum = Convert.ToByte(entityString[1]);
            m_tempRobotModuleNumConfigItem.smallAmorNum = Convert.ToByte(entityString[2]);
            m_tempRobotModuleNumConfigItem.smallShooterNum = Convert.ToByte(entityString[3]);
            m_tempRobotModuleNumConfigItem.bigShooterNum = Convert.ToByte(entityString[4]);
            m_tempRobotModuleNumConfigItem.rfidNum = Convert.ToByte(entityString[5]);
            m_tempRobotModuleNumConfigItem.cameraTxNum = Convert.ToByte(entityString[6]);
            m_tempRobotModuleNumConfigItem.cameraRxNum = Convert.ToByte(entityString[7]);
            m_tempRobotModuleNumConfigItem.ledbarNum = Convert.ToByte(entityString[8]);
            m_tempRobotModuleNumConfigItem.uwbNum = Convert.ToByte(entityString[9]);
            m_tempRobotModuleNumConfigItem.description = entityString[10];
        }
        catch (Exception e)
        {
            Utility.PrintException(e);
            throw e;
        }
        return m_tempRobotModuleNumConfigItem;
    }

    /// <summary>
    /// Columns are chosen by ENU_TROOPS_CONFIG_COLUMN values rather than fixed indices, so the CSV
    /// column order has to match that enum. A row shorter than the largest index used throws
    /// IndexOutOfRangeException, which is printed and rethrown.
    /// </summary>
    public static RobotDataConfigItem ParseRobotDataEntityString(string[] entityString)
    {
        RobotDataConfigItem tempRobotDataConfigItem = new RobotDataConfigItem();
        try
        {
            tempRobotDataConfigItem.robotLevel = Convert.ToInt32(entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_ROBOTLEVEL]);
            tempRobotDataConfigItem.robotType = entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_ROBOTNAME];
            tempRobotDataConfigItem.robotHP = Convert.ToInt32(entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_ROBOTHP]);
            tempRobotDataConfigItem.robotMaxHP = Convert.ToInt32(entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_ROBOTMAXHP]);
            tempRobotDataConfigItem.fixedPower = Convert.ToSingle(entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_CHARGINGSPEED]);
            tempRobotDataConfigItem.cachePowerThreshlod = Convert.ToSingle(entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_CHARGINGTHRESHOLD]);
            tempRobotDataConfigItem.bulletHurt = Convert.ToInt32(entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_BULLETHURT]);
            tempRobotDataConfigItem.golfHurt = Convert.ToInt32(entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_GOLFHURT]);
            tempRobotDataConfigItem.crashHurt = Convert.ToInt32(entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_CRASHHURT]);
            tempRobotDataConfigItem.fireSpeedSmallMuzzle = Convert.ToSingle(entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_BULLETFORCE]);
            tempRobotDataConfigItem.kineticEnergySmallMuzzle = Convert.ToSingle(entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_MOMENTUM]);
            tempRobotDataConfigItem.coolDownSmallMuzzle = Convert.ToInt32(entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_INTERVAL]);
            tempRobotDataConfigItem.fireSpeedBigMuzzle = Convert.ToSingle(entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_GOLFFORCE]);
            tempRobotDataConfigItem.kineticEnergyBigMuzzle = Convert.ToSingle(entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_MOMENTUM2]);
            tempRobotDataConfigItem.coolDownBigMuzzle = Convert.ToInt32(entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_COOLINGTIME2]);
            tempRobotDataConfigItem.beKilledExp = Convert.ToSingle(entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_KILLEXP]);
            tempRobotDataConfigItem.upgradeExp = Convert.ToSingle(entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_UPGRADEEXP]);
            tempRobotDataConfigItem.addExpPerMin = Convert.ToSingle(entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_PERMISSIONEXP]);
            tempRobotDataConfigItem.resurgenceDuration = Convert.ToInt32(entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_RESURGEENCETIME]);
            tempRobotDataConfigItem.description = entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_DESCRIPTION];
            // The passive skill column becomes a string array, or null, through the string version
            // of ParesBuff below.
            tempRobotDataConfigItem.passiveSkill = ParesBuff(entityString[(int)ENU_TROOPS_CONFIG_COLUMN.TROOPSCONFIGCOLUMN_PACIFICSKILL]);

            return tempRobotDataConfigItem;
        }
        catch (Exception e)
        {
            Utility.PrintException(e);
            throw e;
        }
    }

    /// <summary>
    /// Splits on ';' and keeps the parts as text, dropping parts that are empty or equal to 无. For
    /// example, "a;无;b" gives ["a", "b"], while "" or "无" gives null.
    /// </summary>
    public static string[] ParesBuff(string buffString)
    {
        if (buffString == "")
        {
            return null;
        }
        List<string> skillList = new List<string>();

        string[] skillIndexs = buffString.Split(';');

        foreach (var member in skillIndexs)
        {
            if (member == "" || member == "无")
            {
                continue;
            }
            skillList.Add(member);
        }

        if (skillList.Count == 0)
        {
            return null;
        }

        return skillList.ToArray();
    }
    
}
