/*
 * Reads one XML file of rune timing and buff-key settings into static fields that the read-only
 * properties expose. LoadConfig must run before any property is read; until then the floats are 0
 * and the strings are null. Each call replaces all seven values from the file it is given.
 */
using System.IO;
using System.Xml;

public class AttackRuneConfig
{
    private static float m_rotateSpeed;
    private static float m_bigFirstCD;
    private static float m_bigRFIDStepRemianTime;
    private static float m_bigChangeCircle;
    private static float m_bigRuneEffectRemainTime;
    private static string m_bigBonusKey;
    private static string m_bigPenaltyKey;

    public static float RotateSpeed { get { return m_rotateSpeed; } }
    public static float BigFirstCD { get { return m_bigFirstCD; } }
    public static float bigRFIDStepRemianTime { get { return m_bigRFIDStepRemianTime; } }
    public static float BigChangeCircle { get { return m_bigChangeCircle; } }
    public static float BigRuneEffectRemainTime { get { return m_bigRuneEffectRemainTime; } }
    public static string BigBonusKey { get { return m_bigBonusKey; } }
    public static string BigPenaltyKey { get { return m_bigPenaltyKey; } }


    public static void LoadConfig(string path)
    {
        // A missing path throws FileNotFoundException before anything is parsed, so values from an
        // earlier load stay as they were.
        if (!File.Exists(path))
        {
            throw new System.IO.FileNotFoundException("file not found : " + path);
        }

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.Load(path);
        XmlElement xmlElem = xmlDoc.DocumentElement;

        // GetElementsByTagName searches the whole tree below the root, and only the first match in
        // document order is used, so later elements with the same tag are ignored.
        XmlElement xmlRotateSpeed = xmlElem.GetElementsByTagName("bigRotateSpeed")[0] as XmlElement;
        XmlElement xmlFirstCD = xmlElem.GetElementsByTagName("bigFirstCD")[0] as XmlElement;
        XmlElement xmlrfidstep = xmlElem.GetElementsByTagName("bigRFIDStepRemianTime")[0] as XmlElement;
        XmlElement xmlchangeCircle = xmlElem.GetElementsByTagName("bigChangeCircle")[0] as XmlElement;
        XmlElement xmlEffectTime = xmlElem.GetElementsByTagName("bigRuneEffectRemainTime")[0] as XmlElement;
        XmlElement xmlBonus = xmlElem.GetElementsByTagName("bigBonusID")[0] as XmlElement;
        XmlElement xmlPenalty = xmlElem.GetElementsByTagName("bigPenaltyID")[0] as XmlElement;
        // A missing attribute comes back as an empty string, which float.Parse rejects. The
        // numbers are read with the current culture's format, so the decimal separator in the file
        // must match it.
        m_rotateSpeed = float.Parse(xmlRotateSpeed.GetAttribute("speed"));
        m_bigFirstCD = float.Parse(xmlFirstCD.GetAttribute("time"));
        m_bigRFIDStepRemianTime = float.Parse(xmlrfidstep.GetAttribute("time"));
        m_bigChangeCircle = float.Parse(xmlchangeCircle.GetAttribute("time"));
        m_bigRuneEffectRemainTime = float.Parse(xmlEffectTime.GetAttribute("time"));
        m_bigBonusKey = xmlBonus.GetAttribute("buffkey");
        m_bigPenaltyKey = xmlPenalty.GetAttribute("buffkey");

    }
}
