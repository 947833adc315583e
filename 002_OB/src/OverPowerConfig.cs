/*
 * Loads over-power rows from a comma-separated file into a static list. LoadConfig replaces the
 * list, skips the header and blank lines, and passes each line's fields to ParseEntityString.
 * GetConfig returns that same list, so any change a caller makes alters the stored table. A caller
 * holding the old reference sees a reload only if it fetches the list again.
 */
using System;
using System.Collections.Generic;


public class OverPowerConfig
{
    private static List<OverPowerConfigItem> m_configList = null;

    private OverPowerConfig()
    {
    }

    private static OverPowerConfig m_instance;

    public static OverPowerConfig Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new OverPowerConfig();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Returns null until LoadConfig has run.
    /// </summary>
    public static List<OverPowerConfigItem> GetConfig()
    {
        return m_configList;
    }

    public static void LoadConfig(string csvpath)
    {
        string str = System.IO.File.ReadAllText(csvpath, System.Text.Encoding.UTF8);

        m_configList = new List<OverPowerConfigItem>();
        System.IO.StringReader reader = new System.IO.StringReader(str);
        reader.ReadLine();//去掉csv头行
        string line = "";
        while ((line = reader.ReadLine()) != null)
        {
            if (line == "")
            {
                continue;
            }

            string[] LineValue = line.Split(',');
            ParseEntityString(LineValue);
        }
    }

    public static void ParseEntityString(string[] entityString)
    {
        OverPowerConfigItem item = new OverPowerConfigItem();

        try
        {
            // A row needs three fields: for example, "2,80.5,0.5" gives level 2, threshold 80.5
            // and penalty 0.5. A missing field or a bad number is logged and rethrown, which ends
            // the load.
            item.overPowerLevel = Convert.ToInt32(entityString[0]);
            item.overPowerThreashold = Convert.ToSingle(entityString[1]);
            item.overPowerPenalty = Convert.ToSingle(entityString[2]);

            m_configList.Add(item);
        }
        catch (Exception ex)
        {
            Utility.PrintException( ex);
            throw (ex);
        }
    }

    /// <summary>
    /// Same semicolon parsing as in AirplaneRobotConfig: "2;3;4" gives {2,3,4}, and empty input
    /// gives null.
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
public class OverPowerConfigItem
{
    public int overPowerLevel;//actually it serves as a "ID"
    public float overPowerThreashold;
    public float overPowerPenalty;
}
