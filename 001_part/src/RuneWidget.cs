/*
 * Draws one rune as sprites, text, a row of counter dots and DOTween animations, driven by its
 * attackRuneStatus entry in DataManager. Start caches DataManager and SpritesManager, loads every
 * sprite by name, labels the device number and shows the inactive look. Update polls online,
 * status, round and team each frame. When status, round or team changes, it calls one state
 * method, which resets the main sprite's tweens, scale and rotation before painting its own look.
 * Clicking the widget opens a rune control panel for this runeID.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;

public class RuneWidget : MonoBehaviour 
{
    private SpritesManager sp_mgr;

    private Sprite rune_main_gray;
    private Sprite rune_main_green;
    private Sprite rune_main_red;
    private Sprite rune_main_blue;
    private Sprite rune_main_black;
    private Sprite rune_bg_green_normal;
    private Sprite rune_bg_green_click;
    private Sprite rune_bg_red_normal;
    private Sprite rune_bg_red_click;
    private Sprite rune_bg_blue_normal;
    private Sprite rune_bg_blue_click;
    private Sprite rune_bg_gray;
    private Sprite rune_frame_gray;
    private Sprite rune_frame_green;
    private Sprite rune_frame_blue;
    private Sprite rune_frame_red;
    public SpriteRenderer rune_frame;
    public SpriteRenderer rune_device_back;
    public SpriteRenderer rune_main_sprite;
    public GameObject rune_counter;
    /// <summary>
    /// LoadRuneSprites overwrites these public sprites in Start, so values set in the inspector do
    /// not survive.
    /// </summary>
    public Sprite rune_count_green;
    public Sprite rune_count_red;
    public Sprite rune_count_blue;
    /// <summary>
    /// Filled in Start from rune_counter and its children in hierarchy order; SetCounter lights
    /// entries from index 0 upward.
    /// </summary>
    public SpriteRenderer[] sp_rune_counter;
    public TextMeshPro text_device_num;
    public TextMeshPro text_device_status;
    /// <summary>
    /// rune_status, round, achivedID and online hold the last values drawn. Being public, their
    /// starting values come from the scene, and Update redraws only when the data differs from
    /// them.
    /// </summary>
    public int rune_status;
    public SpriteBtn btnControl;

    public int runeID;
    public int round;
    public int achivedID;
    public int online;
    private DataManager m_data;
    
    void Start () 
    {
        m_data = DataManager.Instance;
        // LoadRuneSprites needs sp_mgr, so this assignment must come before that call.
        sp_mgr = SpritesManager.Instance; 
        sp_rune_counter = rune_counter.GetComponentsInChildren<SpriteRenderer>();
        LoadRuneSprites();
        // Only a name of exactly eleven characters is labelled; Substring(10, 1) then takes its
        // last character, so RuneWidget2 gives "2".
        if (name.Length == "RuneWidget1".Length)
        {
            text_device_num.text = name.Substring(10, 1);
            text_device_num.color = ColorDef.White;
        }
        btnControl.AddListener(OnClicKBtnControl);
        // Paints the gray look up front, so the first frame is drawn even when the data already
        // equals the starting fields.
        RuneInactive();
	
	}
	
	void Update () 
    {
        // The online check is separate from the state check, so going offline recolours only the
        // frame and leaves the state drawing alone.
        if (online != m_data.attackRuneStatus[runeID].online)
        {
            online = m_data.attackRuneStatus[runeID].online;
            CheckRuneOnline();
        }
        
        // Only a change in status, round or team triggers a redraw. remainTime is not compared, so
        // the achieved bar height is set once on entry and not refreshed as the time changes.
        if (rune_status !=  m_data.attackRuneStatus[runeID].status || round != m_data.attackRuneStatus[runeID].round || achivedID != m_data.attackRuneStatus[runeID].teamid)
        {
            rune_status =  m_data.attackRuneStatus[runeID].status;
            round = m_data.attackRuneStatus[runeID].round;
            achivedID = m_data.attackRuneStatus[runeID].teamid;
            switch (rune_status)
            {
                case 0:
                    RuneInactive();
                    break;
                case 1:
                    RuneActivated();
                    break;
                // Status 2 with round 0 shows which robot holds the rune; a nonzero round shows
                // the team's progress as that many lit dots.
                case 2:
                    if (round == 0)
                    {
                        RuneOcuppied(m_data.attackRuneStatus[runeID].robotID);
                    }
                    else
                    {
                        RuneAchieving(m_data.attackRuneStatus[runeID].teamid, round);
                    }
                    break;
                case 3:
                    // remainTime is passed as the height ratio and clamped to 0-1 inside
                    // RuneAchieved, so 30 draws a full bar and 0 an empty one.
                    RuneAchieved(m_data.attackRuneStatus[runeID].teamid, m_data.attackRuneStatus[runeID].remainTime);
                    break;
            }
        }

    }

    void CheckRuneOnline()
    {
        // Values other than 0 and 1 leave the frame as it is. Each state method calls this again,
        // so the frame follows the latest online value after a redraw.
        if (online == 0)
        {
            rune_frame.sprite = rune_frame_gray;
        }
        else if (online == 1)
        {
            rune_frame.sprite = rune_frame_green;
        }    
    }

    void LoadRuneSprites()
    {

        rune_main_gray = sp_mgr.GetSprite("env_rune_gray");
        rune_main_black = sp_mgr.GetSprite("env_rune_black");
        rune_main_blue = sp_mgr.GetSprite("env_rune_blue");
        rune_main_red = sp_mgr.GetSprite("env_rune_red");
        rune_main_green = sp_mgr.GetSprite("env_rune_green");
        rune_frame_gray = sp_mgr.GetSprite("env_bg_gray");
        rune_frame_green = sp_mgr.GetSprite("env_bg_green");
        rune_frame_blue = sp_mgr.GetSprite("env_bg_blue");
        rune_frame_red = sp_mgr.GetSprite("env_bg_red");
        rune_bg_green_normal = sp_mgr.GetSprite("env_green_normal");
        rune_bg_green_click = sp_mgr.GetSprite("env_green_click");
        rune_bg_blue_normal = sp_mgr.GetSprite("env_blue_normal");
        rune_bg_blue_click = sp_mgr.GetSprite("env_blue_click");
        rune_bg_red_normal = sp_mgr.GetSprite("env_red_normal");
        rune_bg_red_click = sp_mgr.GetSprite("env_red_click");
        rune_bg_gray = sp_mgr.GetSprite("env_gray");
        rune_count_red = sp_mgr.GetSprite("env_point_red");
        rune_count_blue = sp_mgr.GetSprite("env_point_blue");
        rune_count_green = sp_mgr.GetSprite("env_point_empty");

    }

    public void RuneInactive()
    {
        // DOKill stops the pulse started by OnRotateComplete and any running spin; the next two
        // lines undo the scale and rotation those tweens left. Every state method begins this way.
        rune_main_sprite.transform.DOKill();
        rune_main_sprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        rune_main_sprite.transform.localRotation = Quaternion.Euler(0, 0, 0);
        rune_counter.SetActive(false);
        text_device_num.color = ColorDef.White;
        text_device_status.text = "未激活";
        text_device_status.color = ColorDef.Gray;
        rune_main_sprite.sprite = rune_main_gray;
        rune_device_back.sprite = rune_bg_gray;
        rune_device_back.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        CheckRuneOnline();
    }

    private void RuneActivating(float active_ratio)
    {
        rune_main_sprite.transform.DOKill();
        rune_main_sprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        rune_main_sprite.transform.localRotation = Quaternion.Euler(0, 0, 0);
        rune_counter.SetActive(false);
        text_device_num.color = ColorDef.White;
        text_device_status.text = "激活中";
        rune_main_sprite.sprite = rune_main_gray;
        rune_device_back.sprite = rune_bg_green_normal;
        // Scales the background vertically by active_ratio, so 0.5 draws it at half height.
        rune_device_back.transform.localScale = new Vector3(1.0f, active_ratio, 1.0f);
        CheckRuneOnline();
    }

    private void RuneActivated()
    {
        rune_main_sprite.transform.DOKill();
        rune_main_sprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        rune_main_sprite.transform.localRotation = Quaternion.Euler(0, 0, 0);
        // Shows the counter and then clears every dot sprite, so the row is visible but empty
        // until SetCounter fills it.
        rune_counter.SetActive(true);
        text_device_num.color = ColorDef.Green;
        text_device_status.text = "可占领";
        text_device_status.color = ColorDef.Green;
        rune_main_sprite.sprite = rune_main_green;
        rune_device_back.sprite = rune_bg_green_normal;
        rune_device_back.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        CheckRuneOnline();
        InitCounter();
    }

    private void RuneOcuppied(int robot_id)
    {
        rune_main_sprite.transform.DOKill();
        rune_main_sprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        rune_main_sprite.transform.localRotation = Quaternion.Euler(0, 0, 0);
        // Robots 1-10 map to team 1 (red, R plus the id) and 11-20 to team 2 (blue, B plus the id
        // minus 10), so robot 13 shows B3. Any other id keeps team_id 0, and the text and sprites
        // stay as the previous state left them.
        int team_id = 0;
        if (robot_id > 10 && robot_id <= 20)
        {
            team_id = 2;
        }
        if (robot_id > 0 && robot_id <= 10)
        {
            team_id = 1;
        }
        if (team_id == 1)
        {
            text_device_num.color = ColorDef.Red;
            text_device_status.text = "R" + robot_id;
            text_device_status.color = ColorDef.Red;
            rune_main_sprite.sprite = rune_main_red;
            rune_device_back.sprite = rune_bg_red_normal;
            CheckRuneOnline();
        }
        else if (team_id == 2)
        {
            text_device_num.color = ColorDef.Blue;
            text_device_status.text = "B" + (robot_id - 10);
            text_device_status.color = ColorDef.Blue;
            rune_main_sprite.sprite = rune_main_blue;
            rune_device_back.sprite = rune_bg_blue_normal;
            CheckRuneOnline();
        }
        // The counter is hidden and emptied for every team, because occupation carries no round
        // count.
        rune_counter.SetActive(false);
        rune_device_back.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        InitCounter();
    }

    private void RuneAchieving(int team_id, int count)
    {
        rune_main_sprite.transform.DOKill();
        rune_main_sprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        rune_main_sprite.transform.localRotation = Quaternion.Euler(0, 0, 0);
        rune_counter.SetActive(true);
        if (team_id == 1)
        {
            text_device_num.color = ColorDef.Red;
            text_device_status.text = string.Empty;
            text_device_status.color = ColorDef.Red;
            rune_main_sprite.sprite = rune_main_red;
            rune_device_back.sprite = rune_bg_red_normal;
            CheckRuneOnline();
        }
        else if (team_id == 2)
        {
            text_device_num.color = ColorDef.Blue;
            text_device_status.text = string.Empty;           
            text_device_status.color = ColorDef.Blue;
            rune_main_sprite.sprite = rune_main_blue;
            rune_device_back.sprite = rune_bg_blue_normal;
            CheckRuneOnline();
        }
        // Runs for every team_id; an id other than 1 or 2 fills the dots with the unlit sprite.
        SetCounter(team_id, count);
    }

    private void RuneAchieved(int team_id, float left_time_ratio)
    {
        rune_main_sprite.transform.DOKill();
        rune_main_sprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        rune_main_sprite.transform.localRotation = Quaternion.Euler(0, 0, 0);
        rune_counter.SetActive(false);
        // The clamp keeps the background from scaling beyond full height or below zero.
        if (left_time_ratio > 1.0f)
        {
            left_time_ratio = 1.0f;
        }
        else if (left_time_ratio < 0.0f)
        {
            left_time_ratio = 0.0f;
        }
        if (team_id ==  1)
        {
            text_device_num.color = ColorDef.Red;
            rune_main_sprite.sprite = rune_main_red;
            text_device_status.text = string.Empty;          
            text_device_status.color = ColorDef.Red;
            CheckRuneOnline();
            rune_device_back.sprite = rune_bg_red_normal;
            rune_device_back.transform.localScale = new Vector3(1.0f, left_time_ratio, 1.0f);
        }
        else if (team_id ==2)
        {
            text_device_num.color = ColorDef.Blue;
            rune_main_sprite.sprite = rune_main_blue;
            text_device_status.text = string.Empty;
            text_device_status.color = ColorDef.Blue;
            CheckRuneOnline();
            rune_device_back.sprite = rune_bg_blue_normal;
            rune_device_back.transform.localScale = new Vector3(1.0f, left_time_ratio, 1.0f);
        }
        // Spins the rune once over two seconds, then OnRotateComplete starts an endless pulse;
        // both run until the next state method calls DOKill.
        rune_main_sprite.transform.DOBlendableLocalRotateBy(new Vector3(0, 0, 360), 2.0f, RotateMode.FastBeyond360).OnComplete(OnRotateComplete);
    }

    private void OnRotateComplete()
    {
        // Scales between the current size and 1.3 over one second each way; a loop count of -1
        // repeats it forever.
        rune_main_sprite.transform.DOScale(1.3f, 1.0f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
    }

    private void SetCounter(int team_id, int count)
    {
        // rune_count_green also serves as the unlit dot; teams 1 and 2 get their colour, and any
        // other id stays unlit.
        Sprite sp = rune_count_green;
        if (team_id ==1)
        {
            sp = rune_count_red;
        }
        else if (team_id == 2)
        {
            sp = rune_count_blue;
        }
        // A count larger than the number of dots leaves the row unchanged rather than indexing
        // past the array.
        if (count > sp_rune_counter.Length)
        {
            return;
        }
        // All dots are reset before the first count are lit, so a lower round also turns dots off.
        // With 5 dots and count 2, only indices 0 and 1 get the team sprite.
        for (int i = 0; i < sp_rune_counter.Length; i++)
        {
            sp_rune_counter[i].sprite = rune_count_green;
        }
        for (int i = 0; i < count; i++)
        {
           sp_rune_counter[i].sprite = sp;
        }
    }

    private void InitCounter()
    {
        for (int i = 0; i < sp_rune_counter.Length; i++)
        {
            // Null sprites draw nothing, so the dots are invisible even while rune_counter is
            // active.
            sp_rune_counter[i].sprite = null;
        }
    }
    private void OnClicKBtnControl()
    {
        GameObject pannel = PannelManager.CreatePannel("Prefabs/PannelWidget/SubPannelRune");
        // runeID is assigned right after the panel is created; the panel reads it only when one of
        // its buttons is clicked.
        pannel.GetComponent<SubPannelRuneWidget>().runeID = runeID;
    }



}
