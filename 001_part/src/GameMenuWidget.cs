/*
 * Drives an in-game menu panel of sprite buttons that send match-control orders. Start caches the
 * DataManager singleton, wires each button's SpriteBtn listener, and sets the combobox button's
 * caption from the pause flag or the progress value. The win, draw, reset and skip handlers first
 * check DataManager.progress. If the check fails they show a message box; otherwise they pass a
 * confirmation caption and an order string to UIWidgetFactory.ConfirmOrder. Opening the combobox
 * hides the other buttons, the public ShowAllBtn brings them back, and the close button removes
 * the panel through PannelManager.
 */
using UnityEngine;
using TMPro;

public class GameMenuWidget : MonoBehaviour {

	#region 对象

	public GameObject btn_combobox;

	public GameObject btn_wintoRed;

	public GameObject btn_wintoBlue;

	public GameObject btn_tie;

	public GameObject btn_resetGame;

	public GameObject btn_skipStart;

	public GameObject btn_resetRobots;

	public GameObject btn_resetEnv;

	public GameObject btn_close;

	#endregion

	#region 数据
	public DataManager m_dataMgr;

	public ComboBoxWidget combobox;

	#endregion

	#region 内部方法

	void Start () 
	{
		// Must be assigned before InitStateText, which reads isPaused and progress from it.
		m_dataMgr = DataManager.Instance;

		InitButtonCallback();
		InitStateText();
	}

	/// <summary>
	/// 监听接口回调
	/// </summary>
	void InitButtonCallback()
	{
		btn_combobox		.GetComponent<SpriteBtn>().AddListener(OnCombobox);
		btn_wintoRed		.GetComponent<SpriteBtn>().AddListener(OnWintoRed);
		btn_wintoBlue		.GetComponent<SpriteBtn>().AddListener(OnWintoBlue);
		btn_tie				.GetComponent<SpriteBtn>().AddListener(OnTie);
		btn_resetGame		.GetComponent<SpriteBtn>().AddListener(OnResetGame);
		btn_skipStart		.GetComponent<SpriteBtn>().AddListener(OnSkipStart);
		btn_resetRobots		.GetComponent<SpriteBtn>().AddListener(OnResetAllRobots);
		btn_resetEnv		.GetComponent<SpriteBtn>().AddListener(OnResetEnv);
		btn_close			.GetComponent<SpriteBtn>().AddListener(OnCloseGamaMenuWidget);
	}

	/// <summary>
	/// 初始化状态文本
	/// </summary>
	void InitStateText()
	{
		// Paused takes precedence over progress. A progress value outside 0–6 leaves the caption
		// as it is in the prefab.
		var btn = btn_combobox.GetComponent<SpriteBtn>();
		if(m_dataMgr.isPaused)
		{
			btn.text.text = "Pause";
		}
		else
		{
			switch(m_dataMgr.progress)
			{
			case 0:
				btn.text.text = "Offine";
				break;
			case 1:
				btn.text.text = "Ready";
				break;
			case 2:
				btn.text.text = "3min Left";
				break;
			case 3:
				btn.text.text = "Initializing";
				break;
			case 4:
				btn.text.text = "5s Left";
				break;
			case 5:
				btn.text.text = "In play";
				break;
			case 6:
				btn.text.text = "Match End";
				break;
			}
		}
	}

	/// <summary>
	/// A null comboboxItemArr is treated as the closed state: the first click opens the list and
	/// hides the other buttons, and the next click closes it. This method never calls ShowAllBtn
	/// itself.
	/// </summary>
	void OnCombobox()
	{
		if(combobox.comboboxItemArr == null)
		{
			HidAllBtn();
			combobox.OpenCombobox();
		}
		else
		{
			combobox.CloseCombobox();
		}
	}

	void HidAllBtn()
	{
		btn_wintoRed.SetActive(false);
		btn_wintoBlue.SetActive(false);
		btn_tie.SetActive(false);
		btn_resetGame.SetActive(false);
		btn_skipStart.SetActive(false);
		btn_resetRobots.SetActive(false);
		btn_resetEnv.SetActive(false);
		btn_close.SetActive(false);
	}
	public void ShowAllBtn()
	{
		btn_wintoRed.SetActive(true);
		btn_wintoBlue.SetActive(true);
		btn_tie.SetActive(true);
		btn_resetGame.SetActive(true);
		btn_skipStart.SetActive(true);
		btn_resetRobots.SetActive(true);
		btn_resetEnv.SetActive(true);
		btn_close.SetActive(true);
	}

	void OnWintoRed()
	{
		// Win orders are sent only while progress is 5, the state InitStateText labels "In play".
		// In any other state a message box appears and no order is sent.
		if(m_dataMgr.progress != 5)
		{
			UIWidgetFactory.ShowMessageBox("Not started");
			return;
		}

		// The second argument is the command string passed on with the confirmation; 1, 2 and 3
		// select red win, blue win and draw.
		UIWidgetFactory.ConfirmOrder("Confirm Red Team Victory", "-win 1");
	}

	void OnWintoBlue()
	{
		if(m_dataMgr.progress != 5)
		{
			UIWidgetFactory.ShowMessageBox("Not started");
			return;
		}

		UIWidgetFactory.ConfirmOrder("Confirm Blue Team Victory", "-win 2");
	}

	void OnTie()
	{
		if(m_dataMgr.progress != 5)
		{
			UIWidgetFactory.ShowMessageBox("Not started");
			return;
		}

		UIWidgetFactory.ConfirmOrder("Confirm Draw", "-win 3");
	}

	void OnResetGame()
	{
		// Reset, skip and robot-reset only require progress other than 0 (the state captioned
		// offline), so they are accepted before, during and after a match.
		if(m_dataMgr.progress == 0)
		{
			UIWidgetFactory.ShowMessageBox("Server not connected");
			return;
		}

		UIWidgetFactory.ConfirmOrder("Confirm Match Reset", "-free");
	}

	void OnSkipStart()
	{
		if(m_dataMgr.progress == 0)
		{
			UIWidgetFactory.ShowMessageBox("Server not connected");
			return;
		}

		UIWidgetFactory.ConfirmOrder("Confirm Skip Quick Start", "-start");
	}

	void OnResetAllRobots()
	{
		if(m_dataMgr.progress == 0)
		{
			UIWidgetFactory.ShowMessageBox("Server not connected");
			return;
		}

		UIWidgetFactory.ConfirmOrder("Confirm All Robots Reset", "-resetall");
	}

	void OnResetEnv()
	{
		UIWidgetFactory.ShowMessageBox("Function Not Implemented");
	}

	/// <summary>
	/// Closes the menu through PannelManager; GameProgressWidget opens it with
	/// PannelManager.CreatePannel.
	/// </summary>
	void OnCloseGamaMenuWidget()
	{
		PannelManager.DestroyPannel();
	}

	#endregion

}
