/*
 * Loads a comma-separated file into a static map from an integer id to a robot-type byte, which
 * GetConfig returns as the live dictionary. The first line is treated as a header and skipped.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
public class RobotLoginConfig
{
    private static RobotLoginConfig m_instance;
    public static RobotLoginConfig Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new RobotLoginConfig();
            }
            return m_instance;
        }
    }

    private RobotLoginConfig() { }

    public static Dictionary<int, byte> StandardRobotTypeTab = new Dictionary<int, byte>();

    public static Dictionary<int, byte> GetConfig()
    {
        return StandardRobotTypeTab;
    }

    public static void LoadConfig(string path)
    {
        if (!File.Exists(path))
        {
            throw new FileNotFoundException("file not found : " + path);
        }

        string text = File.ReadAllText(path, Encoding.UTF8);

        StringReader sr = new StringReader(text);
        //去掉标题
        sr.ReadLine();
        string line = "";
        while ((line = sr.ReadLine()) != null)
        {
            // Blank lines are skipped and only the first two columns are read; a later line with
            // the same id overrides the earlier one.
            if (line == "")
                continue;
            string[] strs = line.Split(new char[] { ',' });
            ParseEntityString(strs);
        }
    }

    public static void ParseEntityString(string[] entityString)
    {
        try
        {
            int lotoryid = Convert.ToInt32(entityString[0]);
            // The cast keeps only the low byte, so 300 becomes 44. Non-numeric text or a line with
            // fewer than two columns throws; the exception is printed and rethrown, which stops
            // LoadConfig with the earlier lines already applied.
            byte robotType = (byte)Convert.ToInt32(entityString[1]);
            if (StandardRobotTypeTab.ContainsKey(lotoryid))
            {
                StandardRobotTypeTab[lotoryid] = robotType;

            }
            else
            {
                StandardRobotTypeTab.Add(lotoryid, robotType);
            }
        }
        catch (Exception e)
        {
            Utility.PrintException(e);
            throw e;
        }
    }
}
