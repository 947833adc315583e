/*
 * Loads over-speed levels from a UTF-8 CSV file into a static list of OverSpeedConfigItem, one
 * item per data row with level, threshold and penalty columns. GetConfig returns that list.
 * ParesBuff separately turns a semicolon-separated string of integers into an array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public class OverSpeedConfig
{

    private OverSpeedConfig()
    {
    }

    private static OverSpeedConfig m_instance;

    /// <summary>
    /// 单例类
    /// </summary>
    public static OverSpeedConfig Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new OverSpeedConfig();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// 获取超速配置列表
    /// </summary>
    /// <returns></returns>
    public static List<OverSpeedConfigItem> GetConfig()
    {
        // Returns null until LoadConfig has run.
        return m_configList;
    }

    private static List<OverSpeedConfigItem> m_configList = null;

    /// <summary>
    /// 加载超速配置
    /// </summary>
    /// <param name="csvpath"></param>
    public static void LoadConfig(string csvpath)
    {
        string fileText = System.IO.File.ReadAllText(csvpath, System.Text.Encoding.UTF8);
        // Each load starts a new list that replaces any earlier one.
        m_configList = new List<OverSpeedConfigItem>();

        System.IO.StringReader reader = new System.IO.StringReader(fileText);
        String line = "";
        reader.ReadLine();	// skip first header line

        while ((line = reader.ReadLine()) != null)
        {

            // Blank lines are skipped; every other line needs at least three comma-separated
            // columns.
            if (line == "")
            {
                continue;
            }

            string[] entityLine = line.Split(new char[] { ',' });
            ParseEntityString(entityLine);
        }
    }

    /// <summary>
    /// 解析配置
    /// </summary>
    /// <param name="entityString"></param>
    /// <returns></returns>
    public static void ParseEntityString(string[] entityString)
    {
        OverSpeedConfigItem item = new OverSpeedConfigItem();

        // A bad row is printed and rethrown, which ends LoadConfig with the list holding only the
        // rows parsed before it.
        try
        {
            item.overSpeedLevel = System.Convert.ToInt32(entityString[0]);
            item.overSpeedThreashold = System.Convert.ToSingle(entityString[1]);

            item.overSpeedPenalty = System.Convert.ToSingle(entityString[2]);

            m_configList.Add(item);
        }
        catch (Exception ex)
        {
            Utility.PrintException(ex);
            throw ex;
        }
    }

    public static int[] ParesBuff(string buffString)
    {
        // For example, "3;;7;" yields [3, 7]; empty input, or input with no numbers, yields null.
        if (buffString == "")
            return null;

        List<int> retBuff = new List<int>();
        string[] buffStringArr = buffString.Split(new char[] { ';' });
        foreach (string buffStr in buffStringArr)
        {
            if (buffStr == "")
                continue;

            retBuff.Add(Convert.ToInt32(buffStr));
        }

        if (retBuff.Count == 0)
            return null;

        return retBuff.ToArray();
    }
}

public class OverSpeedConfigItem
{
    public int overSpeedLevel;
    public float overSpeedThreashold;
    public float overSpeedPenalty;
}
