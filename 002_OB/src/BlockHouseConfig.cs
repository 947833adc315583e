/*
 * Reads the buffindex attribute of the first bonusID element in an XML file and stores its
 * ';'-separated integers as BonusID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

public class BlockHouseConfig
{
    private static int[] m_bonusID;

    public static int[] BonusID { get { return m_bonusID; } }


    public static void LoadConfig(string path)
    {
        if (!File.Exists(path))
        {
            throw new System.IO.FileNotFoundException("file not found : " + path);
        }

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.Load(path);
        XmlElement xmlElem = xmlDoc.DocumentElement;

        XmlElement xmlRegionBonusID = xmlElem.GetElementsByTagName("bonusID")[0] as XmlElement;
        // Empty parts are skipped, so "2;5;" gives [2, 5]. A missing attribute, or one holding
        // only separators, leaves BonusID null.
        string[] indexs = xmlRegionBonusID.GetAttribute("buffindex").Split(';');
        List<int> list = new List<int>();
        for (int i = 0; i < indexs.Length; i++)
        {
            if (indexs[i] == "") continue;
            list.Add(int.Parse(indexs[i]));
        }
        if (list.Count == 0) m_bonusID = null;
        else m_bonusID = list.ToArray();
    }
}
