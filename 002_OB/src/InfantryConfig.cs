/*
 * Loads infantry robot rows from a UTF-8 CSV into a static list and returns a row by level.
 * LoadConfig skips the header and blank lines and gives each comma-split row to ParseEntityString.
 * That method converts twelve columns in the order of InfantryRobotConfigItem's fields and appends
 * the item. GetConfig indexes by position, so LoadConfig must run first and rows must appear as
 * level 1, 2, 3.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class InfantryConfig
{
    private static InfantryConfig m_instance;
    private static List<InfantryRobotConfigItem> m_configList = null;

    private InfantryConfig()
    {
    }

    public static InfantryConfig Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new InfantryConfig();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Level n returns index n-1; for example, level 2 reads the second data row. The robotLevel
    /// column is ignored, and fewer loaded rows than the level throws ArgumentOutOfRangeException.
    /// </summary>
    public static InfantryRobotConfigItem GetConfig(int level)
    {
        if (level < 1 || level > 3)
        {
            throw new Exception("步兵机器人等级需为1,2,3");
        }
        return m_configList[level-1];
    }

    public static void LoadConfig(string csvpath)
    {
        string csvContent = File.ReadAllText(csvpath, Encoding.UTF8);
        // The list is replaced first, so a row that throws leaves only the earlier rows.
        m_configList = new List<InfantryRobotConfigItem>();
        StringReader reader = new StringReader(csvContent);
        string line;
        line = reader.ReadLine();       //预留第一行表头
        while ((line = reader.ReadLine()) != null)
        {
            if (line == "") continue;
            string[] onLine = line.Split(',');
            ParseEntityString(onLine);
        }
    }

    /// <summary>
    /// Any short row or unconvertible value throws. The error is printed and rethrown, which aborts
    /// LoadConfig.
    /// </summary>
    public static void ParseEntityString(string[] entityString)
    {
        InfantryRobotConfigItem tempInfantryRobotConfigItem = new InfantryRobotConfigItem();
        try
        {
            tempInfantryRobotConfigItem.robotLevel = Convert.ToInt32(entityString[0]);
            tempInfantryRobotConfigItem.robotHP = Convert.ToInt32(entityString[1]);
            // Column 2 fills power. Float columns follow the current culture's decimal format, and
            // integer columns reject fractions.
            tempInfantryRobotConfigItem.power = Convert.ToSingle(entityString[2]);
            tempInfantryRobotConfigItem.cachePowerThreshlod = Convert.ToSingle(entityString[3]);
            tempInfantryRobotConfigItem.fireSpeedSmallMuzzle = Convert.ToSingle(entityString[4]);
            tempInfantryRobotConfigItem.kineticEnergySmallMuzzle = Convert.ToSingle(entityString[5]);
            tempInfantryRobotConfigItem.coolDownSmallMuzzle = Convert.ToInt32(entityString[6]);              
            tempInfantryRobotConfigItem.beKilledExp = Convert.ToSingle(entityString[7]);
            tempInfantryRobotConfigItem.upgradeExp = Convert.ToSingle(entityString[8]);
            tempInfantryRobotConfigItem.addExpPerMin = Convert.ToSingle(entityString[9]);
            tempInfantryRobotConfigItem.resurgenceDuration = Convert.ToInt32(entityString[10]);
            tempInfantryRobotConfigItem.description = entityString[11];
            m_configList.Add(tempInfantryRobotConfigItem);
        }
        catch (Exception e)
        {
            Utility.PrintException(e);
            throw e;
        }
    }

    /// <summary>
    /// Splits on ';' and drops empty parts: "5;6" gives [5, 6], and "" or ";;" gives null.
    /// </summary>
    public static int[] ParesBuff(string buffString)
    {
        if (buffString == "") return null;
        List<int> skillList = new List<int>();
        string[] skillIndexs = buffString.Split(';');
        foreach (var member in skillIndexs)
        {
            if (member == "") continue;
            skillList.Add(Convert.ToInt32(member));
        }
        if (skillList.Count == 0) return null;
        return skillList.ToArray();
    }
    
}
