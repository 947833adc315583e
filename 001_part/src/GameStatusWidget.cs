/*
 * Shows the match phase as a colored status sprite and caption. For phases 2–4 it also runs an
 * animated line of points spreading left and right from the widget's position. ChangeProgress is
 * the entry point: it first stops any running animation, then picks text, text color and sprite
 * from the pause flag or the progress value. StartLoop creates 13 point pairs and a coroutine that
 * lights them outward one pair at a time, then clears them in the same order. StopLoop stops the
 * coroutine and destroys the points, so a non-null coroutine marks that the points exist.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class GameStatusWidget : MonoBehaviour 
{
	#region 对象

	public SpriteRenderer statusSp;

	public TextMeshPro statusText;

	public SpriteRenderer leftPointPrefab;

	public SpriteRenderer rightPointPrefab;

	/// <summary>
	/// Both arrays exist only between CreateAllPoint and ClearAllPoint and are null otherwise.
	/// </summary>
	private SpriteRenderer[] leftPointLine;
	private SpriteRenderer[] rightPointLine;

	#endregion

	#region 数据

	private SpritesManager m_spMgr;

	/// <summary>
	/// Non-null only while the point animation runs; StartLoop and ChangeProgress use it to decide
	/// whether StopLoop must run.
	/// </summary>
	private Coroutine coroutine;

	#endregion

	#region 生命周期

	void Awake()
	{
		m_spMgr = SpritesManager.Instance;
	}

	void CreateAllPoint()
	{
		leftPointLine = new SpriteRenderer[13];
		rightPointLine = new SpriteRenderer[13];

		// Offsets start at 0.05 and grow by 0.1 per pair, so pair 0 sits 0.05 either side of the
		// prefab position and pair 12 sits at 1.25. Every point starts fully transparent.
		Vector3 startPos = new Vector3(0.05f,0,0);
		for (int i = 0; i < leftPointLine.Length; i++) 
		{
			leftPointLine[i] = Instantiate(leftPointPrefab,transform,false);
			leftPointLine[i].color = new  Color(1,1,1,0);
			// The left point is moved toward negative x and the right point toward positive x by
			// the same offset.
			leftPointLine[i].transform.position = (leftPointLine[i].transform.position += new Vector3(-startPos.x,0,0));

			rightPointLine[i] = Instantiate(rightPointPrefab,transform,false);
			rightPointLine[i].color = new  Color(1,1,1,0);
			rightPointLine[i].transform.position = (rightPointLine[i].transform.position += new Vector3(startPos.x,0,0));

			startPos.x += 0.1f;
		}
	}

	void ClearAllPoint()
	{
		for (int i = 0; i < leftPointLine.Length; i++) 
		{
			Destroy(leftPointLine[i].gameObject);
			Destroy(rightPointLine[i].gameObject);
		}

		leftPointLine = null;
		rightPointLine = null;
	}

	void StartLoop()
	{
		// Stopping first keeps a second set of points and a second coroutine from being created on
		// top of the first.
		if (coroutine != null)
		{
			StopLoop();
		}
		CreateAllPoint();
		coroutine = StartCoroutine(GraduallyLighten());
	}

	void StopLoop()
	{
		StopCoroutine(coroutine);
		coroutine = null;
		ClearAllPoint();
	}

	//循环调用该方法
	IEnumerator GraduallyLighten()
	{
		while (true) 
		{
			for(int i = 0; i < leftPointLine.Length; i++)
			{
				leftPointLine[i].color = new  Color(1,1,1,1);
				rightPointLine[i].color = new  Color(1,1,1,1);
				// At 0.083 s per pair, lighting all 13 takes about 1.08 s and clearing them takes
				// another 1.08 s; the cycle repeats until StopLoop.
				yield return new WaitForSeconds(0.083f);
			}

			for(int i = 0; i < leftPointLine.Length; i++)
			{
				leftPointLine[i].color = new  Color(1,1,1,0);
				rightPointLine[i].color = new  Color(1,1,1,0);
				yield return new WaitForSeconds(0.083f);
			}
		}
	}

	#endregion

	#region 公共方法

	/// <summary>
	///改变阶段
	/// </summary>
	public void ChangeProgress(int progress, bool isPause)
	{
		if (coroutine != null)
		{
			StopLoop();
		}
        
		// Pause overrides the phase, and no point animation runs while paused.
		if (isPause)
		{
			statusText.text = "Timeout";
			statusText.color = Color.white;
			statusSp.sprite = m_spMgr.GetSprite("gmp_up_red");
			return;
		}

		switch (progress) 
		{
		case 1:
			statusText.text = "Ready";
			statusText.color = Color.white;
			statusSp.sprite = m_spMgr.GetSprite("gmp_up_green");
			// Only entering Ready writes the game mode to the log.
			LogGameMode();
			break;
		case 2:
			StartLoop();
			statusText.text = "Setup";
			statusText.color = Color.black;
			statusSp.sprite = m_spMgr.GetSprite("gmp_up_yellow");
			break;
		case 3:
			StartLoop();
			statusText.text = "Initializing";
			statusText.color = Color.black;
			statusSp.sprite = m_spMgr.GetSprite("gmp_up_yellow");
			break;
		case 4:
			StartLoop();
			statusText.text = "5-second Countdown";
			statusText.color = Color.black;
			statusSp.sprite = m_spMgr.GetSprite("gmp_up_yellow");
			break;
		case 5:
			statusText.text = "In play";
			statusText.color = Color.white;
			statusSp.sprite = m_spMgr.GetSprite("gmp_up_green");
			break;
		case 6:
			statusText.text = "Match Complete";
			statusText.color = Color.black;
			statusSp.sprite = m_spMgr.GetSprite("gmp_up_white");
			break;
		// Any value not listed, including 0, shows the offline state.
		default:
			statusText.text = "Offine";
			statusText.color = Color.white;
			statusSp.sprite = m_spMgr.GetSprite("gmp_up_gray");
			break;
		}
	}
    /// <summary>
    /// 打印方式
    /// </summary>
	void LogGameMode()
    {
        // Modes 1–6 log their name as a system warning; other values log nothing.
        switch(DataManager.Instance.GameMode)
        {
            case 1:
                LogManager.AddWarningLog("Now in Standard", LogType.System);
                break;
            case 2:
                LogManager.AddWarningLog("Now in ICRA", LogType.System);
                break;
            case 3:
                LogManager.AddWarningLog("Now in TC", LogType.System);
                break;
            case 4:
                LogManager.AddWarningLog("Now in Student", LogType.System);
                break;
            case 5:
                LogManager.AddWarningLog("Now in Custom A", LogType.System);
                break;
            case 6:
                LogManager.AddWarningLog("Now in Custom B", LogType.System);
                break;
        }
    }

	#endregion
}
