/*
 * Control panel for one rune: its buttons send GM commands that set that rune's status, and its
 * return button closes the panel through PannelManager. The code that creates the panel sets
 * runeID.
 */
using UnityEngine;
using TMPro;
public class SubPannelRuneWidget : MonoBehaviour 
{

	private DataManager m_data;
    public SpriteBtn BtnAvailable;
    public SpriteBtn BtnDisable;
    public SpriteBtn BtnReturn;
    public SpriteBtn BtnRedActivated;
    public SpriteBtn BtnBlueActivated;
    public SpriteBtn BtnRedActivating;
    public SpriteBtn BtnBlueActivating;

    public int runeID;
	void Start () 
	{
        m_data = DataManager.Instance;
		BtnAvailable.AddListener (OnBtnAvailable);
		BtnDisable.AddListener (OnBtnDisable);
		BtnReturn.AddListener (OnBtnReturn);
		BtnRedActivated.AddListener (OnBtnRedActivated);
		BtnBlueActivated.AddListener (OnBtnBlueActivated);
		BtnRedActivating.AddListener (OnBtnRedActivating);
		BtnBlueActivating.AddListener (OnBtnBlueActivating);
	}

	void OnBtnBlueActivating()
	{
		// The command has no team field, so the red and blue button of each pair send the same
		// status.
		GMWidget.SendGMComment(string.Format("-rune {0} 2", runeID));
	}

	void OnBtnRedActivating()
	{
		GMWidget.SendGMComment(string.Format("-rune {0} 2", runeID));
	}

	void OnBtnBlueActivated()
    {
		GMWidget.SendGMComment(string.Format("-rune {0} 3", runeID));
	}

	void OnBtnRedActivated()
	{
		GMWidget.SendGMComment(string.Format("-rune {0} 3", runeID));
	}

	void OnBtnReturn()
	{
		PannelManager.DestroyPannel();
	}

	void OnBtnDisable()
    {
		GMWidget.SendGMComment(string.Format("-rune {0} 0", runeID));
	}

	void OnBtnAvailable()
    {
		GMWidget.SendGMComment(string.Format("-rune {0} 1", runeID));
	}

	void Update () {
	}
}
