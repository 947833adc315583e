/*
 * A compact magazine tile bound by magazienID to one DataManager.magazineStatus entry. Update
 * polls that entry each frame and acts only on changes. It shows errorCodeWidget while either
 * error code is nonzero, recolors the bullet and frame sprites when the online flag changes, and
 * writes the current and total counts to separate labels. Start resolves every sprite by name
 * through SpritesManager before its own CheckMagazineOnline call, which needs them. Clicking the
 * control button opens the detail panel for the same ID.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;

class MagazineWidget : MonoBehaviour
{

    public TextMeshPro currentBulletsObj;

    public TextMeshPro totalBulletsObj;

    public SpriteRenderer magazineObj;

    public SpriteRenderer magazineFrameObj;

    public SpriteRenderer rune_device_back;

    public SpriteBtn btnControl;

    Sprite magazine_frame_gray;
    Sprite magazine_frame_red;
    Sprite magazine_frame_blue;
    Sprite magazine_frame_green;

    public GameObject errorCodeWidget;
    Sprite magazine_main_gray;
    Sprite magazine_main_green;
    Sprite magazine_main_red;
    Sprite magazine_main_blue;
    Sprite magazine_main_black;

    Sprite magazine_bg_green_normal;
    Sprite magazine_bg_green_click;
    Sprite magazine_bg_red_normal;
    Sprite magazine_bg_red_click;
    Sprite magazine_bg_blue_normal;
    Sprite magazine_bg_blue_click;
    Sprite magazine_bg_gray;

    public int magazienID;

    public int currentBullets;

    public int totalBullets;

    private DataManager m_data;
    private SpritesManager m_spMgr;
    private int online;
    private ushort priErrorCode;
    private ushort subErrorCode;

    void Start()
    {
        this.m_data = DataManager.Instance;
        this.m_spMgr = SpritesManager.Instance;

        magazine_frame_gray = this.m_spMgr.GetSprite("env_bg_gray");
        magazine_frame_red = this.m_spMgr.GetSprite("env_bg_red");
        magazine_frame_blue = this.m_spMgr.GetSprite("env_bg_blue");

        magazine_main_gray = this.m_spMgr.GetSprite("env_bullet_gray");
        magazine_main_black = this.m_spMgr.GetSprite("env_bullet_black");
        magazine_main_blue = this.m_spMgr.GetSprite("env_bullet_blue");
        magazine_main_red = this.m_spMgr.GetSprite("env_bullet_red");
        magazine_main_green = this.m_spMgr.GetSprite("env_bullet_green");

        magazine_frame_gray = this.m_spMgr.GetSprite("env_bg_gray");
        magazine_frame_green = this.m_spMgr.GetSprite("env_bg_green");
        magazine_frame_blue = this.m_spMgr.GetSprite("env_bg_blue");
        magazine_frame_red = this.m_spMgr.GetSprite("env_bg_red");

        magazine_bg_green_normal = this.m_spMgr.GetSprite("env_green_normal");
        magazine_bg_green_click = this.m_spMgr.GetSprite("env_green_click");
        magazine_bg_blue_normal = this.m_spMgr.GetSprite("env_blue_normal");
        magazine_bg_blue_click = this.m_spMgr.GetSprite("env_blue_click");
        magazine_bg_red_normal = this.m_spMgr.GetSprite("env_red_normal");
        magazine_bg_red_click = this.m_spMgr.GetSprite("env_red_click");
        magazine_bg_gray = this.m_spMgr.GetSprite("env_gray");

        // The background and bullet start gray. Because online is still 0 here, the
        // CheckMagazineOnline call below also grays the frame until the first online reading
        // arrives.
        rune_device_back.sprite = magazine_bg_gray;
        magazineObj.sprite = magazine_main_gray;
        this.CheckMagazineOnline();
        this.btnControl.AddListener(OnClicKBtnControl);
        // The widget stays hidden until Update sees a nonzero error code.
        this.errorCodeWidget.SetActive(false);
    }

    private void OnClicKBtnControl()
    {
        GameObject pannel = PannelManager.CreatePannel("Prefabs/PannelWidget/SubPannelMagazine");
        // The ID is written onto the new panel's SubPannelMagazineWidget, which uses it in Update
        // to index magazineStatus.
        pannel.GetComponent<SubPannelMagazineWidget>().magazienID = this.magazienID;
    }

    void Update()
    {
        // Both codes are cached and tested together. For example, pri 0 with sub 4 shows the
        // widget, and it hides again only once both codes are 0.
        if(this.priErrorCode != m_data.magazineStatus[magazienID].priErrorCode || this.subErrorCode != m_data.magazineStatus[magazienID].subErrorCode)
        {
            this.priErrorCode = m_data.magazineStatus[magazienID].priErrorCode;
            this.subErrorCode = m_data.magazineStatus[magazienID].subErrorCode;
            if (this.priErrorCode != 0 || this.subErrorCode != 0)
            {
                this.errorCodeWidget.SetActive(true);
            }
            else
            {
                this.errorCodeWidget.SetActive(false);
            }
            
        }

        if(online != m_data.magazineStatus[magazienID].online)
        {
            online = m_data.magazineStatus[magazienID].online;
            this.CheckMagazineOnline();
        }

        // currentBullets and totalBullets are public, but they are replaced from the shared data
        // as soon as they differ from it.
        if (currentBullets != m_data.magazineStatus[magazienID].curBullet)
        {
            currentBullets = m_data.magazineStatus[magazienID].curBullet;
            currentBulletsObj.text = string.Empty + currentBullets;
        }

        if (totalBullets != m_data.magazineStatus[magazienID].TotalBullet)
        {
            totalBullets = m_data.magazineStatus[magazienID].TotalBullet;
            totalBulletsObj.text = string.Empty + totalBullets;
        }
    }

    private void CheckMagazineOnline()
    {
        // Online 0 grays both sprites, and online 1 colors them red for ID 1 or blue for ID 2. Any
        // other ID or online value leaves them unchanged.
        if(online == 0){
            this.magazineFrameObj.sprite = magazine_frame_gray;
            this.magazineObj.sprite = magazine_main_gray;
        }
        else if(online == 1){
            if(this.magazienID == 1){
                this.magazineObj.sprite = magazine_main_red;
                this.magazineFrameObj.sprite = magazine_frame_red;
            }
            else if(this.magazienID == 2){
                this.magazineObj.sprite = magazine_main_blue;
                this.magazineFrameObj.sprite = magazine_frame_blue;
            }
        }
    }
}
