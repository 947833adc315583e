/*
 * Reads the offline-penalty settings from the first moduleoffline element of an XML file into
 * static fields behind read-only properties. LoadConfig must run before the properties are read.
 */
using System;
using System.IO;
using System.Xml;

public class GlobeConfig
{
    private static float m_offlineCheckTime;
    private static int m_strikeOfflineSubHp;
    private static int m_speedOfflineSubHp;
    private static int m_uwbOfflineSubHp;
    private static float m_SapperLoseBuffTime;

    public static float OfflineCheckTime { get { return m_offlineCheckTime; } }
    public static int StrikeOfflineSubHp { get { return m_strikeOfflineSubHp; } }
    public static int SpeedOfflineSubHp { get { return m_speedOfflineSubHp; } }
    public static int UwbOfflineSubHp { get { return m_uwbOfflineSubHp; } }
    public static float SapperLostBuffTime { get { return m_SapperLoseBuffTime; } }

    public static void LoadConfig(string path)
    {
        if (!File.Exists(path))
        {
            // A missing file raises a plain Exception here, not a FileNotFoundException.
            throw new Exception("file not found" + path);
        }

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.Load(path);
        XmlElement xmlElem = xmlDoc.DocumentElement;

        XmlElement xmlModuleOffline = xmlElem.GetElementsByTagName("moduleoffline")[0] as XmlElement;
        // Child nodes are read by position, not by name. The first three give the strike, speed
        // and uwb subhp values, and the fourth gives losetime. Reordering them, or placing a
        // comment node among them, shifts or breaks the reads.
        XmlNodeList xmlOfflines = xmlModuleOffline.ChildNodes;

        m_offlineCheckTime = float.Parse(xmlModuleOffline.GetAttribute("checktime"));
        XmlElement offline = xmlOfflines[0] as XmlElement;
        m_strikeOfflineSubHp = int.Parse(offline.GetAttribute("subhp"));
        offline = xmlOfflines[1] as XmlElement;
        m_speedOfflineSubHp = int.Parse(offline.GetAttribute("subhp"));
        offline = xmlOfflines[2] as XmlElement;
        m_uwbOfflineSubHp = int.Parse(offline.GetAttribute("subhp"));
        offline = xmlOfflines[3] as XmlElement;
        m_SapperLoseBuffTime = float.Parse(offline.GetAttribute("losetime"));
    }
}
