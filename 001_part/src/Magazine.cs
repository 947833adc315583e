/*
 * Shows and controls one magazine, using magazienID as the index into DataManager.magazineStatus.
 * Each frame, Update compares cached copies of the bullet counts, the online flag and the two
 * error codes with the shared entry, and redraws only what changed. It also keeps
 * DataManager.hasMagazineException[magazienID] in step. The flag is set when the magazine goes
 * offline or either error code becomes nonzero, and cleared only when the magazine is online with
 * both codes zero. Three buttons send GM commands to add bullets, with ID 1 meaning the red team
 * and ID 2 the blue team.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;

public class Magazine : MonoBehaviour {

    public int magazienID;
    private int currentBullets;
    private int totalBullets;
    public SpriteRenderer onlineStatus;
    public Sprite iconOnline;
    public Sprite iconOffline;
    public TextMeshPro priErrorLabel;
    public TextMeshPro subErrorLabel;
    public TextMeshPro bulletStatus;
    public ComplexBtn AddBullet200;
    public ComplexBtn AddBullet150;

    public TMP_InputField inputField;
    public ComplexBtn AddBulletCustom;


    private DataManager m_data;
    private int online;
    private ushort priErrorCode;
    private ushort subErrorCode;

    void Start () {
        m_data = DataManager.Instance;
        online = 0;
        currentBullets = 0;
        totalBullets = 0;
        AddBullet200.AddListener(OnAddBullet200);
        AddBullet150.AddListener(OnAddBullet150);
        AddBulletCustom.AddListener(OnAddBulletCustom);
        // Both error labels fade to alpha 0.5 over 0.5 s and then jump back, looping forever (-1),
        // so any error text they show blinks.
        priErrorLabel.DOFade(0.5f, 0.5f).SetLoops(-1, LoopType.Restart);
        subErrorLabel.DOFade(0.5f, 0.5f).SetLoops(-1, LoopType.Restart);
    }

    // Update is called once per frame
    void Update () {
		
        // A change in either count rewrites the whole ammo label as current/total, for example
        // 120/200.
        if(currentBullets != m_data.magazineStatus[magazienID].curBullet || totalBullets != m_data.magazineStatus[magazienID].TotalBullet)
        {
            currentBullets = m_data.magazineStatus[magazienID].curBullet;
            totalBullets = m_data.magazineStatus[magazienID].TotalBullet;
            this.bulletStatus.text = "弹量：" + currentBullets + "/" + totalBullets;
        }

        if(online != m_data.magazineStatus[magazienID].online)
        {
            online = m_data.magazineStatus[magazienID].online;
            this.CheckMagazineOnline();
        }

        if(priErrorCode != m_data.magazineStatus[magazienID].priErrorCode)
        {
            priErrorCode = m_data.magazineStatus[magazienID].priErrorCode;
            // A nonzero code sets the exception flag, while a return to 0 only clears the label;
            // the flag is cleared by the check at the end of Update.
            if (priErrorCode != 0)
            {
                this.priErrorLabel.text = "主弹仓异常:" + ErrorCodeToText(priErrorCode);
                m_data.hasMagazineException[magazienID] = true;
            }
            else
            {
                this.priErrorLabel.text = string.Empty;
            }
        }

        if (subErrorCode != m_data.magazineStatus[magazienID].subErrorCode)
        {
            subErrorCode = m_data.magazineStatus[magazienID].subErrorCode;
            if (subErrorCode != 0)
            {
                this.subErrorLabel.text = "副弹仓异常:" + ErrorCodeToText(subErrorCode);
                m_data.hasMagazineException[magazienID] = true;
            }
            else
            {
                this.subErrorLabel.text = string.Empty;
            }
        }

        // This runs every frame rather than on change, so the flag clears on the first frame the
        // magazine is online with both error codes zero.
        if(this.online == 1 && this.priErrorCode == 0 && this.subErrorCode == 0)
        {
            m_data.hasMagazineException[magazienID] = false;
        }

    }

    private void OnAddBullet200()
    {
        // Only ID 1 (red) and ID 2 (blue) send a command; for any other ID the button does
        // nothing.
        if(this.magazienID == 1)
        {
            GMWidget.SendGMComment("-magzine red 200");
            UIWidgetFactory.ShowMessageBox("红队加弹200发");
        }
        else if (this.magazienID == 2)
        {
            GMWidget.SendGMComment("-magzine blue 200");
            UIWidgetFactory.ShowMessageBox("蓝队加弹200发");
        }
    }

    private void OnAddBullet150()
    {
        if (this.magazienID == 1)
        {
            GMWidget.SendGMComment("-magzine red 150");
            UIWidgetFactory.ShowMessageBox("红队加弹150发");
        }
        else if (this.magazienID == 2)
        {
            GMWidget.SendGMComment("-magzine blue 150");
            UIWidgetFactory.ShowMessageBox("蓝队加弹150发");
        }
    }

    private void OnAddBulletCustom()
    {
        int inputvalue = 0;
        // A non-numeric entry leaves inputvalue at 0, so it is dropped along with any zero or
        // negative amount. For example, "300" on ID 2 sends the blue 300-bullet command.
        int.TryParse(inputField.text, out inputvalue);
        if (inputvalue <= 0)
            return;
        if (this.magazienID == 1)
        {
            GMWidget.SendGMComment("-magzine red {0}", inputvalue);
            UIWidgetFactory.ShowMessageBox("红队加弹{0}发", inputvalue);
        }
        else if (this.magazienID == 2)
        {
            GMWidget.SendGMComment("-magzine blue {0}", inputvalue);
            UIWidgetFactory.ShowMessageBox("蓝队加弹{0}发", inputvalue);
        }
    }

    private void CheckMagazineOnline()
    {
        // Going offline sets the exception flag, but coming back online leaves the clearing to the
        // final check in Update.
        if (online == 0)
        {
            this.onlineStatus.sprite = iconOffline;
            m_data.hasMagazineException[magazienID] = true;
        }
        else if (online == 1)
        {
            this.onlineStatus.sprite = iconOnline;
        }
    }

    /// <summary>
    /// Decodes a bit mask: each MagazineErrorCode flag that is set appends its text in a fixed
    /// order, so two set flags give both texts run together. A nonzero code with none of the known
    /// bits gives the unknown-error text.
    /// </summary>
    public string ErrorCodeToText(ushort errorCode)
    {
        string v = string.Empty;
        if ((errorCode & (ushort)MagazineErrorCode.BulletBlock) != 0)
        {
            v += "测速模块堵弹";
        }

        if ((errorCode & (ushort)MagazineErrorCode.MotoBlock) != 0)
        {
            v += "电机堵转";
        }

        if ((errorCode & (ushort)MagazineErrorCode.Empty) != 0)
        {
            v += "弹仓空";
        }

        if ((errorCode & (ushort)MagazineErrorCode.MotoError) != 0)
        {
            v += "电机故障";
        }

        if ((errorCode & (ushort)MagazineErrorCode.SpeedError) != 0)
        {
            v += "测速故障";
        }

        if (string.IsNullOrEmpty(v))
        {
            v = "未知错误";
        }

        return v;
    }
}
