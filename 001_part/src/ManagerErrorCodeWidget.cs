/*
 * A blinking status badge for one magazine. When either of that magazine's error codes in
 * DataManager changes, it sets the text to the abnormal label if any code is nonzero, and
 * otherwise to the normal label.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using DG.Tweening.Core;

public class ManagerErrorCodeWidget : MonoBehaviour {

    public TextMeshPro txtMesh;
    private SpriteRenderer render;
    public int magazineID;
    public DataManager dataManager;

    public int priCurrentErrorCode;
    public int subCurrentErrorCode;

    // Use this for initialization
    void Start () {
        dataManager = DataManager.Instance;
        render = transform.GetComponent<SpriteRenderer>();
        // The setter writes one alpha value to both the sprite color and the text. The tween
        // drives it linearly from 1 to 0 over 1 s and back again, forever.
        DOSetter<float> pick = new DOSetter<float>(delegate (float pNewValue)
        {
            Color temp = render.color;
            temp.a = pNewValue;
            render.color = temp;

            this.txtMesh.alpha = pNewValue;
        });

        DOTween.To(pick, 1, 0, 1).SetEase(DG.Tweening.Ease.Linear).SetLoops(-1, LoopType.Yoyo);
    }
	
	// Update is called once per frame
	void Update () {
        if(priCurrentErrorCode != dataManager.magazineStatus[magazineID].priErrorCode || subCurrentErrorCode != dataManager.magazineStatus[magazineID].subErrorCode)
        {
            priCurrentErrorCode = dataManager.magazineStatus[magazineID].priErrorCode;
            subCurrentErrorCode = dataManager.magazineStatus[magazineID].subErrorCode;
            if (priCurrentErrorCode != 0 || subCurrentErrorCode != 0)
            {
                this.txtMesh.text = "异常";
            }
            else
            {
                this.txtMesh.text = "正常";
            }
            
        }
	}
}
