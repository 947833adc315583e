/*
 * Keeps the match header (countdown, round, red and blue scores and five per-round winner markers)
 * in step with DataManager. Update polls DataManager every frame. Each Update* method compares
 * against a cached copy, so text and sprites are rewritten only when a value changes.
 * GameProgressNotify messages, registered in Start, are forwarded to GameStatusWidget, and a
 * progress of 1 also resets the countdown text. The menu button opens the GameMenuWidget prefab
 * through PannelManager.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;


public class GameProgressWidget : MonoBehaviour {

	#region 对象
	public TextMeshPro meshpro_countDownTime;

	public TextMeshPro meshpro_redScore;

	public TextMeshPro meshpro_blueScore;

	public TextMeshPro meshpro_gameRounds;

	public SpriteRenderer[] winnerArr;

	public GameStatusWidget statusWidget;

	public GameObject btn_OpenMenu;

	#endregion

	#region 数据
	private DataManager  m_dataMgr;

	private SpritesManager m_spMgr;

	private int m_redScore;

	private int m_blueScore;

	private int[] m_winnerArr;

	/// <summary>
	/// Starts at -1 so the first comparison with leftTime differs unless leftTime is exactly -1.
	/// </summary>
	private float m_time = -1;

	/// <summary>
	/// Starts at 1, so while currentRound is 1 the round label keeps its prefab text until the
	/// round changes.
	/// </summary>
	private int m_gameRounds = 1;

	#endregion

	#region 内部方法

	/// <summary>
	/// Singletons are cached in Awake so they are ready before Start and the first Update.
	/// </summary>
	void Awake()
	{
		m_dataMgr = DataManager.Instance;
		m_spMgr = SpritesManager.Instance;
	}
		
	void Start () 
	{
		InitButtonCallback();

		// Five slots are compared index by index with DataManager.records, so records needs at
		// least five entries and winnerArr at least five renderers. All slots start at 0, so a
		// record of 0 causes no sprite change until it first differs.
		m_winnerArr = new int[5];

		ResetGameWidget();

		// Registered after ResetGameWidget, so the countdown already shows 0:00 before any
		// notification arrives.
		ThreadPool.MainLoop.RegisterMessage(EventDef.GameProgressNotify,OnGameProgressNotify);
	}

	void Update () 
	{
		UpdateRounds();

		UpdateRedScore();

		UpdateBlueScore();

		UpdateWinnerArr();

		// While progress is 1 the countdown text is frozen; rounds, scores and winner markers
		// still update.
		if (m_dataMgr.progress == 1)
		{
			return;
		}

		UpdateCountDownTime();
	}

	void OnGameProgressNotify(GameProgressNotify ev)
	{
		statusWidget.ChangeProgress(ev.curProgress,ev.isPause);

		if(ev.curProgress == 1)
		{
			ResetGameWidget();
		}
	}

	/// <summary>
	/// 更新当前时间
	/// </summary>
	public void UpdateCountDownTime()
	{
		if (m_time == m_dataMgr.leftTime) 
		{
			return;
		}

		m_time = m_dataMgr.leftTime;

		// Rounded up so a partial second still counts: 125.2 becomes 126 and displays as 2:06.
		int tmpTime = (int)Math.Ceiling(m_dataMgr.leftTime);

		meshpro_countDownTime.text = string.Format("{0}:{1:D2}", tmpTime /60, tmpTime % 60);

	}

	/// <summary>
	///更新轮数
	/// </summary>
	void UpdateRounds()
	{
		if (m_gameRounds == m_dataMgr.currentRound)
		{
			return;
		}

		m_gameRounds = m_dataMgr.currentRound;

		meshpro_gameRounds.text = "Round" + m_gameRounds;
	}

	/// <summary>
	///更新红分
	/// </summary>
	void UpdateRedScore()
	{
		// teamInfos index 0 is read as red and index 1 as blue. The cache starts at 0, so a score
		// of 0 is not written until the score changes.
		if (m_redScore == m_dataMgr.teamInfos[0].score)
		{
			return;
		}

		m_redScore = m_dataMgr.teamInfos[0].score;

		meshpro_redScore.text = m_redScore + string.Empty ;

	}

	/// <summary>
	///更新蓝分
	/// </summary>
	void UpdateBlueScore()
	{
		if (m_blueScore == m_dataMgr.teamInfos[1].score)
		{
			return;
		}

		m_blueScore = m_dataMgr.teamInfos[1].score;

		meshpro_blueScore.text = m_blueScore + string.Empty;
	}

	/// <summary>
	///更新胜利方
	/// </summary>
	void UpdateWinnerArr()
	{
		for (int i = 0; i < m_winnerArr.Length; i++) 
		{
			// Only changed entries are redrawn. A record value of 1 shows the red marker, 2 the
			// blue one, and any other value the gray one.
			if (m_winnerArr [i] == m_dataMgr.records [i])
			{
				continue ;
			}

			m_winnerArr [i] = m_dataMgr.records [i];

			switch (m_winnerArr [i]) 
			{
			case 1:
				winnerArr [i].sprite = m_spMgr.GetSprite("gmp_count_round_red");
				break;
			case 2:
				winnerArr [i].sprite = m_spMgr.GetSprite("gmp_count_round_blue");
				break;
			default:
				winnerArr [i].sprite = m_spMgr.GetSprite("gmp_count_round_gray");
				break;
			}

		}

	}

	#endregion

	#region 公共方法

	/// <summary>
	///重置比赛界面
	/// </summary>
	public void ResetGameWidget()
	{
		// Only the countdown text is cleared; scores, round and markers keep their cached values
		// and keep following DataManager in Update.
		ClearCountDownTime();
	}

	/// <summary>
	///清空红分
	/// </summary>
	public void ClearRedScore()
	{
		meshpro_redScore.text = "0";
	}

	/// <summary>
	///清空蓝分
	/// </summary>
	public void ClearBlueScore()
	{
		meshpro_blueScore.text = "0";
	}

	/// <summary>
	///清空时间
	/// </summary>
	public void ClearCountDownTime()
	{
		meshpro_countDownTime.text = "0:00";
	}

	/// <summary>
	///清空轮数
	/// </summary>
	public void ClearGameRounds()
	{
		meshpro_gameRounds.text = "Round1";
	}

	/// <summary>
	///清空比赛胜利时的图片
	/// </summary>
	public void ClearGameWinnerSprite()
	{
		// Indexes 0 to 4 are written directly, so winnerArr must hold at least five renderers.
		var obj = m_spMgr.GetSprite("gmp_count_round_gray");
		winnerArr [0].sprite = obj;
		winnerArr [1].sprite = obj;
		winnerArr [2].sprite = obj;
		winnerArr [3].sprite = obj;
		winnerArr [4].sprite = obj;
	}

	#endregion

	#region 回调函数

	void InitButtonCallback()
	{
		btn_OpenMenu.GetComponent<ComplexBtn>().AddListener(OnOpenGameMenu);
	}

	void OnOpenGameMenu()
	{
		PannelManager.CreatePannel("Prefabs/PannelWidget/GameMenuWidget");
	}

	#endregion

}
