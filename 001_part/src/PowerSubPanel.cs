/*
 * Control panel for one robot that turns button clicks into GM command strings sent through
 * GMWidget, such as -kill, -reset or -shock followed by robotID. It also shows armor status rows
 * from AmorLifeNotify messages and keeps an R/B label in step with robotID. It posts a
 * PowerSubpanelNotifyEvent with isOpen false in Start and true in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PowerSubPanel : MonoBehaviour
{

    public Button btnKill;
    public Button btnFind;
    public Button btnQueryAmor;
    public Button btnReset;
    public Button btnUpgrade;
    public Button btnQueryClient;
    public Button btnShock;
    public Button btnPowerup;
    public TextMeshProUGUI textID;
    public TMP_InputField inputExp;
    public int robotID;
    public TextMeshProUGUI[] textAmor;
    /// <summary>
    /// Last id the label was drawn for. Because it starts at 0, a robotID of 0 never redraws the
    /// label.
    /// </summary>
    int id = 0;
    // Use this for initialization
    void Start()
    {

        PowerSubpanelNotifyEvent ev = new PowerSubpanelNotifyEvent();
        ev.isOpen = false;
        ThreadPool.MainLoop.PostMessage(ev);


        btnKill.onClick.AddListener(OnKillRobot);
        btnFind.onClick.AddListener(OnFindRobot);
        btnQueryAmor.onClick.AddListener(OnQueryAmorLife);
        btnReset.onClick.AddListener(OnResetRobot);
        btnUpgrade.onClick.AddListener(OnUpgradeRobot);
        btnQueryClient.onClick.AddListener(OnQueryClient);
        btnShock.onClick.AddListener(OnShockRobot);
        btnPowerup.onClick.AddListener(OnPowerupRobot);
        // This handler stays registered until OnDestroy removes the AmorLifeNotify registration.
        ThreadPool.MainLoop.RegisterMessage(ProtoDef.AmorLifeNotify, OnRecvAmorLife);
    }

    // Update is called once per frame
    void Update()
    {
        if (id != robotID)
        {
            id = robotID;
            // Ids above 10 are blue and renumbered, so 13 shows B3; ids 1 to 10 show R1 to R10.
            if (id > 10)
            {
                textID.text = "B" + (id - 10);
            }
            else
            {
                textID.text = "R" + id;
            }
        }
    }

    void OnRecvAmorLife(RecvProtoEvent ev)
    {
        AmorLifeNotify notify = (AmorLifeNotify)ev.proto;
        int index = notify.amorId;
        int cnt = textAmor.Length;
        // Armor ids at or beyond the number of text rows are dropped.
        if (index >= cnt)
            return;
        // Life is multiplied by 100 and printed with two decimals, so 0.5 prints as Life50.00.
        textAmor[index].text = string.Format("Armor{0}:Life{1:0.00},Golf{2},small projectile{3},collision{4}",
            index, notify.amor_life * 100, notify.golf_count, notify.bullet_count, notify.collision_count);
    }

    void OnUpgradeRobot()
    {
        float exp = 0f;
        // Text that cannot be parsed leaves exp at 0, so the command is still sent, with 0.
        float.TryParse(inputExp.text, out exp);
        GMWidget.SendGMComment("-upgrade {0} {1}", robotID, exp);
        Debug.LogFormat("Level up {0}", robotID);
    }
    void OnResetRobot()
    {
        GMWidget.SendGMComment("-reset {0}", robotID);
        Debug.LogFormat("Reset {0}", robotID);
    }
    void OnQueryAmorLife()
    {
        GMWidget.SendGMComment("-amorlife {0}", robotID);
        Debug.LogFormat("Check armor life {0}", robotID);
    }
    void OnFindRobot()
    {
        GMWidget.SendGMComment("-find {0}", robotID);
        Debug.LogFormat("Check {0}", robotID);
    }
    void OnKillRobot()
    {
        GMWidget.SendGMComment("-kill {0}", robotID);
        Debug.LogFormat("Kill {0}", robotID);
    }

    void OnQueryClient()
    {
        GMWidget.SendGMComment("-queryclient");
        Debug.LogFormat("Check client version");
    }
    void OnShockRobot()
    {
        // Strength 1 is logged as chassis power off. OnPowerupRobot sends the same command with 0,
        // logged as power on.
        int shockStrength = 1;
        GMWidget.SendGMComment("-shock {0} {1}", robotID, shockStrength);
        Debug.LogFormat("{0} Chassis Power Off", robotID);
    }
    void OnPowerupRobot()
    {
        int shockStrength = 0;
        GMWidget.SendGMComment("-shock {0} {1}", robotID, shockStrength);
        Debug.LogFormat("{0} Chassis Power On", robotID);
    }
    private void OnDestroy()
    {
        PowerSubpanelNotifyEvent ev = new PowerSubpanelNotifyEvent();
        ev.isOpen = true;
        ThreadPool.MainLoop.PostMessage(ev);

        ThreadPool.MainLoop.RemoveMessage(ProtoDef.AmorLifeNotify);
    }
}
