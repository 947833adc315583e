/*
 * Loads six airplane energy settings from an XML file into static fields that the getters expose,
 * and every getter returns 0 until LoadConfig has run. Values are read by position: the root's
 * first six child nodes, in order, each give one float from their value attribute.
 */
using System;
using System.Xml;
using System.IO;

public class AirPlaneEnergyConfig
{
    private static float m_time = 0f;
    private static float m_energylimit = 0f;
    private static float m_multiple = 0f;
    private static float m_shoottime = 0f;
    private static float m_speedlimit = 0f;
    private static float m_countlimit = 0f;

    public static float Time
    {
        get { return m_time; }
    }

    public static float EnergyLimit
    {
        get { return m_energylimit; }
    }

    public static float ManyTimes
    {
        get { return m_multiple; }
    }

    public static float ShootTime
    {
        get
        {
            return m_shoottime;
        }
    }

    public static float SpeedLimit
    {
        get { return m_speedlimit; }
    }

    public static float BulletCount
    {
        get { return m_countlimit; }
    }

    public static void LoadConfig(string path)
    {
        if (!File.Exists(path))
        {
            throw new Exception("file not found" + path);
        }
        XmlDocument doc = new XmlDocument();
        doc.Load(path);
        XmlElement root = doc.DocumentElement;

        // Comment nodes also count as children, so a comment placed before a setting shifts every
        // later index; that node casts to null and the GetAttribute call on it throws.
        XmlNodeList list = root.ChildNodes;

        XmlElement xe = list[0] as XmlElement;
        // float.Parse uses the current culture, so a value such as 1.5 can fail or be misread
        // where the decimal separator is a comma.
        m_time = float.Parse(xe.GetAttribute("value"));

        xe = list[1] as XmlElement;
        m_energylimit = float.Parse(xe.GetAttribute("value"));

        xe = list[2] as XmlElement;
        m_multiple = float.Parse(xe.GetAttribute("value"));

        xe = list[3] as XmlElement;
        m_shoottime = float.Parse(xe.GetAttribute("value"));

        xe = list[4] as XmlElement;
        m_speedlimit = float.Parse(xe.GetAttribute("value"));

        xe = list[5] as XmlElement;
        m_countlimit = float.Parse(xe.GetAttribute("value"));
    }
}
