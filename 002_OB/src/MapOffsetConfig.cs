/*
 * Keeps one map offset angle in a static field. LoadConfig reads it from the angle attribute of
 * the first mapoffset element in ./Config/MapOffsetConfig.xml, a path resolved against the working
 * directory. UpdateValue changes the value in memory only, and WriteConfig saves it back into the
 * same element. Both file methods throw when the file does not exist.
 */
using System;
using System.Xml;
using System.IO;

/// <summary>
/// 需要准备文件夹Config/MapOffsetConfig.Xml档,作为deploy的情况
/// </summary>
public class MapOffsetConfig
{
    static float m_mapOffset;

    public static float MapOffsetAngle => m_mapOffset;

    private const string config_path = "./Config/MapOffsetConfig.xml";

    public static void LoadConfig()
    {
        string path = config_path;
        if (!File.Exists(path))
        {
            throw new Exception("file not found : " + path);
        }

        XmlDocument xml = new XmlDocument();
        xml.Load(path);
        XmlElement root = xml.DocumentElement;

        XmlElement elem = (XmlElement)root.GetElementsByTagName("mapoffset")[0];

        m_mapOffset = float.Parse(elem.GetAttribute("angle"));
    }

    public static void WriteConfig()
    {
        string path = config_path;
        if (!File.Exists(path))
        {
            throw new Exception("file not found : " + path);
        }

        XmlDocument xml = new XmlDocument();
        xml.Load(path);
        XmlElement root = xml.DocumentElement;

        XmlElement elem = (XmlElement)root.GetElementsByTagName("mapoffset")[0];

        // The value is written in the current culture's float format, the same format float.Parse
        // expects in LoadConfig.
        elem.SetAttribute("angle", m_mapOffset + "");

        xml.Save(path);
    }

    public static void UpdateValue(float var)
    {
        m_mapOffset = var;
    }
}
