using UnityEngine;
using TMPro;
/// <summary>
/// Detail panel for one device; every button sends a "-rune" command with the runeID set by the
/// tile that created it.
/// </summary>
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
		// Blue uses team 2 with robot 11 and red uses team 1 with robot 1, matching the 11-20 blue
		// and 1-10 red ranges on the tile.
		GMWidget.SendGMComment(string.Format("-rune {0} 2 11 BigAttackRuneActivating", runeID));
	}

	void OnBtnRedActivating()
	{
		GMWidget.SendGMComment(string.Format("-rune {0} 1 1 BigAttackRuneActivating", runeID));
	}

	void OnBtnBlueActivated()
    {
		GMWidget.SendGMComment(string.Format("-rune {0} 2 11 BigAttackRuneAchieved", runeID));
	}

	void OnBtnRedActivated()
	{
		GMWidget.SendGMComment(string.Format("-rune {0} 1 1 BigAttackRuneAchieved", runeID));
	}

	void OnBtnReturn()
	{
		PannelManager.DestroyPannel();
	}

	void OnBtnDisable()
    {
		// Disable and available both send team and robot 0; only the trailing state name differs.
		GMWidget.SendGMComment(string.Format("-rune {0} 0 0 BigAttackRuneDisableState", runeID));
	}

	void OnBtnAvailable()
    {
		GMWidget.SendGMComment(string.Format("-rune {0} 0 0 BigAttackRuneAvailableState", runeID));
	}

	void Update () {
	}
}
