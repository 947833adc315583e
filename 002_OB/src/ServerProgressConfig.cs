/*
 * Holds match phase durations and end-condition descriptions as static values read from an XML
 * file. LoadConfig fills every static field, and the read-only properties expose them. Before it
 * runs, the times and choices read as 0 and BattleCondition reads as null. WriteConfig separately
 * writes a default file with the four phase times. Instance creates an object on demand, but every
 * value lives in static fields, so all instances see the same data.
 */
using System.Xml;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

public class ServerProgressConfig
{
    public ServerProgressConfig() { }
    private static float m_prerareTime = 0;
    private static float m_selfcheckTime = 0;
    private static float m_freezeTime = 0;
    private static float m_battleTime = 0;
    private static int m_conditionTimeNotOver = 0;
    private static int m_conditionTimeOver = 0;
    private static Dictionary<int, string> m_battleCondition = null;

    public static float PrepareTime
    {
        get { return ServerProgressConfig.m_prerareTime; }
    }

    public static float SelfcheckTime
    {
        get { return ServerProgressConfig.m_selfcheckTime; }
    }

    public static float FreezeTime
    {
        get { return ServerProgressConfig.m_freezeTime; }
    }

    public static float BattleTime
    {
        get { return ServerProgressConfig.m_battleTime; }
    }

    public static int ConditionTimeNotOver
    {
        get { return ServerProgressConfig.m_conditionTimeNotOver; }
    }

    public static int ConditionTimeOver
    {
        get { return ServerProgressConfig.m_conditionTimeOver; }
    }

    public static Dictionary<int, string> BattleCondition
    {
        get { return ServerProgressConfig.m_battleCondition; }
    }

    private static ServerProgressConfig m_instance;
    public static ServerProgressConfig Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new ServerProgressConfig();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Writes prepare 160, selfcheck 20, freeze 5 and battle 420 as time attributes under root. It
    /// creates ./Config relative to the working directory if needed and overwrites any existing
    /// file.
    /// </summary>
    public static void WriteConfig()
    {
        XmlDocument doc = new XmlDocument();
        XmlDeclaration xmldecl;
        xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
        doc.AppendChild(xmldecl);

        XmlElement root = doc.CreateElement("root");
        doc.AppendChild(root);

        XmlElement prepareTime = doc.CreateElement("prepare_time");
        prepareTime.SetAttribute("descripe", "准备时间");
        prepareTime.SetAttribute("time", "160");
        root.AppendChild(prepareTime);

        XmlElement selfcheckTime = doc.CreateElement("selfcheck_time");
        selfcheckTime.SetAttribute("descripe", "自检时间");
        selfcheckTime.SetAttribute("time", "20");
        root.AppendChild(selfcheckTime);

        XmlElement freezeTime = doc.CreateElement("freeze_time");
        freezeTime.SetAttribute("descripe", "倒计时");
        freezeTime.SetAttribute("time", "5");
        root.AppendChild(freezeTime);

        XmlElement battleTime = doc.CreateElement("battle_time");
        battleTime.SetAttribute("descripe", "对战时间");
        battleTime.SetAttribute("time", "420");
        root.AppendChild(battleTime);

        if (Directory.Exists("./Config") == false)
        {
            Directory.CreateDirectory("./Config");
        }
        doc.Save("./Config/ServerProgressConfig.xml");
    }

    /// <summary>
    /// All six elements, prepare_time, selfcheck_time, freeze_time, battle_time, end_condition1 and
    /// end_condition2, must exist. A missing one yields null, and the following GetAttribute call
    /// throws a NullReferenceException. Only the first element of each name is read.
    /// </summary>
    public static void LoadConfig(string path)
    {
        if (File.Exists(path) == false)
        {
            throw new FileNotFoundException("file not found : " + path);
        }
        XmlDocument doc = new XmlDocument();
        // With no resolver, external DTDs or entities the document references are not fetched
        // while loading.
        doc.XmlResolver = null;
        doc.Load(path);
        XmlElement root = doc.DocumentElement;

        //加载读取
        XmlElement prepare = root.GetElementsByTagName("prepare_time")[0] as XmlElement ;
        XmlElement selfcheck = root.GetElementsByTagName("selfcheck_time")[0] as XmlElement;
        XmlElement freeze = root.GetElementsByTagName("freeze_time")[0] as XmlElement;
        XmlElement battle = root.GetElementsByTagName("battle_time")[0] as XmlElement;
        XmlElement condition1 = root.GetElementsByTagName("end_condition1")[0] as XmlElement;
        XmlElement condition2 = root.GetElementsByTagName("end_condition2")[0] as XmlElement;
        //结束条件

        m_prerareTime = float.Parse(prepare.GetAttribute("time"));
        // A missing time attribute comes back as an empty string, which float.Parse rejects with a
        // FormatException.
        m_selfcheckTime = float.Parse(selfcheck.GetAttribute("time"));
        m_freezeTime = float.Parse(freeze.GetAttribute("time"));
        m_battleTime = float.Parse(battle.GetAttribute("time"));

        // Both condition lists go into this one dictionary. An id repeated within or across them
        // makes Add throw an ArgumentException, leaving the load half done.
        m_battleCondition = new Dictionary<int, string>();
        // The choose attribute is stored on its own, apart from the children. For example,
        // end_condition1 with choose="2" sets ConditionTimeNotOver to 2.
        m_conditionTimeNotOver = int.Parse(condition1.GetAttribute("choose"));
        System.Xml.XmlNodeList elmNList = condition1.ChildNodes;
        for (int i = 0; i < elmNList.Count; i++)
        {
            // Every child node is cast to an element; a comment or text node inside a condition
            // becomes null and is skipped.
            XmlElement condElm = elmNList[i] as XmlElement;
            if (condElm == null) continue;
            int id = int.Parse(condElm.GetAttribute("id"));
            string describe = condElm.GetAttribute("describe");
            m_battleCondition.Add(id, describe);
        }
        // Parsed the same way as end_condition1; its children's ids must not repeat ids already
        // added.
        m_conditionTimeOver = int.Parse(condition2.GetAttribute("choose"));
        elmNList = condition2.ChildNodes;
        for (int i = 0; i < elmNList.Count; i++)
        {
            XmlElement condElm = elmNList[i] as XmlElement;
            if (condElm == null) continue;
            int id = int.Parse(condElm.GetAttribute("id"));
            string describe = condElm.GetAttribute("describe");
            m_battleCondition.Add(id, describe);
        }
    }
}
