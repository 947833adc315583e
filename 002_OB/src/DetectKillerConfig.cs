/*
 * Loads kill-detection timing windows and weighting factors from an XML file into static fields
 * that the getters expose, and each value is 0 until LoadConfig runs. It finds the first
 * DetectKiller element anywhere below the root and takes the wait time from that element's own
 * attribute. It then reads the remaining values from that element's child nodes by position, from
 * index 0 to 9, each under its own attribute name.
 */
using System.Xml;
using System.IO;

public class DetectKillerConfig
{
    private static float m_waittime = 0f;       //子弹飞行时，目标停止运动后检测时间
    private static float m_attack_foreTime = 0f;        //攻击者追踪范围
    private static float m_attack_backTime = 0f;
    private static float m_damage_foreTime = 0f;        //受击者追踪范围
    private static float m_damage_backTime = 0f;
    private static float m_distance_factor = 0f;
    private static float m_angle_factor = 0f;
    private static float m_bullettype_factor = 0f;
    private static float m_bullet2golf_factor = 0f;     //大能量子弹修正系数
    private static float m_golf2bullet_factor = 0f;
    private static float m_team_factor = 0f;

    public static float Waittime
    {
        get { return m_waittime; }
    }

    public static float AttackForeTime
    {
        get { return m_attack_foreTime; }
    }

    public static float AttackBackTime
    {
        get { return m_attack_backTime; }
    }

    public static float DamageForeTime
    {
        get { return m_damage_foreTime; }
    }

    public static float DamageBackTime
    {
        get { return m_damage_backTime; }
    }

    public static float DistanceFactor
    {
        get { return m_distance_factor; }
    }

    public static float AngleFactor
    {
        get { return m_angle_factor; }
    }

    public static float BulletTypeFactor
    {
        get { return m_bullettype_factor; }
    }

    public static float Bullet2GolfFactor
    {
        get { return m_bullet2golf_factor; }
    }

    public static float Golf2BulletFactor
    {
        get { return m_golf2bullet_factor; }
    }

    public static float TeamFactor
    {
        get { return m_team_factor; }
    }

    public static void LoadConfig(string path)
    {
        if (!File.Exists(path))
        {
            throw new System.Exception("file not found" + path);
        }
        XmlDocument doc = new XmlDocument();
        doc.Load(path);
        XmlElement root = doc.DocumentElement;

        // GetElementsByTagName searches all descendants, so DetectKiller need not sit directly
        // under the root. If no such element exists, this method throws.
        XmlElement dknode = root.GetElementsByTagName("DetectKiller")[0] as XmlElement;
        XmlNodeList list = dknode.ChildNodes;

        // The attribute name is spelled waitime, with a single t, and the XML must use the same
        // spelling.
        m_waittime = float.Parse(dknode.GetAttribute("waitime"));
                
        // Each child is taken by index and must be an element that carries the named attribute. A
        // missing attribute gives an empty string, and float.Parse rejects it.
        XmlElement xe = list[0] as XmlElement;
        m_attack_foreTime = float.Parse(xe.GetAttribute("atkfore"));

        xe = list[1] as XmlElement;
        m_attack_backTime = float.Parse(xe.GetAttribute("atkback"));

        xe = list[2] as XmlElement;
        m_damage_foreTime = float.Parse(xe.GetAttribute("dmgfore"));

        xe = list[3] as XmlElement;
        m_damage_backTime = float.Parse(xe.GetAttribute("dmgback"));

        xe = list[4] as XmlElement;
        // Positions 4 to 9 all use the attribute name factor, so only the order of the children
        // tells these weights apart.
        m_distance_factor = float.Parse(xe.GetAttribute("factor"));

        xe = list[5] as XmlElement;
        m_angle_factor = float.Parse(xe.GetAttribute("factor"));

        xe = list[6] as XmlElement;
        m_bullettype_factor = float.Parse(xe.GetAttribute("factor"));

        xe = list[6] as XmlElement;
        m_bullettype_factor = float.Parse(xe.GetAttribute("factor"));

        xe = list[7] as XmlElement;
        m_bullet2golf_factor = float.Parse(xe.GetAttribute("factor"));

        xe = list[8] as XmlElement;
        m_golf2bullet_factor = float.Parse(xe.GetAttribute("factor"));

        xe = list[9] as XmlElement;
        m_team_factor = float.Parse(xe.GetAttribute("factor"));
    }
}
