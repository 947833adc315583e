/*
 * A fire-point detail panel whose only behavior is a return button that closes the panel through
 * PannelManager.DestroyPannel.
 */
using UnityEngine;

class SubPannelFirePointWidget : MonoBehaviour
{
    public SpriteBtn BtnReturn;

    public int firePointID;

    private void Start()
    {
        BtnReturn.AddListener(OnBtnReturn);
    }

    private void OnBtnReturn()
    {
        PannelManager.DestroyPannel();
    }

    private void Update()
    {
       
    }

}
