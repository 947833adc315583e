/*
 * A magazine detail panel whose magazienID is set by MagazineWidget. Update shows each of the two
 * error codes from DataManager.magazineStatus as an OK line or as a list of bracketed flag names,
 * redrawing a label only when its code changes. Two buttons send add-bullet GM commands for 100 or
 * 50 rounds to the red (ID 1) or blue (ID 2) team and log a success entry. The return button
 * closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

class SubPannelMagazineWidget : MonoBehaviour
{

    public int magazienID;

    public SpriteBtn BtnReturn;

    public SpriteBtn BtnAddBullets100;

    public SpriteBtn BtnAddBullets50;

    public TextMeshPro priErrorLabel;

    public TextMeshPro subErrorLabel;

    /// <summary>
    /// The cached codes start at 0, so each label keeps its initial text until its code first
    /// differs from 0.
    /// </summary>
    private ushort priErrorCode;
    private ushort subErrorCode;

    DataManager m_data;
    private void Start()
    {
        this.m_data = DataManager.Instance;
        BtnReturn.AddListener(OnBtnReturn);
        BtnAddBullets100.AddListener(OnBtnAddBullets100);
        BtnAddBullets50.AddListener(OnBtnAddBullets50);
    }

    private void OnBtnAddBullets50()
    {
        // Only IDs 1 and 2 send a command and write a log entry; any other ID makes the button do
        // nothing.
        if (this.magazienID == 1)
        {
            GMWidget.SendGMComment("-magzine red 50");
            LogManager.AddSucLog("红队加弹50发", LogType.System);
        }
        else if (this.magazienID == 2)
        {
            GMWidget.SendGMComment("-magzine blue 50");
            LogManager.AddSucLog("蓝队加弹50发<sprite=7>", LogType.System);
        }
    }

    private void OnBtnAddBullets100()
    {
        if (this.magazienID == 1)
        {
            GMWidget.SendGMComment("-magzine red 100");
            LogManager.AddSucLog("红队加弹100发", LogType.System);
        }
        else if (this.magazienID == 2)
        {
            GMWidget.SendGMComment("-magzine blue 100");
            LogManager.AddSucLog("蓝队加弹100发", LogType.System);
        }
    }

    private void OnBtnReturn()
    {
        PannelManager.DestroyPannel();
    }

    private void Update()
    {
        if(priErrorCode != m_data.magazineStatus[magazienID].priErrorCode) 
        {
            priErrorCode = m_data.magazineStatus[magazienID].priErrorCode;
            if (priErrorCode != 0)
            {
                this.priErrorLabel.text = "PRI Status:" + ErrorCodeToText(priErrorCode);
            }
            else
            {
                this.priErrorLabel.text = "PRI Status: OK";
            }

        }


        if (subErrorCode != m_data.magazineStatus[magazienID].subErrorCode)
        {
            subErrorCode = m_data.magazineStatus[magazienID].subErrorCode;
            if (subErrorCode != 0)
            {
                this.subErrorLabel.text = "SUB Status:" + ErrorCodeToText(subErrorCode);
            }
            else
            {
                this.subErrorLabel.text = "SUB Status: OK";
            }
        }
    }

    /// <summary>
    /// Uses the same bit tests as the magazine row, but each set flag appends an English tag
    /// followed by two spaces. For example, a code with the Empty and MotoError bits yields those
    /// two tags in that order. A nonzero code with no known bit returns an empty string, so the
    /// label shows only its prefix.
    /// </summary>
    public string ErrorCodeToText(ushort errorCode)
    {
        string v = string.Empty;
        if ((errorCode & (ushort)MagazineErrorCode.BulletBlock) != 0)
        {
            v += "[SpeedBlock]  ";
        }

        if ((errorCode & (ushort)MagazineErrorCode.MotoBlock) != 0)
        {
            v += "[MotoBlock]  ";
        }

        if ((errorCode & (ushort)MagazineErrorCode.Empty) != 0)
        {
            v += "[Empty]  ";
        }

        if ((errorCode & (ushort)MagazineErrorCode.MotoError) != 0)
        {
            v += "[MotoError]  ";
        }

        if ((errorCode & (ushort)MagazineErrorCode.SpeedError) != 0)
        {
            v += "[SpeedError]  ";
        }
        return v;
    }
}
