/*
 * Game mode selection panel. Each button sends a -mode command with the matching
 * RMDataDef.GameMode value and shows a confirming message, but only while DataManager reports the
 * Free stage; otherwise it shows a message and sends nothing. On start, the button for the current
 * mode gets a clicked-style sprite. That highlight is set once in Start and is not refreshed after
 * a switch while the panel stays open.
 */
using UnityEngine;

public class GameModeWidget : MonoBehaviour
{
    /// <summary>
    /// Each of the seven buttons must be assigned, because Start calls AddListener on every one.
    /// </summary>
    public ComplexBtn btn_standard;
    public ComplexBtn btn_icra;
    public ComplexBtn btn_techChan;
    public ComplexBtn btn_student;
    public ComplexBtn btn_customA;
    public ComplexBtn btn_customB;
    public ComplexBtn btn_individual;
    private DataManager m_dataMgr;
    private SpritesManager m_spMgr;

    void Start()
    {
        // Listeners are added before the managers are fetched. The handlers read m_dataMgr only on
        // click, and ShowHighLight runs after both managers are set.
        InitButtonCallback();
        m_dataMgr = DataManager.Instance;
        m_spMgr = SpritesManager.Instance;
        ShowHighLight();
    }

    private void InitButtonCallback()
    {
        btn_standard.AddListener(OnStandardMode);
        btn_icra.AddListener(OnICRAMode);
        btn_techChan.AddListener(OnTechChanllengeMode);
        btn_student.AddListener(OnStudentMode);
        btn_customA.AddListener(OnCustomAMode);
        btn_customB.AddListener(OnCustomBMode);
        btn_individual.AddListener(OnIndividualMode);
    }

    void OnStandardMode()
    {
        // Modes may only be switched in the Free stage; otherwise a message box is shown
        // and nothing is sent.
        if(m_dataMgr.progress != (int)GameProgress.Free)
        {
            LogErorr();
            return;
        }
        // The mode's integer value fills {0} in the command format.
        GMWidget.SendGMComment("-mode {0}", (int)RMDataDef.GameMode.StdMode);
        UIWidgetFactory.ShowMessageBox("Switched to Standard Competition rulesSystem");

    }
    void OnICRAMode()
    {
        if (m_dataMgr.progress != (int)GameProgress.Free)
        {
            LogErorr();
            return;
        }
        GMWidget.SendGMComment("-mode {0}", (int)RMDataDef.GameMode.Icra);
        UIWidgetFactory.ShowMessageBox("Switched to ICRA");

    }
    void OnTechChanllengeMode()
    {
        if (m_dataMgr.progress != (int)GameProgress.Free)
        {
            LogErorr();
            return;
        }
        GMWidget.SendGMComment("-mode {0}", (int)RMDataDef.GameMode.TechChallenge);
        UIWidgetFactory.ShowMessageBox("Switched to Technical Challenge System");

    }
    void OnStudentMode()
    {
        if (m_dataMgr.progress != (int)GameProgress.Free)
        {
            LogErorr();
            return;
        }
        GMWidget.SendGMComment("-mode {0}", (int)RMDataDef.GameMode.SchoolMode);
        UIWidgetFactory.ShowMessageBox("Switched to Competition System for Student");

    }
    void OnCustomAMode()
    {
        if (m_dataMgr.progress != (int)GameProgress.Free)
        {
            LogErorr();
            return;
        }
        GMWidget.SendGMComment("-mode {0}", (int)RMDataDef.GameMode.CusA_Mode);
        UIWidgetFactory.ShowMessageBox("Switched to Custom A");

    }
    void OnCustomBMode()
    {
        if (m_dataMgr.progress != (int)GameProgress.Free)
        {
            LogErorr();
            return;
        }
        GMWidget.SendGMComment("-mode {0}", (int)RMDataDef.GameMode.CusB_Mode);
        UIWidgetFactory.ShowMessageBox("Switched to Custom B");
    }
    void OnIndividualMode()
    {
        if (m_dataMgr.progress != (int)GameProgress.Free)
        {
            LogErorr();
            return;
        }
        GMWidget.SendGMComment("-mode {0}", (int)RMDataDef.GameMode.IndividualMode);
        UIWidgetFactory.ShowMessageBox("Switched to Technical Challenge");
    }
    /// <summary>
    /// Every mode handler uses this refusal; it shows a message box rather than writing to a log.
    /// </summary>
    void LogErorr()
    {
        UIWidgetFactory.ShowMessageBox("The competition system can only be switched when it is in the ready stage");
    }

    void ShowHighLight()
    {

        // Only the current mode's button is changed, and the others keep their prefab sprite. A
        // mode with no case here, such as IndividualMode, leaves every button unchanged.
        switch(m_dataMgr.GameMode)
        {
            case (int)RMDataDef.GameMode.StdMode:
                btn_standard.GetComponentInChildren<SpriteRenderer>().sprite = m_spMgr.GetSprite("btn_style4_click");
                break;
            case (int)RMDataDef.GameMode.Icra:
                btn_icra.GetComponentInChildren<SpriteRenderer>().sprite = m_spMgr.GetSprite("btn_style4_click");
                break;
             case (int)RMDataDef.GameMode.TechChallenge:
                 btn_techChan.GetComponentInChildren<SpriteRenderer>().sprite = m_spMgr.GetSprite("btn_style4_click");
                 break;
            case (int)RMDataDef.GameMode.SchoolMode:
                btn_student.GetComponentInChildren<SpriteRenderer>().sprite = m_spMgr.GetSprite("btn_style4_click");
                break;
            case (int)RMDataDef.GameMode.CusA_Mode:
                btn_customA.GetComponentInChildren<SpriteRenderer>().sprite = m_spMgr.GetSprite("btn_style4_click");
                break;
            case (int)RMDataDef.GameMode.CusB_Mode:
                btn_customB.GetComponentInChildren<SpriteRenderer>().sprite = m_spMgr.GetSprite("btn_style4_click");
                break;
        }
    }
}
