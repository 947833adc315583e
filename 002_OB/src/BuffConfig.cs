/*
 * Builds a dictionary of buff definitions, keyed by buff key, from a gb2312-encoded CSV and offers
 * lookups by key or by numeric id. LoadConfig replaces the dictionary, skips the header and blank
 * lines, and hands each comma-split row to Parse_Buff. Parse_Buff converts twelve columns into a
 * BuffConfigItem and adds it. A parse error is passed to Utility.PrintException and rethrown,
 * which stops the load with the rows read so far in place. Both lookups need LoadConfig to have
 * run, since the dictionary starts null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Globalization;

public class BuffConfig
{
    private static BuffConfig m_instance;
    public static Dictionary<string, BuffConfigItem> m_buffDic = null;

    private static void Parse_Buff(string[] obj)
    {
        BuffConfigItem config = new BuffConfigItem();
        try
        {
            config.buffKey = obj[0];
            config.buffId = Convert.ToInt32(obj[1]);
            // The type name is matched ignoring case and must resolve, or Type.GetType throws.
            config.buffType = Type.GetType(obj[2], true, true);
            config.imgSource = obj[3];

            // The color column holds r;g;b or r;g;b;a. For example, "255;128;0;0.5" gives alpha
            // 0.5, "255;128;0" gives alpha 1, and fewer than three parts throws.
            string[] color_str = obj[4].Split(';');
            if (color_str.Count() == 4)
            {
                Vector4_Color color = new Vector4_Color();
                color.r = int.Parse(color_str[0]);
                color.g = int.Parse(color_str[1]);
                color.b = int.Parse(color_str[2]);
                color.a = float.Parse(color_str[3], CultureInfo.InvariantCulture);
                config.color = color;
            }
            else if (color_str.Count() == 3)
            {
                Vector4_Color color = new Vector4_Color();
                color.r = int.Parse(color_str[0]);
                color.g = int.Parse(color_str[1]);
                color.b = int.Parse(color_str[2]);
                color.a = 1;
                config.color = color;
            }
            else if (color_str.Count() < 3)
            {
                config.color = null;
                throw new Exception("Buff BkColor Parse failed");
            }

            // Only the exact text TRUE turns bShow on; "true" or "1" leave it off.
            if (obj[5] == "TRUE") config.bShow = true;
            else config.bShow = false;

            config.commonExist = Convert.ToInt32(obj[6]);
            config.remainTime = Convert.ToInt32(obj[7]);
            // An empty param column defaults to 0. A filled one is parsed with the invariant
            // culture, so a dot is the decimal separator.
            if (string.IsNullOrEmpty(obj[8]))
            {
                config.param1 = 0f;
            }
            else
            {
                config.param1 = Convert.ToSingle(obj[8], CultureInfo.InvariantCulture);
            }

            if (string.IsNullOrEmpty(obj[9]))
            {
                config.param2 = 0f;
            }
            else
            {
                config.param2 = Convert.ToSingle(obj[9], CultureInfo.InvariantCulture);
            }
            if (string.IsNullOrEmpty(obj[10]))
            {
                config.param3 = 0f;
            }
            else
            {
                config.param3 = Convert.ToSingle(obj[10], CultureInfo.InvariantCulture);
            }
            config.description = obj[11];

            // Add throws on a repeated buff key, and that aborts the whole load.
            m_buffDic.Add(config.buffKey, config);
        }
        catch (Exception e)
        {
            Utility.PrintException(e);
            throw e;
        }
    }

    private BuffConfig() { }
    public static BuffConfig Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new BuffConfig();
            }
            return m_instance;
        }
    }

    // 读取配置
    public static void LoadConfig(string csvpath)
    {
        // A missing file throws before the dictionary is replaced, so buffs from an earlier load
        // remain.
        if(!File.Exists(csvpath))
        {
            throw new Exception("BuffConfigPath is Invalid");
        }

        m_buffDic = new Dictionary<string, BuffConfigItem>();

        string csvContent = File.ReadAllText(csvpath, Encoding.GetEncoding("gb2312"));
        StringReader reader = new StringReader(csvContent);
        
        string line;
        line = reader.ReadLine();       //预留第一行表头
        while ((line = reader.ReadLine()) != null)
        {
            if (line == "") continue;
            string[] onLine = line.Split(',');
            Parse_Buff(onLine);
        }
    }
    /// <summary>
    /// Scans every entry until a buffId matches, so the cost grows with the table size. Negative
    /// ids and ids with no entry give null. When ids repeat, whichever entry the dictionary yields
    /// first is returned.
    /// </summary>
    public static BuffConfigItem GetBuffItemByBuffId(int buffid)
    {
        if (buffid < 0)
        {
            return null;
        }

        BuffConfigItem result = null;

        foreach (var pair in m_buffDic)
        {
            if (pair.Value.buffId == buffid)
            {
                result = pair.Value;
                break;
            }
        }
        return result;
    }
    /// <summary>
    /// Null or empty keys and keys with no entry give null instead of throwing.
    /// </summary>
    public static BuffConfigItem GetBuffItemByKey(string buffKey)
    {
        if (string.IsNullOrEmpty(buffKey))
        {
            return null;
        }

        BuffConfigItem result = null;
        if (m_buffDic.ContainsKey(buffKey))
        {
            result = m_buffDic[buffKey];
        }

        return result;
    }
}
