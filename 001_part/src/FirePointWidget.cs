/*
 * Shows one fire point's online frame and the robot currently holding it from
 * DataManager.firePointStatus[firePointID], and opens a SubPannelFirePoint detail panel on click.
 * Start loads the sprites once by name and sets the grey body and background. Update compares the
 * cached online and currentRobotID with the shared data and repaints only on change.
 */
using UnityEngine;
using TMPro;

class FirePointWidget : MonoBehaviour {
    public SpriteRenderer firePointObj;
    public SpriteRenderer firePointFrameObj;
    public SpriteRenderer firePointdeviceBack;
    public SpriteBtn btnControl;
    public TextMeshPro curRobot;
    
    private Sprite firePoint_frame_gray;
    private Sprite firePoint_frame_red;
    private Sprite firePoint_frame_blue;
    private Sprite firePoint_frame_green;

    private Sprite firePoint_main_gray;
    private Sprite firePoint_main_green;
    private Sprite firePoint_main_red;
    private Sprite firePoint_main_blue;
    private Sprite firePoint_main_black;

    private Sprite firePoint_bg_green_normal;
    private Sprite firePoint_bg_green_click;
    private Sprite firePoint_bg_red_normal;
    private Sprite firePoint_bg_red_click;
    private Sprite firePoint_bg_blue_normal;
    private Sprite firePoint_bg_blue_click;
    private Sprite firePoint_bg_gray;

    public int firePointID = 0;

    /// <summary>
    /// Public, so values set in the inspector become the starting cache; a data value equal to them
    /// is not painted until it changes.
    /// </summary>
    public int online = 0;
    public int currentRobotID = 0;

    private SpritesManager m_spMgr;
    private DataManager m_data;

    void Start () {
        m_data = DataManager.Instance;
        m_spMgr = SpritesManager.Instance;
        LoadFirePointSprites();

        firePointdeviceBack.sprite = firePoint_bg_gray;
        firePointObj.sprite = firePoint_main_gray;

        btnControl.AddListener(OnClicKBtnControl);
    }

    /// <summary>
    /// Must run before Update, since the repaint branches assign these fields; Start calls it
    /// first.
    /// </summary>
    private void LoadFirePointSprites()
    {
        firePoint_main_gray = m_spMgr.GetSprite("env_firepoint_gray");
        firePoint_main_black = m_spMgr.GetSprite("env_firepoint_black");
        
        firePoint_main_blue = m_spMgr.GetSprite("env_firepoint_blue");
        firePoint_main_red = m_spMgr.GetSprite("env_firepoint_red");
        firePoint_main_green = m_spMgr.GetSprite("env_firepoint_green");

        firePoint_frame_gray = m_spMgr.GetSprite("env_bg_gray");
        firePoint_frame_green = m_spMgr.GetSprite("env_bg_green");
        firePoint_frame_blue = m_spMgr.GetSprite("env_bg_blue");
        firePoint_frame_red = m_spMgr.GetSprite("env_bg_red");

        firePoint_bg_green_normal = m_spMgr.GetSprite("env_green_normal");
        firePoint_bg_green_click = m_spMgr.GetSprite("env_green_click");

        firePoint_bg_blue_normal = m_spMgr.GetSprite("env_blue_normal");
        firePoint_bg_blue_click = m_spMgr.GetSprite("env_blue_click");

        firePoint_bg_red_normal = m_spMgr.GetSprite("env_red_normal");
        firePoint_bg_red_click = m_spMgr.GetSprite("env_red_click");

        firePoint_bg_gray = m_spMgr.GetSprite("env_gray");
    }
    
    void OnClicKBtnControl()
    {
        GameObject currentPannel = PannelManager.CreatePannel("Prefabs/PannelWidget/SubPannelFirePoint");
        // The new panel is told which fire point it belongs to by copying firePointID into its
        // SubPannelFirePointWidget.
        currentPannel.GetComponent<SubPannelFirePointWidget>().firePointID = firePointID;
    }

    void Update () {
        if (online != m_data.firePointStatus[firePointID].online) {
            online = m_data.firePointStatus[firePointID].online;
            CheckFirePointOnline();
        }

        if(currentRobotID != m_data.firePointStatus[firePointID].curRobot) {
            currentRobotID = m_data.firePointStatus[firePointID].curRobot;

            // IDs 1 to 9 show as R plus the id in red, and 11 to 19 as B plus the id minus 10 in
            // blue, e.g. 13 becomes B3; 0, 10 and anything else clear the text and go grey.
            if(currentRobotID >= 1 && currentRobotID <= 9) {
                curRobot.text = "R"+currentRobotID;
                firePointObj.sprite = firePoint_main_red;
                firePointdeviceBack.sprite = firePoint_bg_red_normal;
            }else if (currentRobotID >= 11 && currentRobotID <= 19) {
                curRobot.text = "B" + (currentRobotID - 10);
                firePointObj.sprite = firePoint_main_blue;
                firePointdeviceBack.sprite = firePoint_bg_blue_normal;
            }else {
                curRobot.text = string.Empty;
                firePointObj.sprite = firePoint_main_gray;
                firePointdeviceBack.sprite = firePoint_bg_gray;
            }
        }
    }

    void CheckFirePointOnline() {
        if (online == 0) {
            firePointFrameObj.sprite = firePoint_frame_gray;
        }else if (online == 1) {
            // Online shows the green frame only for fire points 1 and 2; other ids keep their
            // current frame.
            if (firePointID == 1) {
                firePointFrameObj.sprite = firePoint_frame_green;
            }else if (firePointID == 2) {
                firePointFrameObj.sprite = firePoint_frame_green;
            }
        }
    }
}
