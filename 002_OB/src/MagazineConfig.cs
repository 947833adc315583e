/*
 * Reads every BulletBonus element of an XML file into an array indexed by each element's id
 * attribute, which Config exposes.
 */
using System.IO;
using System.Xml;

public class MagazineConfig
{
    private static MagazineConfigItem[] m_config;

    public static MagazineConfigItem[] Config { get { return m_config; } }

    public static void LoadConfig(string path)
    {
        if (!File.Exists(path))
        {
            throw new System.IO.FileNotFoundException("file not found : " + path);
        }

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.Load(path);
        XmlElement xmlElem = xmlDoc.DocumentElement;

        XmlNodeList reNodeList = xmlElem.GetElementsByTagName("BulletBonus");
        if (reNodeList.Count == 0) m_config = null;

        MagazineConfigItem[] list = new MagazineConfigItem[reNodeList.Count];

        for (int i = 0; i < reNodeList.Count; i++)
        {
            XmlElement tmpElem = reNodeList[i] as XmlElement;
            int id = int.Parse(tmpElem.GetAttribute("id"));
            int time = int.Parse(tmpElem.GetAttribute("time"));
            int bulletNum = int.Parse(tmpElem.GetAttribute("bulletNum"));
            // Items are placed by id, not by document order, so ids must run from 0 to count-1. An
            // id of 3 among three elements throws IndexOutOfRangeException, and a repeated id
            // overwrites its slot and leaves another slot null.
            list[id] = new MagazineConfigItem();
            list[id].id = id;
            list[id].time = time;
            list[id].bulletNum = bulletNum;
        }

        m_config = list;
    }
}
