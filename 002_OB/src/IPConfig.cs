/*
 * Reads two IP address strings from an XML file into static fields and exposes them read-only.
 * LoadConfig must run before either property is read, or both return null.
 */
using System.Xml;
using System.IO;

public class IPConfig
{
    static string m_mapIp;
    static string m_logIp;
    public static string MapIPAddress
    {
        get
        {
            return m_mapIp;
        }
    }
    public static string LogIPAddress
    {
        get
        {
            return m_logIp;
        }
    }

    public static void LoadConfig(string path)
    {
        if (!File.Exists(path))
        {
            throw new FileNotFoundException("file not found : " + path);
        }
        XmlDocument doc = new XmlDocument();
        doc.Load(path);
        XmlElement root = doc.DocumentElement;
        // Takes the first matching element anywhere below the root. If there is none, the indexer
        // yields null and the GetAttribute call below throws NullReferenceException.
        XmlElement mapip = root.GetElementsByTagName("MapIpAddress")[0] as XmlElement;
        XmlElement logip = root.GetElementsByTagName("LogIpAddress")[0] as XmlElement;
        m_mapIp = mapip.GetAttribute("ip");
        m_logIp = logip.GetAttribute("ip");
    }
}
