/*
 * Opens the game settings panel prefab through PannelManager when the attached SpriteBtn is
 * clicked; the listener is wired in Start.
 */
using UnityEngine;

public class GameSetBtn : MonoBehaviour {

	#region 对象

	public GameObject btn_Set;

	#endregion

	#region 内部方法

	void Start () 
	{
		InitButtonCallback();
	}
		

	/// <summary>
	/// 监听接口回调
	/// </summary>
	void InitButtonCallback()
	{
		btn_Set		.GetComponent<SpriteBtn>().AddListener(OnOpenGameSetPanel);
	}

	void OnOpenGameSetPanel()
	{
		PannelManager.CreatePannel("Prefabs/GameSet/GameSetPanel");
	}

	#endregion

}
