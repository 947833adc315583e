/*
 * Loads airplane robot stats from a comma-separated file into a static list and returns one row by
 * level. LoadConfig must run first. It replaces the list, skips the header and blank lines, and
 * passes each line's fields to ParseEntityString, which converts them and appends a row. GetConfig
 * accepts only the fixed airplane level and reads by position, so it returns the row at index
 * level - 1 in file order, whatever that row's robotLevel column says.
 */
using System;
using System.Collections.Generic;


public class AirplaneRobotConfig
{
    /// <summary>
    /// Null until LoadConfig runs, and both GetConfig and ParseEntityString depend on it being set.
    /// </summary>
    private static List<AirplaneRobotConfigItem> m_configList = null;

    private AirplaneRobotConfig()
    {
    }

    private static AirplaneRobotConfig m_instance;

    public static AirplaneRobotConfig Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new AirplaneRobotConfig();
            }
            return m_instance;
        }
    }

    public static AirplaneRobotConfigItem GetConfig(int level)
    {
        if (level != (int)EnumLevelDef.AIRPLANEROBOT_FIXED_LEVEL)
        {
            throw new Exception("空中机器人等级需为1");
        }

        return m_configList[level - 1];
    }

    public static void LoadConfig(string csvpath)
    {
        string str = System.IO.File.ReadAllText(csvpath, System.Text.Encoding.UTF8);

        m_configList = new List<AirplaneRobotConfigItem>();
        System.IO.StringReader reader = new System.IO.StringReader(str);
        reader.ReadLine();//去掉csv头行
        string line = "";
        while ((line = reader.ReadLine()) != null)
        {
            if (line == "")
            {
                continue;
            }

            // Fields are split on every comma, so no value can contain a comma. A row needs at
            // least six fields, or ParseEntityString throws.
            string[] LineValue = line.Split(',');
            ParseEntityString(LineValue);
        }
    }

    public static void ParseEntityString(string[] entityString)
    {
        AirplaneRobotConfigItem item = new AirplaneRobotConfigItem();

        try
        {
            item.robotLevel = Convert.ToInt32(entityString[0]);
            item.robotHp = Convert.ToInt32(entityString[1]);
            item.fireSpeedSmallMuzzle = Convert.ToSingle(entityString[2]);
            item.kineticEnergySmallMuzzle = Convert.ToSingle(entityString[3]);
            item.coolDownSmallMuzzle = Convert.ToInt32(entityString[4]);
            item.description = entityString[5];


            m_configList.Add(item);
        }
        catch (Exception ex)
        {
            // A bad row is logged and rethrown, which stops LoadConfig; rows parsed before it stay
            // in the list.
            Utility.PrintException( ex);
            throw (ex);
        }

    }
    /// <summary>
    /// Turns a semicolon list into ints and skips empty pieces, so "2;3;4" gives {2,3,4}. Both ""
    /// and ";;" give null rather than an empty array.
    /// </summary>
    public static int[] ParesBuff(string buffString)
    {
        //"2;3;4"
        if (buffString == "")
            return null;
        List<int> ret = new List<int>();
        string[] dataStr = buffString.Split(';');
        foreach (string str in dataStr)
        {
            if (str == "")
            {
                continue;
            }
            ret.Add(Convert.ToInt32(str));
        }
        if (ret.Count == 0)
            return null;
        return ret.ToArray();
    }
}
public class AirplaneRobotConfigItem
{
    public int robotLevel;//actually it serves as a "ID"
    public int robotHp;
    public float fireSpeedSmallMuzzle;
    public float kineticEnergySmallMuzzle;
    public int coolDownSmallMuzzle;
    public string description;
}
