/*
 * Loads hero robot rows from a UTF-8 CSV into a static list and returns a row by level. LoadConfig
 * skips the header and blank lines and gives each comma-split row to ParseEntityString. That
 * method converts fifteen columns, in the order of HeroRobotConfigItem's fields, and appends the
 * item. GetConfig indexes the list by position, so LoadConfig must run first and the file must
 * list levels 1, 2 and 3 in that order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class HeroConfig
{
    private static HeroConfig m_instance;
    private static List<HeroRobotConfigItem> m_configList = null;

    private HeroConfig()
    {
    }

    public static HeroConfig Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new HeroConfig();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Level n returns index n-1, so level 3 reads the third data row. The robotLevel column is not
    /// checked, and a file with fewer rows than the level throws ArgumentOutOfRangeException.
    /// </summary>
    public static HeroRobotConfigItem GetConfig(int level)
    {
        if (level < 1 || level > 3)
        {
            throw new Exception("英雄机器人等级需为1,2,3");
        }
        return m_configList[level-1];
    }

    public static void LoadConfig(string csvpath)
    {
        string csvContent = File.ReadAllText(csvpath, Encoding.UTF8);
        // Replacing the list before reading means a failed load leaves only the rows before the
        // bad one.
        m_configList = new List<HeroRobotConfigItem>();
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
    /// A short row, or a value that will not convert, throws. The error is printed and rethrown, so
    /// LoadConfig stops with the earlier rows kept.
    /// </summary>
    public static void ParseEntityString(string[] entityString)
    {
        HeroRobotConfigItem tempHeroRobotConfigItem = new HeroRobotConfigItem();
        try
        {
            tempHeroRobotConfigItem.robotLevel = Convert.ToInt32(entityString[0]);
            tempHeroRobotConfigItem.robotHP = Convert.ToInt32(entityString[1]);
            // Float columns use the current culture's decimal separator. Integer columns such as
            // the cooldowns and resurgenceDuration reject fractions like "1.5".
            tempHeroRobotConfigItem.fixedPower = Convert.ToSingle(entityString[2]);
            tempHeroRobotConfigItem.cachePowerThreshlod = Convert.ToSingle(entityString[3]);
            tempHeroRobotConfigItem.fireSpeedSmallMuzzle = Convert.ToSingle(entityString[4]);
            tempHeroRobotConfigItem.kineticEnergySmallMuzzle = Convert.ToSingle(entityString[5]);
            tempHeroRobotConfigItem.coolDownSmallMuzzle = Convert.ToInt32(entityString[6]);
            tempHeroRobotConfigItem.fireSpeedBigMuzzle = Convert.ToSingle(entityString[7]);
            tempHeroRobotConfigItem.kineticEnergyBigMuzzle = Convert.ToSingle(entityString[8]);
            tempHeroRobotConfigItem.coolDownBigMuzzle = Convert.ToInt32(entityString[9]);
            tempHeroRobotConfigItem.beKilledExp = Convert.ToSingle(entityString[10]);
            tempHeroRobotConfigItem.upgradeExp = Convert.ToSingle(entityString[11]);
            tempHeroRobotConfigItem.addExpPerMin = Convert.ToSingle(entityString[12]);
            tempHeroRobotConfigItem.resurgenceDuration = Convert.ToInt32(entityString[13]);
            tempHeroRobotConfigItem.description = entityString[14];
            m_configList.Add(tempHeroRobotConfigItem);
        }
        catch (Exception e)
        {
            Utility.PrintException(e);
            throw e;
        }
    }

    /// <summary>
    /// Splits on ';' and drops empty parts: "1;;2" gives [1, 2], and "" gives null. A non-numeric
    /// part throws.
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
