/// <summary>
/// Holds supply settings as static properties, filled from an XML file by LoadConfig. Until
/// LoadConfig succeeds, every value is 0. Each value comes from the first element with the given
/// tag name, using its "time" or "number" attribute.
/// </summary>
public class SupplyConfig
{
    public static float FreedTime { get; private set; }
    public static float ExportTime { get; private set; }
    public static float Timeout { get; private set; }
    public static int StartBulletNum { get; private set; }
    public static int AddBulletTimeSpan { get; private set; }
    public static int AddBulletNum { get; private set; }

    public static void LoadConfig(string path)
    {
        // A missing file throws, so startup fails instead of running with zero settings.
        if (!System.IO.File.Exists(path))
        {
            throw new System.IO.FileNotFoundException("file not found : " + path);
        }

        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        doc.Load(path);

        System.Xml.XmlElement root = doc.DocumentElement;
        // A missing tag gives a null element, so GetAttribute then throws NullReferenceException.
        // A missing attribute gives an empty string, which makes the Parse calls below throw
        // FormatException.
        System.Xml.XmlElement timeoutNode = root.GetElementsByTagName("Timeout")[0] as System.Xml.XmlElement;
        System.Xml.XmlElement freedTimeNode = root.GetElementsByTagName("FreedTime")[0] as System.Xml.XmlElement;
        System.Xml.XmlElement exportTimeNode = root.GetElementsByTagName("ExportTime")[0] as System.Xml.XmlElement;
        System.Xml.XmlElement startBulletNode = root.GetElementsByTagName("StartBulletNumber")[0] as System.Xml.XmlElement;
        System.Xml.XmlElement addTimeSpanNode = root.GetElementsByTagName("AddBulletTimeSpan")[0] as System.Xml.XmlElement;
        System.Xml.XmlElement addBulletNode = root.GetElementsByTagName("AddBulletNumber")[0] as System.Xml.XmlElement;

        Timeout = float.Parse(timeoutNode.GetAttribute("time"));
        FreedTime = float.Parse(freedTimeNode.GetAttribute("time"));
        ExportTime = float.Parse(exportTimeNode.GetAttribute("time"));
        StartBulletNum = int.Parse(startBulletNode.GetAttribute("number"));
        AddBulletTimeSpan = int.Parse(addTimeSpanNode.GetAttribute("time"));
        AddBulletNum = int.Parse(addBulletNode.GetAttribute("number"));

        // Only these two settings get fallbacks: a value of 0 or less becomes 5 or 3. Timeout and
        // the bullet settings keep whatever was parsed, including 0.
        if (FreedTime <= 0)
            FreedTime = 5;

        if (ExportTime <= 0)
            ExportTime = 3;
    }
}
