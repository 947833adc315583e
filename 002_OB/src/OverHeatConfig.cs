/*
 * Reads four static floats from an XML file, forming two factor and penalty pairs, and exposes
 * them through read-only properties. The Instance singleton holds no state of its own.
 */
using System.Xml;
using System.IO;

/// <summary>
/// 读取超热量配置文件
/// </summary>
public class OverHeatConfig
{
    static float m_firstFactor;
    static float m_firstPenalty;
    static float m_secondFactor;
    static float m_secondPenalty;

    static OverHeatConfig m_instance;

    public static float FirstFactor => m_firstFactor;
    public static float FirstPenalty => m_firstPenalty;
    public static float SecondFactor => m_secondFactor;
    public static float SecondPenalty => m_secondPenalty;

    /// <summary>
    /// 单例函数
    /// </summary>
    public static OverHeatConfig Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new OverHeatConfig();
            }
            return m_instance;
        }
    }

    //用来初始化超热量配置的路径,配置器会自动去寻找这些地址解析超热量文件
    public static void LoadConfig(string path)
    {
        if (!File.Exists(path))
        {
            throw new System.IO.FileNotFoundException("file not found : " + path);
        }

        XmlDocument xml = new XmlDocument();
        xml.Load(path);
        XmlElement root = xml.DocumentElement;

        // Each value comes from the first element with its tag. The second factor is read from a
        // tag spelled sencond_factor, so the file has to use that spelling.
        XmlElement first_factor = (XmlElement)root.GetElementsByTagName("first_factor")[0];
        XmlElement first_penalty = (XmlElement)root.GetElementsByTagName("first_penalty")[0];

        XmlElement second_factor = (XmlElement)root.GetElementsByTagName("sencond_factor")[0];
        XmlElement second_penalty = (XmlElement)root.GetElementsByTagName("second_penalty")[0];

        // If an element is missing, the indexer yields null and the GetAttribute call on it
        // throws. Values are parsed in the current culture.
        m_firstFactor = float.Parse(first_factor.GetAttribute("factor"));
        m_firstPenalty = float.Parse(first_penalty.GetAttribute("penalty"));

        m_secondFactor = float.Parse(second_factor.GetAttribute("factor"));
        m_secondPenalty = float.Parse(second_penalty.GetAttribute("penalty"));

    }
}
