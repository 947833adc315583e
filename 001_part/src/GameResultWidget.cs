/*
 * Fills the post-match result screen once from DataManager.ResultInfo when Start runs, and does
 * nothing if ResultInfo is null. It writes the round counts, the winner text and color, the score,
 * and the end reason. It also writes the start date and time split from one string, each team's
 * hits and summed remaining HP, and the duration. It then instantiates one RobotItemResult per
 * robot into the red and blue SpriteGrid containers, base first, and each item draws its own HP
 * bar from the same ResultInfo.
 */
using UnityEngine;
using TMPro;

public class GameResultWidget : MonoBehaviour {

	#region 对象
	/// <summary>
	/// 比赛结果显示
	/// </summary>

	public GameObject redTeam;

	public GameObject redTeamPrefab;

	public GameObject blueTeam;

	public GameObject blueTeamPrefab;

	/// <summary>
	/// 用来显示上边的回合数，如果没有，就是一个回合1
	/// </summary>
	public TextMeshPro currentRoundLabel;

	public TextMeshPro totalRoundLabel;

	/// <summary>
	///  用来显示胜利学校
	/// </summary>
	public TextMeshPro WinnerSchoolNameLabel;

	/// <summary>
	/// 用来显示胜利原因
	/// </summary>
	public TextMeshPro WinneReasonLabel;

	/// <summary>
	/// 比赛日期
	/// </summary>
	public TextMeshPro DataLabel;

	/// <summary>
	/// 比赛开始时间
	/// </summary>
	public TextMeshPro StartTimeLabel;

	/// <summary>
	/// 比赛持续时间
	/// </summary>
	public TextMeshPro DurationLabel;

	/// <summary>
	/// 显示比分
	/// </summary>
	public TextMeshPro scoreDisPlay;

	/// <summary>
	/// 红队伤害量
	/// </summary>
	public TextMeshPro redHitsLabel;

	/// <summary>
	/// 蓝队伤害量
	/// </summary>
	public TextMeshPro blueHitsLabel;

	/// <summary>
	/// 红队剩余总血量
	/// </summary>
	public TextMeshPro redResidueHp;

	/// <summary>
	/// 蓝队剩余总血量
	/// </summary>
	public TextMeshPro blueResidueHp;
	#endregion

	#region 数据
	private DataManager m_data;
	#endregion

	#region 接口

	void Start()
	{
		
		m_data = DataManager.Instance;

		if (m_data.ResultInfo == null) 
		{
			return;
		}

		currentRoundLabel.text = string.Empty + m_data.currentRound;
		totalRoundLabel.text = string.Empty + m_data.totalRound;

		// A winner of 1 is red, 2 is blue, and any other value is shown as a draw.
		if (m_data.ResultInfo.winner == 1) 
		{
			WinnerSchoolNameLabel.color = ColorDef.Red;
			WinnerSchoolNameLabel.text = "红方胜";
		}
		else if (m_data.ResultInfo.winner == 2) 
		{
			WinnerSchoolNameLabel.color = ColorDef.Blue;
			WinnerSchoolNameLabel.text = "蓝方胜";
		}
		else 
		{
			WinnerSchoolNameLabel.color = ColorDef.White;
			WinnerSchoolNameLabel.text = "平局";
		}
			
		scoreDisPlay.text = string.Empty
			+ m_data.ResultInfo.ScoreRed
			+ "  :  " 
			+ m_data.ResultInfo.ScoreBlue;

		// gameOverReason and startTime arrive as byte arrays and are decoded as UTF-8 text.
		WinneReasonLabel.text =System.Text.Encoding.UTF8.GetString(m_data.ResultInfo.gameOverReason);

		string time = System.Text.Encoding.UTF8.GetString(m_data.ResultInfo.startTime);
		char[] splitChar = { ' '};
		// startTime is expected to hold a date and a time separated by a space; part 0 goes to the
		// date label and part 1 to the start-time label.
		string[] times = time.Split(splitChar);
		DataLabel.text = times[0];
		StartTimeLabel.text = "BT: " + times[1];



		redHitsLabel.text = "红队伤害量:" + m_data.ResultInfo.redHits.ToString();
		blueHitsLabel.text = "蓝队伤害量:" + m_data.ResultInfo.blueHits.ToString();

		int redResidue = 0;
		int blueResidue = 0;
		// Red robots are read at RobotsInfo indexes 1–8 and blue at 11–18, so the array needs at
		// least 19 entries. The sums include entries 8 and 18, which RobotItemResult names BASE.
		for (int i = 1; i <= 8; i++) 
		{
			redResidue  += m_data.ResultInfo.RobotsInfo [i].CurHP;
		}
		for (int i = 11; i <= 18; i++) 
		{
			blueResidue += m_data.ResultInfo.RobotsInfo [i].CurHP;
		}

		redResidueHp.text = "红队剩余总血量:" + redResidue.ToString();
		blueResidueHp.text = "蓝队剩余总血量:" + blueResidue.ToString();

		DurationLabel.text = "DT: " + m_data.ResultInfo.durationTime;

		SpriteGrid redSpriteGrid = redTeam.GetComponent<SpriteGrid> ();
		RobotItemResult redRobotItem = null;
		// The base (ID 8) is added to the grid first, followed by IDs 1–7. Passing false keeps the
		// prefab's local transform under the team container. RobotID must be set before
		// InitRobotHP, which reads it.
		GameObject objtmp = GameObject.Instantiate (redTeamPrefab, redTeam.transform,false);
		redSpriteGrid.AddItem (objtmp);
		redRobotItem = objtmp.GetComponent<RobotItemResult> ();
		redRobotItem.RobotID = 8;
		redRobotItem.InitRobotHP ();

		for (int i = 1; i <= 7; i++) 
		{
			objtmp = GameObject.Instantiate (redTeamPrefab, redTeam.transform,false);
			redSpriteGrid.AddItem (objtmp);
			redRobotItem = objtmp.GetComponent<RobotItemResult> ();
			redRobotItem.RobotID = i;
			redRobotItem.InitRobotHP ();
		}

		SpriteGrid blueSpriteGrid = blueTeam.GetComponent<SpriteGrid> ();
		RobotItemResult blueRobotItem = null;
		//基地
		objtmp = GameObject.Instantiate (blueTeamPrefab, blueTeam.transform,false);
		blueSpriteGrid.AddItem (objtmp);
		blueRobotItem = objtmp.GetComponent<RobotItemResult> ();
		blueRobotItem.RobotID = 18;
		blueRobotItem.InitRobotHP ();

		// Blue mirrors red: the base (ID 18) first, then IDs 11–17.
		for (int i = 11; i <= 17; i++) 
		{
			objtmp = GameObject.Instantiate (blueTeamPrefab, blueTeam.transform,false);
			blueSpriteGrid.AddItem (objtmp);
			blueRobotItem = objtmp.GetComponent<RobotItemResult> ();
			blueRobotItem.RobotID = i;
			blueRobotItem.InitRobotHP ();
		}
	}
	#endregion
}
