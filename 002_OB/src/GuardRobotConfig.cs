/*
 * Loads sentry robot rows from a UTF-8 CSV into a static list and returns the row for level 1.
 * LoadConfig skips the header and blank lines and gives each comma-split row to ParseEntityString.
 * That method converts seven columns in fixed order and appends the item. The Instance singleton
 * carries no data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class GuardRobotConfig
{
    private static GuardRobotConfig m_instance;
    private static List<GuardRobotConfigItem> m_configList = null;

    private GuardRobotConfig()
    {
    }

    public static GuardRobotConfig Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GuardRobotConfig();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Level 1 maps to index 0, the first data row, whatever that row's robotLevel value is. Every
    /// other level throws, and calling this before LoadConfig fails on the null list.
    /// </summary>
    public static GuardRobotConfigItem GetConfig(int level)
    {
        if (level != 1)
        {
            throw new Exception("哨兵机器人等级需为1");
        }
        return m_configList[level-1];
    }

    public static void LoadConfig(string csvpath)
    {
        string csvContent = File.ReadAllText(csvpath, Encoding.UTF8);
        // The list is replaced first, so a failing row leaves only the earlier rows loaded.
        m_configList = new List<GuardRobotConfigItem>();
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

    public static void ParseEntityString(string[] entityString)
    {
        GuardRobotConfigItem tempGuardRobotConfigItem = new GuardRobotConfigItem();
        try
        {
            tempGuardRobotConfigItem.robotLevel = Convert.ToInt32(entityString[0]);
            tempGuardRobotConfigItem.robotHP = Convert.ToInt32(entityString[1]);
            // Convert.ToSingle and Convert.ToInt32 use the current culture. A row with fewer than
            // seven fields throws IndexOutOfRangeException, which is printed and rethrown.
            tempGuardRobotConfigItem.fireSpeedSmallMuzzle = Convert.ToSingle(entityString[2]);
            tempGuardRobotConfigItem.kineticEnergySmallMuzzle = Convert.ToSingle(entityString[3]);
            tempGuardRobotConfigItem.coolDownSmallMuzzle = Convert.ToInt32(entityString[4]);            
            
            tempGuardRobotConfigItem.beKilledExp = Convert.ToSingle(entityString[5]);
            tempGuardRobotConfigItem.description = entityString[6];
            m_configList.Add(tempGuardRobotConfigItem);
        }
        catch (Exception e)
        {
            Utility.PrintException(e);
            throw e;
        }
    }

    /// <summary>
    /// Turns "4;9" into [4, 9]. Empty input, or input holding only separators, gives null.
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
