/*
 * Mirrors one rune's entry in DataManager.attackRuneStatus onto text labels and an online icon,
 * and turns six buttons into GM commands that set that rune's status. Update polls the entry every
 * frame and compares each value with a cached copy. It rewrites a label only when that value
 * changed, so each cached field has to match what is on screen. Each button handler sends a "-rune
 * <id> <status>" command whose status number uses the same codes Update turns into labels, then
 * writes a success log.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;


public class RuneMananger : MonoBehaviour 
{

	/// <summary>
	/// Index into attackRuneStatus and the id written into each GM command; the button handlers act
	/// only when it is 1 or 2.
	/// </summary>
	public int runeID;
	public ComplexBtn BtnSmallInvalid;
	public ComplexBtn BtnSmallAvaliable;
	public ComplexBtn BtnSmallAchieved;
	public ComplexBtn BtnBigInvalid;
	public ComplexBtn BtnBigAvaliable;
	public ComplexBtn BtnBigAchieved;
	public SpriteRenderer onlineStatus;
	public Sprite iconOnline;
	public Sprite iconOffline;
	public TextMeshPro statusLabel;
	public TextMeshPro roundLabel;
	public TextMeshPro remindTimeLabel;
	public TextMeshPro errorCodeText; 

	/// <summary>
	/// These cached copies of the last shown values start at 0. A data value of 0 on the first
	/// frame therefore causes no write, and the label keeps its scene text.
	/// </summary>
	private int status;
	private int online;
	private int teamID;
	private int round;
	private int remindTime;

	private DataManager m_data;
	/// <summary>
	/// Only codes 0 and 1 have a text; any other code is cached without touching the label.
	/// </summary>
	private byte errorCode;
    
    void Start()
    {
		m_data = DataManager.Instance;
		// The icon starts offline to match online = 0; Update calls CheckRuneOnline only once the
		// data reports a different value.
		online = 0;
		onlineStatus.sprite = iconOffline;
		BtnSmallInvalid.AddListener(OnBtnSmallInvalid);
		BtnSmallAvaliable.AddListener(OnBtnSmallAvaliable);
		BtnSmallAchieved.AddListener(OnBtnSmallAchieved);
		BtnBigInvalid.AddListener(OnBtnBigInvalid);
		BtnBigAvaliable.AddListener(OnBtnBigAvaliable);
		BtnBigAchieved.AddListener(OnBtnBigAchieved);
		
	} 
	void Update () 
	{
        if (online != m_data.attackRuneStatus[runeID].online)
        {
            online = m_data.attackRuneStatus[runeID].online;
            CheckRuneOnline();
        }

        if (errorCode != m_data.attackRuneStatus[runeID].errorCode)
        {
            errorCode = m_data.attackRuneStatus[runeID].errorCode;
            if (errorCode == 0)
            {
                errorCodeText.text = "正常";
                errorCodeText.color = ColorDef.White;
            }
            else if (errorCode == 1)
            { 
                errorCodeText.text = "异常";
                errorCodeText.color = ColorDef.Yellow;
            }
        }


        UpdateRound();
        // Codes 0-3 describe the small rune and 4-7 the big one; a code outside 0-7 is cached but
        // leaves the label unchanged.
        if (status != m_data.attackRuneStatus[runeID].status)
        {
            status = m_data.attackRuneStatus[runeID].status;
			switch (status) 
			{
			case 0:	statusLabel.text = "小机关无效";	break;		
			case 1:	statusLabel.text = "小机关可激活";	break;		
			case 2:	statusLabel.text = "小机关激活中";	break;	
			case 3:	statusLabel.text = "小机关已激活";	break;		
			case 4:	statusLabel.text = "大机关无效";	break;
			case 5:	statusLabel.text = "大机关可激活";	break;
			case 6:	statusLabel.text = "大机关激活中";	break;
			case 7:	statusLabel.text = "大机关已激活";	break;
			}
		}


		if (remindTime != m_data.attackRuneStatus[runeID].remainTime) 
		{
			remindTime = m_data.attackRuneStatus[runeID].remainTime;
			// A remaining time of 0 shows a placeholder instead of a countdown; for example, 15
			// shows the buff text followed by 15.
			if (remindTime == 0) 
			{
                remindTimeLabel.text = "---";
			} 
			else 
			{
                remindTimeLabel.text = "Buff剩余时间：" + remindTime;
            }
		}

    }

	//小机关按钮

    void OnBtnSmallInvalid()
    {
		// Each handler sends its command only for rune 1 or 2 and then returns; for any other
		// runeID it neither sends nor logs anything.
		if (this.runeID == 1) {
			GMWidget.SendGMComment ("-rune 1 0");
			LogManager.AddSucLog ("能量机关1无效", LogType.System);
			return;
		}	
		if (this.runeID == 2) {
			GMWidget.SendGMComment ("-rune 2 0");
			LogManager.AddSucLog ("能量机关2无效", LogType.System);
			return;
		}
	}

    void OnBtnSmallAvaliable()
    {
		if (this.runeID == 1) {
			GMWidget.SendGMComment ("-rune 1 1");
			LogManager.AddSucLog ("小能量机关1可激活", LogType.System);
			return;
		}	
		if (this.runeID == 2) {
			GMWidget.SendGMComment ("-rune 2 1");
			LogManager.AddSucLog ("小能量机关2可激活", LogType.System);
			return;
		}		
	}

	void OnBtnSmallActivating()
	{
		if (this.runeID == 1) {
			GMWidget.SendGMComment ("-rune 1 2");	
			LogManager.AddSucLog ("小能量机关1正在激活", LogType.System);
			return;
		}	
		if (this.runeID == 2) {
			GMWidget.SendGMComment ("-rune 2 2");
			LogManager.AddSucLog ("小能量机关2正在激活", LogType.System);
			return;
		}
	}
    void OnBtnSmallAchieved()
    {
		if (this.runeID == 1) {
			GMWidget.SendGMComment ("-rune 1 3");
			LogManager.AddSucLog ("小能量机关1已经激活", LogType.System);
			return;
		}	
		if (this.runeID == 2) {
			GMWidget.SendGMComment ("-rune 2 3");
			LogManager.AddSucLog ("小能量机关2已经激活", LogType.System);
			return;
		}
	}

    //大机关按钮
    void OnBtnBigInvalid()
    {
		// The big-rune handlers send codes 4-7, the same range Update maps to the big-rune labels.
		if (this.runeID == 1) {
			GMWidget.SendGMComment ("-rune 1 4");
			LogManager.AddSucLog ("大能量机关1无效", LogType.System);
			return;
		}	
		if (this.runeID == 2) {
			GMWidget.SendGMComment ("-rune 2 4");
			LogManager.AddSucLog ("大能量机关2无效", LogType.System);
			return;
		}
	}

    void OnBtnBigAvaliable()
    {
		if (this.runeID == 1) {
			GMWidget.SendGMComment ("-rune 1 5");
			LogManager.AddSucLog ("大能量机关1可激活", LogType.System);
			return;
		}	
		if (this.runeID == 2) {
			GMWidget.SendGMComment ("-rune 2 5");		
			LogManager.AddSucLog ("大能量机关2可激活", LogType.System);
			return;
		}
	}

	void OnBtnBigActivating()
	{
		if (this.runeID == 1) {
			GMWidget.SendGMComment ("-rune 1 6");
			LogManager.AddSucLog ("大能量机关1正在激活", LogType.System);
			return;
		}	
		if (this.runeID == 2) {
			GMWidget.SendGMComment ("-rune 2 6");	
			LogManager.AddSucLog ("大能量机关2正在激活", LogType.System);
			return;
		}

	}

    void OnBtnBigAchieved()
    {
		if (this.runeID == 1) {
			GMWidget.SendGMComment ("-rune 1 7 ");
			LogManager.AddSucLog ("大能量机关1已激活", LogType.System);
			return;
		}	
		if (this.runeID == 2) {
			GMWidget.SendGMComment ("-rune 2 7");
			LogManager.AddSucLog ("大能量机关2已激活", LogType.System);
			return;
		}
	}

    void CheckRuneOnline() 
	{
        // Offline sets the rune's flag in DataManager.hasRuneException and online clears it; any
        // other value changes neither the icon nor the flag.
        if (online == 0)
        {
            onlineStatus.sprite = iconOffline;
            m_data.hasRuneException[runeID] = true;
        }

        else if (online == 1)
        {
            onlineStatus.sprite = iconOnline;
            m_data.hasRuneException[runeID] = false;
        }
    }
    void UpdateRound()
    {
        // Uses the same compare-then-cache pattern as Update; the round is written as plain text,
        // so 3 becomes "3".
        if (round !=  m_data.attackRuneStatus[runeID].round)
        {
            round =  m_data.attackRuneStatus[runeID].round;
            roundLabel.text = string.Empty + round;
        }
    }
}
