/*
 * Pops up a robot picker for one team and sends a level-2 or level-3 warning for the robot chosen.
 * Start wires seven robot buttons and a cancel button to handlers, and Init, which must run before
 * any button is pressed, stores the team, level and controller and fills the slot labels and
 * sprite colors from DataManager. Each robot handler checks that the match is in BATTLE, maps its
 * slot to a robot ID (slot n is n for red and 10 + n for blue) and sends a GM command; at level 3
 * it also starts a countdown on the GameControlWidget. Every handler ends by destroying the
 * widget, so one popup serves a single choice.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;

public class WarningWidget : MonoBehaviour
{
    /// <summary>
    /// Init sets the heading to the level text; for a level other than 2 or 3 it keeps whatever
    /// text it already had.
    /// </summary>
    public TextMeshPro txt_label;

    /// <summary>
    /// Slot buttons 1 to 7 are bound to handlers in InitButtonCollback, and btn_cancel closes the
    /// widget.
    /// </summary>
    public ComplexBtn btn_robot1 = null;
    public ComplexBtn btn_robot2 = null;
    public ComplexBtn btn_robot3 = null;
    public ComplexBtn btn_robot4 = null;
    public ComplexBtn btn_robot5 = null;
    public ComplexBtn btn_robot6 = null;
    public ComplexBtn btn_robot7 = null;
    public ComplexBtn btn_robot8 = null;
    public ComplexBtn btn_cancel = null;

    /// <summary>
    /// InitRed and InitBlue write a two-character prefix such as R3 or B3 followed by the warning
    /// credit, and the level-3 handlers read that prefix back.
    /// </summary>
    public TextMeshPro txt_robot1 = null;
    public TextMeshPro txt_robot2 = null;
    public TextMeshPro txt_robot3 = null;
    public TextMeshPro txt_robot4 = null;
    public TextMeshPro txt_robot5 = null;
    public TextMeshPro txt_robot6 = null;
    public TextMeshPro txt_robot7 = null;
    public TextMeshPro txt_robot8 = null;

    public SpriteRenderer spr_robot1 = null;
    public SpriteRenderer spr_robot2 = null;
    public SpriteRenderer spr_robot3 = null;
    public SpriteRenderer spr_robot4 = null;
    public SpriteRenderer spr_robot5 = null;
    public SpriteRenderer spr_robot6 = null;
    public SpriteRenderer spr_robot7 = null;
    public SpriteRenderer spr_robot8 = null;

    /// <summary>
    /// Tint applied to sprites 1 to 7, picked by team in InitRed or InitBlue.
    /// </summary>
    public Color color_red;
    public Color color_blue;

    /// <summary>
    /// Controller that receives the countdown for level-3 warnings; null until Init.
    /// </summary>
    GameControlWidget m_gcw;

    /// <summary>
    /// Cached DataManager.Instance, read for robot credits and match progress; it is null until
    /// Init, so a click before Init throws NullReferenceException.
    /// </summary>
    DataManager m_data;

    /// <summary>
    /// Level passed to Init: 2 sends a credit command, 3 sends a warning command plus a countdown,
    /// and any other value makes the handlers send nothing.
    /// </summary>
    int m_warningLevel = 0;

    /// <summary>
    /// Expected to be red or blue; any other text leaves the labels unwritten and every targetId at
    /// 0.
    /// </summary>
    string m_team = null;

    void Start()
    {
        // Listeners are added in Start rather than in Init, so they are bound once per instance
        // even if Init runs more than once.
        InitButtonCollback();
    }

    public void Init(string team, int warningLevel, GameControlWidget gcw)
    {
        m_gcw = gcw;

        m_team = team;

        m_warningLevel = warningLevel;
        m_data = DataManager.Instance;
 
        if (m_warningLevel == 2)
        {
            txt_label.text = "Lv2 WARN";
        }
        else if (m_warningLevel == 3)
        {
            txt_label.text = "Lv3 WARN";
        }

        if (team == "red")
        {
            InitRed();
        }
        else if (team == "blue")
        {
            InitBlue();
        }
    }
    /// <summary>
    /// Binds each slot button to its own handler; the seven handlers differ only in slot number and
    /// label.
    /// </summary>
    void InitButtonCollback()
    {
        btn_robot1.AddListener(OnRobot1Warning);
        btn_robot2.AddListener(OnRobot2Warning);
        btn_robot3.AddListener(OnRobot3Warning);
        btn_robot4.AddListener(OnRobot4Warning);
        btn_robot5.AddListener(OnRobot5Warning);
        btn_robot6.AddListener(OnRobot6Warning);
        btn_robot7.AddListener(OnRobot7Warning);

        btn_cancel.AddListener(OnClose);
    }

    void OnClose()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Red slots read robots 1 to 7, e.g. slot 3 shows R3 followed by robots[3].warningCredit in
    /// brackets; slot 8 gets a plain label and keeps its sprite color.
    /// </summary>
    void InitRed()
    {
        txt_robot1.text = "R1(" + m_data.robots[1].warningCredit + ")";
        txt_robot2.text = "R2(" + m_data.robots[2].warningCredit + ")";
        txt_robot3.text = "R3(" + m_data.robots[3].warningCredit + ")";
        txt_robot4.text = "R4(" + m_data.robots[4].warningCredit + ")";
        txt_robot5.text = "R5(" + m_data.robots[5].warningCredit + ")";
        txt_robot6.text = "R6(" + m_data.robots[6].warningCredit + ")";
        txt_robot7.text = "R7(" + m_data.robots[7].warningCredit + ")";
        txt_robot8.text = "R8";


        spr_robot1.color = color_red;
        spr_robot2.color = color_red;
        spr_robot3.color = color_red;
        spr_robot4.color = color_red;
        spr_robot5.color = color_red;
        spr_robot6.color = color_red;
        spr_robot7.color = color_red;
    }

    /// <summary>
    /// Blue slots read robots 11 to 17, offset by 10 from the slot number, e.g. slot 4 reads
    /// robots[14] and shows B4 with that credit.
    /// </summary>
    void InitBlue()
    {
        txt_robot1.text = "B1(" + m_data.robots[11].warningCredit + ")";
        txt_robot2.text = "B2(" + m_data.robots[12].warningCredit + ")";
        txt_robot3.text = "B3(" + m_data.robots[13].warningCredit + ")";
        txt_robot4.text = "B4(" + m_data.robots[14].warningCredit + ")";
        txt_robot5.text = "B5(" + m_data.robots[15].warningCredit + ")";
        txt_robot6.text = "B6(" + m_data.robots[16].warningCredit + ")";
        txt_robot7.text = "B7(" + m_data.robots[17].warningCredit + ")";
        txt_robot8.text = "B8";


        spr_robot1.color = color_blue;
        spr_robot2.color = color_blue;
        spr_robot3.color = color_blue;
        spr_robot4.color = color_blue;
        spr_robot5.color = color_blue;
        spr_robot6.color = color_blue;
        spr_robot7.color = color_blue;
    }

    void OnRobot1Warning()
    {
        // Outside the battle phase the warning is refused with a message, and the popup is still
        // closed.
        if (m_data.progress != GameProgressType.BATTLE)
        {
            UIWidgetFactory.ShowMessageBox("Not started, WARN invalid");
            Destroy(gameObject);
            return;
        }
        // Stays 0 if the team is neither red nor blue.
        int targetId = 0;
        if (m_team == "red")
        {
            targetId = 1;
        }
        else if (m_team == "blue")
        {
            targetId = 11;
        }

        if (m_warningLevel == 2)
        {
            // Level 2 only sends the credit command, passing targetId and 2 for the template's two
            // placeholders; no countdown starts.
            GMWidget.SendGMComment("-credit {0} {1}", targetId, 2);
        }
        else if (m_warningLevel == 3)
        {
            // Level 3 sends the warning command with the team, a fixed 3 and the target, then
            // starts a countdown named by the label prefix, e.g. "R1(2)" gives "R1", with length
            // GetIceTimeByWarningLevel(3) = 10 and team ID 1 for red.
            GMWidget.SendGMComment("-warning {0} 3 {1}", m_team, targetId);
            m_gcw.SetCountdownTime(txt_robot1.text.Substring(0, 2),GetIceTimeByWarningLevel(m_warningLevel),m_warningLevel,GetTeamIdByName(m_team));
        }

        // Reached after either level branch and after an unknown level, so the popup always closes
        // after a click.
        Destroy(gameObject);
    }

    void OnRobot2Warning()
    {
        if (m_data.progress != GameProgressType.BATTLE)
        {
            UIWidgetFactory.ShowMessageBox("Not started, WARN invalid");
            Destroy(gameObject);
            return;
        }

        int targetId = 0;
        if (m_team == "red")
        {
            targetId = 2;
        }
        else if (m_team == "blue")
        {
            targetId = 12;
        }

        if (m_warningLevel == 2)
        {
            GMWidget.SendGMComment("-credit {0} {1}", targetId, 2);
        }
        else if (m_warningLevel == 3)
        {
            GMWidget.SendGMComment("-warning {0} 3 {1}", m_team, targetId);
            // Same flow as slot 1; Substring(0, 2) on a label like "B2(1)" yields "B2".
            m_gcw.SetCountdownTime(txt_robot2.text.Substring(0, 2), GetIceTimeByWarningLevel(m_warningLevel), m_warningLevel, GetTeamIdByName(m_team));

        }
        Destroy(gameObject);
    }

    void OnRobot3Warning()
    {
        if (m_data.progress != GameProgressType.BATTLE)
        {
            UIWidgetFactory.ShowMessageBox("Not started, WARN invalid");
            Destroy(gameObject);
            return;
        }

        int targetId = 0;
        if (m_team == "red")
        {
            targetId = 3;
        }
        else if (m_team == "blue")
        {
            targetId = 13;
        }

        if (m_warningLevel == 2)
        {
            GMWidget.SendGMComment("-credit {0} {1}", targetId, 2);
        }
        else if (m_warningLevel == 3)
        {
            GMWidget.SendGMComment("-warning {0} 3 {1}", m_team, targetId);
            // Robot ID 3 for red or 13 for blue reaches the controller only through the label
            // prefix and team ID, not as a number.
            m_gcw.SetCountdownTime(txt_robot3.text.Substring(0, 2), GetIceTimeByWarningLevel(m_warningLevel), m_warningLevel, GetTeamIdByName(m_team));

        }
        Destroy(gameObject);
    }

    void OnRobot4Warning()
    {
        if (m_data.progress != GameProgressType.BATTLE)
        {
            UIWidgetFactory.ShowMessageBox("Not started, WARN invalid");
            Destroy(gameObject);
            return;
        }

        int targetId = 0;
        if (m_team == "red")
        {
            targetId = 4;
        }
        else if (m_team == "blue")
        {
            targetId = 14;
        }

        if (m_warningLevel == 2)
        {
            GMWidget.SendGMComment("-credit {0} {1}", targetId, 2);
        }
        else if (m_warningLevel == 3)
        {
            GMWidget.SendGMComment("-warning {0} 3 {1}", m_team, targetId);
            m_gcw.SetCountdownTime(txt_robot4.text.Substring(0, 2), GetIceTimeByWarningLevel(m_warningLevel), m_warningLevel, GetTeamIdByName(m_team));

        }
        Destroy(gameObject);
    }

    void OnRobot5Warning()
    {
        if (m_data.progress != GameProgressType.BATTLE)
        {
            UIWidgetFactory.ShowMessageBox("Not started, WARN invalid");
            Destroy(gameObject);
            return;
        }

        int targetId = 0;
        if (m_team == "red")
        {
            targetId = 5;
        }
        else if (m_team == "blue")
        {
            targetId = 15;
        }

        if (m_warningLevel == 2)
        {
            GMWidget.SendGMComment("-credit {0} {1}", targetId, 2);
        }
        else if (m_warningLevel == 3)
        {
            GMWidget.SendGMComment("-warning {0} 3 {1}", m_team, targetId);
            m_gcw.SetCountdownTime(txt_robot5.text.Substring(0, 2), GetIceTimeByWarningLevel(m_warningLevel), m_warningLevel, GetTeamIdByName(m_team));

        }
        Destroy(gameObject);
    }

    void OnRobot6Warning()
    {
        if (m_data.progress != GameProgressType.BATTLE)
        {
            UIWidgetFactory.ShowMessageBox("Not started, WARN invalid");
            Destroy(gameObject);
            return;
        }

        int targetId = 0;
        if (m_team == "red")
        {
            targetId = 6;
        }
        else if (m_team == "blue")
        {
            targetId = 16;
        }

        if (m_warningLevel == 2)
        {
            GMWidget.SendGMComment("-credit {0} {1}", targetId, 2);
        }
        else if (m_warningLevel == 3)
        {
            GMWidget.SendGMComment("-warning {0} 3 {1}", m_team, targetId);
            m_gcw.SetCountdownTime(txt_robot6.text.Substring(0, 2), GetIceTimeByWarningLevel(m_warningLevel), m_warningLevel, GetTeamIdByName(m_team));

        }
        Destroy(gameObject);
    }

    void OnRobot7Warning()
    {
        if (m_data.progress != GameProgressType.BATTLE)
        {
            UIWidgetFactory.ShowMessageBox("Not started, WARN invalid");
            Destroy(gameObject);
            return;
        }

        int targetId = 0;
        if (m_team == "red")
        {
            targetId = 7;
        }
        else if (m_team == "blue")
        {
            targetId = 17;
        }

        if (m_warningLevel == 2)
        {
            GMWidget.SendGMComment("-credit {0} {1}", targetId, 2);
        }
        else if (m_warningLevel == 3)
        {
            // Slot 7 is the last bound slot: red sends target 7 and blue sends 17.
            GMWidget.SendGMComment("-warning {0} 3 {1}", m_team, targetId);
            m_gcw.SetCountdownTime(txt_robot7.text.Substring(0, 2), GetIceTimeByWarningLevel(m_warningLevel), m_warningLevel, GetTeamIdByName(m_team));

        }
        Destroy(gameObject);
    }

    /// <summary>
    /// Maps the team name to 1 for red and 2 for blue, or 0 otherwise; the level-3 countdown
    /// receives this number.
    /// </summary>
    int GetTeamIdByName(string name)
    {
        if (name == "red")
        {
            return 1;
        }
        else if (name == "blue")
        {
            return 2;
        }

        return 0;
    }

    /// <summary>
    /// Countdown length per warning level: 5 for level 2, 10 for level 3, 0 otherwise; only the
    /// level-3 branches call it, so callers here always get 10.
    /// </summary>
    int GetIceTimeByWarningLevel(int level)
    {
        if (level == 2)
        {
            return 5;
        }
        else if (level == 3)
        {
            return 10;
        }
        return 0;
    }
}
