/*
 * Loads buff definitions from a comma-separated text file into a static dictionary keyed by buff
 * id and hands them out by id. LoadConfig reads the whole file as UTF-8, drops the header row and
 * blank lines, and passes each remaining row's fields to Parse_Buff, which builds one
 * BuffConfigItem and adds it. GetBuffItem only sees rows loaded before it is called. The
 * dictionary is static, so every caller shares it whether or not the singleton instance is ever
 * touched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Globalization;
using UnityEngine;

/*
 * 通过配置文件进行读取操作
 */
public class BuffConfig
{
    /// <summary>
    /// Shared by all callers and never cleared, so loading the same file a second time hits
    /// duplicate ids and throws from Parse_Buff.
    /// </summary>
    static Dictionary<int, BuffConfigItem> m_buffDic = new Dictionary<int, BuffConfigItem>();

    #region 单例模式声明
    private static BuffConfig m_instance;
    private BuffConfig()
    { }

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
    #endregion

    //按行读取.csv文件数据
    public static void LoadConfig(string csvpath)
    {
        // A missing file throws before anything is read, leaving the dictionary as it was.
        if (!File.Exists(csvpath))
        {
            throw new Exception("BuffConfigPath is Invalid");
        }
        string data = File.ReadAllText(csvpath, Encoding.UTF8);
        StringReader stream = new StringReader(data);

        stream.ReadLine();//跳过第一行的表头信息
        string oneLine = string.Empty;
        while ((oneLine = stream.ReadLine()) != null)
        {
            if (oneLine == string.Empty)
                continue;
            // Each row is split on every comma, and Parse_Buff reads columns 0 to 11 by position.
            // A row with fewer than twelve fields throws and stops the load, keeping the rows
            // already added.
            string[] subString = oneLine.Split(',');
            Parse_Buff(subString);
        };
    }

    /// <summary>
    /// Returns null for an id that was never loaded instead of throwing, so callers must check the
    /// result.
    /// </summary>
    public static BuffConfigItem GetBuffItem(int buffindex)
    {
        BuffConfigItem buffitem = null;
        if (m_buffDic.ContainsKey(buffindex))
        {
            buffitem = m_buffDic[buffindex];
        }
        return buffitem;
    }

    private static void Parse_Buff(string[] obj)
    {
        BuffConfigItem item = new BuffConfigItem();
        try
        {
            item.buffKey = obj[0];
            item.buffId = Convert.ToInt32(obj[1]);
            item.buffType = obj[2];
            item.imgSource = obj[3];

            // Only a ".png" found after position 0 is cut, so "icon.png" becomes "icon" while a
            // value that starts with ".png" is kept whole.
            int index = item.imgSource.IndexOf(".png");
            if (index > 0)
            {
                item.imgSource = item.imgSource.Substring(0, index);
            }

            // The color column holds semicolon-separated parts, so "255;128;0;0.5" gives r 255, g
            // 128, b 0 and a 0.5. Three parts give alpha 1.0 and fewer than three throw. Five or
            // more match no branch and leave color at its initial value.
            string[] colorstr = obj[4].Split(';');
            if (colorstr.Count() == 4)
            {
                Vector4_Color color = new Vector4_Color();
                color.r = int.Parse(colorstr[0]);
                color.g = int.Parse(colorstr[1]);
                color.b = int.Parse(colorstr[2]);
                // float.Parse uses the invariant culture, so a decimal comma locale reads "0.5"
                // the same way.
                color.a = float.Parse(colorstr[3], CultureInfo.InvariantCulture);
                item.color = color;
            }
            else if (colorstr.Count() == 3)
            {
                Vector4_Color color = new Vector4_Color();
                color.r = int.Parse(colorstr[0]);
                color.g = int.Parse(colorstr[1]);
                color.b = int.Parse(colorstr[2]);
                color.a = 1.0f;
                item.color = color;
            }
            else if (colorstr.Count() < 3)
            {
                item.color = null;
                throw new Exception("Buff BkColor Parse failed");
            }

            // Only the exact text "TRUE" turns the flag on; "true" or "1" read as false.
            if (obj[5] == "TRUE")
            {
                item.bShow = true;
            }
            else { item.bShow = false; }

            item.commonExist = Convert.ToInt32(obj[6]);
            item.remainTime = Convert.ToInt32(obj[7]);
            // An empty reserved-parameter cell yields 0 instead of a parse error.
            if (String.IsNullOrEmpty(obj[8]))
            {
                item.param1 = 0;
            }
            else
            {
                item.param1 = Convert.ToSingle(obj[8], CultureInfo.InvariantCulture);
            }
            if (String.IsNullOrEmpty(obj[9]))
            {
                item.param2 = 0;
            }
            else
            {
                item.param2 = Convert.ToSingle(obj[9], CultureInfo.InvariantCulture);
            }
            if (String.IsNullOrEmpty(obj[10]))
            {
                item.param3 = 0;
            }
            else
            {
                item.param3 = Convert.ToSingle(obj[10], CultureInfo.InvariantCulture);
            }
            item.description = obj[11];

            // Add throws on a repeated buffId, and the catch logs and rethrows, so one duplicate
            // row aborts the rest of the file.
            m_buffDic.Add(item.buffId, item);
        }
        catch (System.Exception ex)
        {
            // Every parse failure is logged with its stack trace before it is passed up to the
            // caller of LoadConfig.
            Debug.LogError(ex.Message + ex.StackTrace);
            throw ex;
        }
    }
}

/// <summary>
/// One parsed row of the buff file; Parse_Buff fills its fields column by column.
/// </summary>
public class BuffConfigItem
{
    public string buffKey; //缩写
    public int buffId;  //id
    public string buffType;   //buff类型
    public string description;   //对应英文描述
    public string imgSource;   //图片来源
    public bool bShow;  //是否显示
    public Vector4_Color color;    //背景颜色
    public int commonExist;   //Boolean类型。常驻Buff1->是,0->否
    public int remainTime;   //剩余时间
    public float param1;    //预留参数1
    public float param2;    //预留参数2
    public float param3;    //预留参数3
}

public class Vector4_Color
{
    public int r;
    public int g;
    public int b;
    public float a;
    /// <summary>
    /// The default constructor leaves every channel, alpha included, at 0, so Parse_Buff sets all
    /// four fields explicitly.
    /// </summary>
    public Vector4_Color()
    {
        r = 0;
        g = 0;
        b = 0;
        a = 0;
    }
    public Vector4_Color(int _r, int _g, int _b, float _a)
    {
        r = _r;
        g = _g;
        b = _b;
        a = _a;
    }
}
