/*
 * Loads sapper robot configuration rows from a comma-separated file into a static list and returns
 * them by level. Level 1 is the only accepted level. LoadConfig must run before GetConfig, because
 * the list stays null until then. Each data line becomes one SapperRobotConfigItem through
 * ParseEntityString, which passes its seventh column to ParesBuff.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class SapperConfig
{
    public static SapperConfig Instance
    {
        get 
        {
            if (m_instance == null)
            {
                m_instance = new SapperConfig();
            }
            return m_instance;
        }
    }

    private SapperConfig()
    {
    }

    /// <summary>
    /// Any level other than 1 throws. Level 1 maps to list index 0, which is the first data row
    /// loaded.
    /// </summary>
    public static SapperRobotConfigItem GetConfig(int level)
    {
        if (level != 1)
        { 
            throw new Exception("工程机器人等级需为1");
        }
        return m_configList[level - 1];
    }

    public static void LoadConfig(string csvpath)
    {
        // Replaces any previous list. The first line is read and dropped as a header, and empty
        // lines are skipped.
        string content = File.ReadAllText(csvpath, Encoding.UTF8);
        m_configList = new List<SapperRobotConfigItem>();

        StringReader sr = new StringReader(content);
        //Skip header;
        string strline = sr.ReadLine();
        while ((strline = sr.ReadLine()) != null)
        {
            if (strline == "")
            {
                continue;
            }
            // Plain comma split with no quote handling, so a description containing a comma shifts
            // every later column.
            string[] strArray = strline.Split(',');
            ParseEntityString(strArray);
        }
    }

    /// <summary>
    /// Expects at least seven columns in fixed order. A short row or an unparsable number is
    /// printed and rethrown, which ends the load; rows added before it stay in the list.
    /// </summary>
    public static void ParseEntityString(string[] entityString)
    {
        SapperRobotConfigItem item = new SapperRobotConfigItem();
        try
        {
            item.robotLevel = Convert.ToInt32(entityString[0]);
            item.robotHP = Convert.ToInt32(entityString[1]);

            item.fixedpower = Convert.ToSingle(entityString[2]);   
           
            item.beKilledExp = Convert.ToSingle(entityString[3]);
            item.resurgenceDuration = Convert.ToInt32(entityString[4]);
            item.description = entityString[5];
            item.passiveSkill = ParesBuff(entityString[6]);
            m_configList.Add(item);
        }
        catch (Exception ex)
        {
            Utility.PrintException(ex);
            throw ex;
        }
    }

    /// <summary>
    /// Splits on ';' and drops empty pieces: "3;;7" gives [3, 7], while "" or ";" gives null, never
    /// an empty array.
    /// </summary>
    public static int[] ParesBuff(string buffString)
    {
        if (buffString == "")
            return null;
        List<int> buffList = new List<int>();
        string[] strArray = buffString.Split(';');
        foreach (string s in strArray)
        {
            if (s == "")
            {
                continue;
            }
            buffList.Add(Convert.ToInt32(s));
        }
        if (buffList.Count == 0)
            return null;
        return buffList.ToArray();

    }

    private static SapperConfig m_instance;
    private static List<SapperRobotConfigItem> m_configList = null;
}


public class SapperRobotConfigItem
{
    public int robotLevel;
    public int robotHP;
    public float fixedpower;
    public float beKilledExp;
    public int resurgenceDuration;
    public string description;
    public int[] passiveSkill;
}
