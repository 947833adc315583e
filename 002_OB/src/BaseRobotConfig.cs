/*
 * Loads base robot rows from a UTF-8 CSV into a static list and hands out the row for a level.
 * LoadConfig skips the header and blank lines and passes each comma-split row to
 * ParseEntityString, which appends one item; GetConfig then returns an item by its position in the
 * list. The Instance singleton holds no data, since every member is static.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class BaseRobotConfig
{
    private static BaseRobotConfig m_instance;
    private static List<BaseRobotConfigItem> m_configList = null;

    private BaseRobotConfig()
    {
    }

    public static BaseRobotConfig Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new BaseRobotConfig();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Only level 1 is accepted, and it returns the first data row whatever that row's robotLevel
    /// column says. Calling this before LoadConfig fails because the list is still null.
    /// </summary>
    public static BaseRobotConfigItem GetConfig(int level)
    {
        if (level != 1)
        {
            throw new Exception("基地机器人等级需为1");
        }
        return m_configList[level-1];
    }

    
    public static void LoadConfig(string csvpath)
    {
        string csvContent = File.ReadAllText(csvpath, Encoding.UTF8);
        // The list is replaced before parsing, so a row that throws leaves it holding only the
        // rows read before it.
        m_configList = new List<BaseRobotConfigItem>();
        StringReader reader = new StringReader(csvContent);
        string line;
        line = reader.ReadLine();       //预留第一行表头
        while ((line = reader.ReadLine()) != null)
        {
            if (line == "") continue;
            // A plain comma split is used, so a comma inside a field, even a quoted one, starts a
            // new field.
            string[] onLine = line.Split(',');
            ParseEntityString(onLine);
        }
    }

    public static void ParseEntityString(string[] entityString)
    {
        BaseRobotConfigItem tempGuardRobotConfigItem = new BaseRobotConfigItem();
        try
        {
            tempGuardRobotConfigItem.robotLevel = Convert.ToInt32(entityString[0]);
            tempGuardRobotConfigItem.robotHP = Convert.ToInt32(entityString[1]);
            tempGuardRobotConfigItem.description = entityString[2];
            tempGuardRobotConfigItem.passiveSkill = ParesBuff(entityString[3]);
            m_configList.Add(tempGuardRobotConfigItem);
        }
        catch (Exception e)
        {
            Utility.PrintException(e);
            throw e;
        }
    }

    /// <summary>
    /// Splits on ';' and drops empty parts: "3;7;" gives [3, 7], while "" or ";" gives null. A part
    /// that is not a number throws.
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



public class BaseRobotConfigItem
{
    public int robotLevel;
    public int robotHP;
    public string description;
    public int[] passiveSkill;
}
