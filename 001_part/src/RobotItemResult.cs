/*
 * Draws one robot's entry on the result screen from DataManager.ResultInfo.RobotsInfo[RobotID].
 * The creator sets RobotID and then calls InitRobotHP, which names the object BASE for 8 and 18,
 * R1–R7 for 1–7 and B1–B7 for 11–17. A robot with 0 HP or no connection is dimmed and gets a
 * black-line background. For a connected robot, displayHP animates the HP bar and label from zero
 * up to the current ratio.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RobotItemResult : MonoBehaviour {

	//实时血量显示
	public TMPro.TextMeshPro hpLabel;

	public SpriteRenderer RobotIcon;
	public Transform frontHPBar;
    public SpriteRenderer hpBgRenderer;
    public Transform hpBgTransform;
    public TMPro.TextMeshPro robotName;
	private DataManager m_data;

	[HideInInspector]
	public int RobotID;

	/// <summary>
	/// Current HP divided by max HP; it stays 0 when MaxHP is 0.
	/// </summary>
	private float scale;

	void Start()
	{
		
	}

	public void InitRobotHP()
	{
		m_data = DataManager.Instance;

		if (RobotID == 8 || RobotID == 18) 
		{
			// An ID outside the three ranges keeps the GameObject's existing name.
			this.name = "BASE";
		}
		else if (RobotID >= 1 && RobotID <= 7) 
		{
			this.name = "R"+RobotID;
		} 
		else if (RobotID >= 11 && RobotID <= 17) 
		{
			this.name = "B"+ (RobotID-10);
		}
        robotName.text = this.name ;
        if (m_data.ResultInfo != null)
        {
            if (m_data.ResultInfo.RobotsInfo[RobotID].isConnected == true)
            {
                if (m_data.ResultInfo.RobotsInfo[RobotID].MaxHP != 0)
                {
                    // For example, CurHP 300 and MaxHP 500 give 0.6; multiplying by 1.0f makes
                    // this float division, since integer division would give 0.
                    scale = m_data.ResultInfo.RobotsInfo[RobotID].CurHP * 1.0f / m_data.ResultInfo.RobotsInfo[RobotID].MaxHP;
                }
                // A robot with 0 HP gets the same dimmed look as a disconnected one but keeps its
                // icon, and its bar still animates, ending at 0.
                if (m_data.ResultInfo.RobotsInfo[RobotID].CurHP == 0)
                {
                    if (RobotID >= 1 && RobotID <= 10)
                    {
                        hpBgRenderer.sprite = SpritesManager.Instance.GetSprite("validate_black_line_left");
                        hpBgTransform.localScale = new Vector3(3.9f, hpBgTransform.localScale.y, hpBgTransform.localScale.z);
                    }
                    else if (RobotID >= 11 && RobotID <= 20)
                    {
                        hpBgRenderer.sprite = SpritesManager.Instance.GetSprite("validate_black_line_right");
                        hpBgTransform.localScale = new Vector3(3.9f, hpBgTransform.localScale.y, hpBgTransform.localScale.z);
                    }
                    robotName.color = new Color(1,1,1,0.3f);
                    hpLabel.color = new Color(1, 1, 1, 0.3f);
                    RobotIcon.color = new Color(1, 1, 1, 0.3f);

                }
                StartCoroutine(displayHP());
            }
            else
            {
                // A disconnected robot shows 0/0 and an empty bar at once, with no animation, and
                // its icon switches to the lost-connection sprite.
                hpLabel.text = "0/0";
                frontHPBar.localScale = new Vector2(0, 1);
                if (RobotID >= 1 && RobotID <= 10)
                {
                    hpBgRenderer.sprite = SpritesManager.Instance.GetSprite("validate_black_line_left");
                    hpBgTransform.localScale = new Vector3(3.9f, hpBgTransform.localScale.y, hpBgTransform.localScale.z);
                }
                else if (RobotID >= 11 && RobotID <= 20)
                {
                    hpBgRenderer.sprite = SpritesManager.Instance.GetSprite("validate_black_line_right");
                    hpBgTransform.localScale = new Vector3(3.9f, hpBgTransform.localScale.y, hpBgTransform.localScale.z);
                }
                robotName.color = new Color(1, 1, 1, 0.3f);
                hpLabel.color = new Color(1, 1, 1, 0.3f);
                RobotIcon.color = new Color(1, 1, 1, 0.3f);
                RobotIcon.sprite = SpritesManager.Instance.GetSprite("validate_big_lostconnection");
            }

        }
    }

	public IEnumerator displayHP()
	{
		float curScale = 0;
		for(int i =0;i<= 100 ;i++)
		{
			// The bar grows by 0.02 per frame, reaching a scale of 0.6 around the 30th frame, and
			// the label shows MaxHP times the step, truncated. After that, each remaining pass of
			// the 101 writes the final bar and the CurHP/MaxHP text.
			curScale += 0.02f;
			if (curScale >= scale) 
			{
				frontHPBar.localScale = new Vector2 (scale, 1);

                hpLabel.text = m_data.ResultInfo.RobotsInfo[RobotID].CurHP+"/"+ m_data.ResultInfo.RobotsInfo[RobotID].MaxHP;

                StopCoroutine(displayHP());
			}
			else 
			{
				frontHPBar.localScale = new Vector2 (curScale, 1);
                hpLabel.text = (int)(m_data.ResultInfo.RobotsInfo[RobotID].MaxHP * curScale) + "/" + m_data.ResultInfo.RobotsInfo[RobotID].MaxHP;
            }
			// Yielding 0 resumes the loop on the next frame.
			yield return 0;
		}
	}
}
