/*
 * Reads the division number, login credentials, four ob entries, and the game-system address, user
 * and authorization strings from an XML file into static fields that the getters expose. Each
 * value comes from the value attribute of the first element with that tag anywhere below the root,
 * so the order of the elements does not matter. Until LoadConfig runs, Division is 0 and every
 * string is empty. Instance creates an object on first access, but the getters and LoadConfig are
 * all static and use no instance state.
 */
using System.Xml;
using System.IO;

public class GameSystemManagerConfig
{
    private static int m_division = 0;
    private static string m_username = "";
    private static string m_password = "";

    private static string m_ob1 = "";
    private static string m_ob2 = "";
    private static string m_ob3 = "";
    private static string m_ob4 = "";
    private static string m_gameSys = "";
    private static string m_user = "";
    private static string m_authorization = "";

    private static GameSystemManagerConfig m_instance;

    public static int Division
    {
        get { return m_division; }
    }

    public static string Username
    {
        get { return m_username; }
    }

    public static string Password
    {
        get { return m_password; }
    }

    public static string OBUrl_1
    {
        get { return m_ob1; }
    }

    public static string OBUrl_2
    {
        get { return m_ob2; }
    }

    public static string OBUrl_3
    {
        get { return m_ob3; }
    }

    public static string OBUrl_4
    {
        get { return m_ob4; }
    }

    public static string GSUrl
    {
        get { return m_gameSys; }
    }

    public static string GSUser
    {
        get { return m_user; }
    }

    public static string GSAuthorization
    {
        get { return m_authorization; }
    }

    public static GameSystemManagerConfig Instance
    {
        get
        {
            if(m_instance == null)
            {
                m_instance = new GameSystemManagerConfig();
            }
            return m_instance;
        }
    }

    public static void LoadConfig(string path)
    {
        if (!File.Exists(path))
        {
            // A missing file raises FileNotFoundException, which callers can catch by its type.
            throw new FileNotFoundException("file not found : " + path);
        }

        XmlDocument doc = new XmlDocument();
        doc.Load(path);
        XmlElement root = doc.DocumentElement;

        XmlElement divisionEle = root.GetElementsByTagName("division")[0] as XmlElement;
        XmlElement usernameEle = root.GetElementsByTagName("username")[0] as XmlElement;
        XmlElement passwordEle = root.GetElementsByTagName("password")[0] as XmlElement;
        XmlElement ob1Ele = root.GetElementsByTagName("ob1")[0] as XmlElement;
        XmlElement ob2Ele = root.GetElementsByTagName("ob2")[0] as XmlElement;
        XmlElement ob3Ele = root.GetElementsByTagName("ob3")[0] as XmlElement;
        XmlElement ob4Ele = root.GetElementsByTagName("ob4")[0] as XmlElement;
        XmlElement gameSystemEle = root.GetElementsByTagName("gameSystem")[0] as XmlElement;
        XmlElement userEle = root.GetElementsByTagName("user")[0] as XmlElement;
        XmlElement authorizationEle = root.GetElementsByTagName("authorization")[0] as XmlElement;

        // Division is the only numeric value. int.Parse throws on an empty or non-integer
        // attribute, and because this line runs first, no string field has been updated when it
        // throws.
        m_division = int.Parse(divisionEle.GetAttribute("value"));
        // The other values are copied as raw strings with no check, so a missing value attribute
        // leaves an empty string rather than raising an error.
        m_username = usernameEle.GetAttribute("value");
        m_password = passwordEle.GetAttribute("value");
        m_ob1 = ob1Ele.GetAttribute("value");
        m_ob2 = ob2Ele.GetAttribute("value");
        m_ob3 = ob3Ele.GetAttribute("value");
        m_ob4 = ob4Ele.GetAttribute("value");
        m_gameSys = gameSystemEle.GetAttribute("value");
        m_user = userEle.GetAttribute("value");
        m_authorization = authorizationEle.GetAttribute("value");

    }
}
