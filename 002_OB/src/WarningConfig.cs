/*
 * Loads warning credits and penalties from an XML file into static fields read through properties.
 * It takes one credit value from the first NormalCredit element, then a credit deduction and an HP
 * deduction for levels 2 and 3.
 */
using System.IO;
using System.Xml;

/// <summary>
/// 警告扣血
/// </summary>
public class WarningConfig
{
    static int m_warningCredit;
    static int m_level2DeductCredit;
    static int m_level3DeductCredit;
    static float m_level2DeductHp;
    static float m_level3DeductHp;

    public static int NormalCredit => m_warningCredit;
    public static int Level2DeductCredit => m_level2DeductCredit;
    public static int Level3DeductCredit => m_level3DeductCredit;
	public static float Level2DeductHp => m_level2DeductHp;
    public static float Level3DeductHp => m_level3DeductHp;

    public static void LoadConfig(string path)
    {
        if (!File.Exists(path))
        {
            throw new System.IO.FileNotFoundException("File not found : " + path);
        }

        XmlDocument xml = new XmlDocument();
        xml.Load(path);
        XmlElement root = xml.DocumentElement;

        XmlNodeList NormarCreditNodes = root.GetElementsByTagName("NormalCredit");
        XmlElement normalCreditElements = (XmlElement)NormarCreditNodes[0];
        // The value comes from the warningCredit attribute and is exposed as NormalCredit.
        m_warningCredit = int.Parse(normalCreditElements.GetAttribute("warningCredit"));

        XmlNodeList WarningNodes = root.GetElementsByTagName("Warning");
        // Levels follow document order: the first Warning element is level 2 and the second is
        // level 3, so the file needs at least two. A missing element yields null, and the
        // GetAttribute call on it throws.
        XmlElement level2DeductCreditElement = (XmlElement)WarningNodes[0];
        m_level2DeductCredit = int.Parse(level2DeductCreditElement.GetAttribute("deductCredit"));
		m_level2DeductHp = float.Parse(level2DeductCreditElement.GetAttribute("deductHp"));

        XmlElement level3DeductCreditElement = (XmlElement)WarningNodes[1];
        m_level3DeductCredit = int.Parse(level3DeductCreditElement.GetAttribute("deductCredit"));
        m_level3DeductHp = float.Parse(level3DeductCreditElement.GetAttribute("deductHp"));

    }
}
