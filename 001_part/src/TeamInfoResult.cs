/*
 * Shows one team's summary on the result screen: college name, base HP bar and the two warning
 * counts. teamid 1 reads red data (teamInfos[0], robot 8, red warnings) and teamid 2 reads blue
 * data (teamInfos[1], robot 18, blue warnings). Any other teamid leaves only an empty bar. When
 * ResultInfo is present, the base HP label starts at 0 and displayHP animates the bar and label
 * toward the clamped percent computed at the end of Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamInfoResult : MonoBehaviour {
	DataManager m_data;
	TeamInfoData currentTeam;
	public int teamid;
	private MainUI m_mainUI;

	public Transform frontHPBar;
	public TMPro.TextMeshPro baseHPObj;
	public TMPro.TextMeshPro warningLevel1Obj;
	public TMPro.TextMeshPro warningLevel2Obj;
	public Text collegeNameObj;
	public GameObject teamLogoObj;

	private float percent;
	private string college_name;
	private int totalHP;
	private int currentHP;
	private int warning1Count;
	private int warning2Count;

	void Start ()
	{
		m_data = DataManager.Instance;
		m_mainUI = MainUI.Instance;

		frontHPBar.localScale = new Vector2 (0, 1);

		if (teamid == 1)
		{
			currentTeam = m_data.teamInfos [0];

			college_name = currentTeam.college_name;
			collegeNameObj.text = college_name;

			if (m_data.ResultInfo != null)
			{
				totalHP = m_data.ResultInfo.RobotsInfo[8].MaxHP;
				currentHP = m_data.ResultInfo.RobotsInfo [8].CurHP;
				baseHPObj.text =  "基地血量:"+0 + "/" +totalHP ;
				warning1Count = m_data.ResultInfo.redWarning1;
				warningLevel1Obj.text = string.Empty + warning1Count;
				warning2Count = m_data.ResultInfo.redWarning2;
				warningLevel2Obj.text = string.Empty + warning2Count;
				// StartCoroutine runs the first step at once, before percent is computed below, so
				// that step compares against percent's earlier value.
				StartCoroutine(displayHP());
				
			}

		}
		else if (teamid == 2)
		{
			currentTeam = m_data.teamInfos [1];

			college_name = currentTeam.college_name;
			collegeNameObj.text = college_name;

			if(m_data.ResultInfo != null)
			{
				totalHP = m_data.ResultInfo.RobotsInfo[18].MaxHP;
				currentHP = m_data.ResultInfo.RobotsInfo [18].CurHP;
				baseHPObj.text =  "基地血量:"+0 + "/" +totalHP ;
				warning1Count = m_data.ResultInfo.blueWarning1;
				warningLevel1Obj.text = string.Empty + warning1Count;
				warning2Count = m_data.ResultInfo.blueWarning2;
				warningLevel2Obj.text = string.Empty + warning2Count;
				StartCoroutine(displayHP());
			}

		}
		else
		{
			return;
		}

		// If totalHP is 0, percent keeps its earlier value (0 on first use). The clamp keeps it
		// within 0–1, so 600 of 500 gives 1.
		if (totalHP != 0)
			percent = currentHP * 1.0f / totalHP;
		if (percent > 1) 
			percent = 1;
		else if (percent < 0) 
			percent = 0;

		// Sets the bar to its final length at once; the running displayHP then rewrites it every
		// frame from its own step value.
		frontHPBar.localScale = new Vector2 (percent, 1);

	}


	public System.Collections.IEnumerator displayHP ()
	{
		float curScale = 0;
		for (int i = 0;i <= 100 ; i++)
		{
			curScale += 0.02f;
			// The step grows by 0.02 per frame over 101 frames. Once it reaches percent, each
			// remaining pass writes the final bar and the currentHP/totalHP text.
			if (curScale >= percent) 
			{
				frontHPBar.localScale = new Vector2 (percent, 1);
				baseHPObj.text =  "基地血量:"+currentHP + "/" + totalHP ;
				StopCoroutine (displayHP());

			}
			else
			{
				frontHPBar.localScale = new Vector2 (curScale, 1);
				baseHPObj.text = "基地血量:"+(int)(totalHP * curScale)+ "/" +totalHP;
			}
			yield return 0;
		}
	}
}
