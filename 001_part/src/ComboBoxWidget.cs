/*
 * Animates a drop-down list. Opening creates one prefab button per configured item and slides the
 * buttons down. Closing slides them back up while fading their text, then destroys them. A busy
 * flag is set for the length of each DOTween sequence and cleared in its end callback, so an open
 * and a close cannot overlap. Each item either runs a shared action from ComboBoxDelegates or
 * writes its text into the main label and closes the list.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using DG.Tweening.Plugins.Options;

[System.Serializable]
public class ComboboxItem
{
    [HideInInspector]
    public ComboBoxWidget parent;
    public string itemText;
    public Delegates itemDelegate;
    /// <summary>
    /// Relies on parent, which OpenCombobox fills in before the item's button exists to be clicked.
    /// </summary>
    public void ShowThisItem()
    {
        parent.ShowItemStr(itemText);
    }
}
public class ComboBoxWidget : MonoBehaviour
{
    /// <summary>
    /// if ture use Delegates
    /// </summary>
    public bool isCallback;
    public GameObject mainbox;
    public TextMeshPro text;
    public GameObject comboboxItemPrefab;
    public ComboboxItem[] items;
    [HideInInspector]
    public GameObject[] comboboxItemArr;
    /// <summary>
    /// True from the start of an open or close sequence until that sequence's end callback runs;
    /// both entry points return early while it is set.
    /// </summary>
    private bool isbusy;
    //向下移动了
    public float space;
    //移动的时间间隔
    public float interval;

	void Start ()
    {
        isbusy = false;
        comboboxItemArr = null;
        InitButtonCallback();
	}

    public void OpenCombobox()
    {
        if(isbusy || comboboxItemArr != null)
        {
            return;
        }
        if(comboboxItemPrefab == null)
        {
            LogManager.AddErrorLog(name + " Combobox No ItemPrefa");
            return;
        }
        if(items == null || items.Length <= 0)
        {
            LogManager.AddErrorLog(name + " Combobox No Data");
            return;
        }
        isbusy = true;
        // A second open is refused while earlier items are still out, so this array always tracks
        // every item on screen.
        comboboxItemArr = new GameObject[items.Length];
        Sequence seq = DOTween.Sequence();
        for (int i = 0;i< comboboxItemArr.Length;i++)
        {
            comboboxItemArr[i] = GameObject.Instantiate(comboboxItemPrefab, transform,false);
            SpriteBtn spbtn = comboboxItemArr[i].GetComponent<SpriteBtn>();
            spbtn.text.text = items[i].itemText;
            if(isCallback)
            {
                spbtn.AddListener(ComboBoxDelegates.GetAction(items[i].itemDelegate));
            }
            else
            {
                spbtn.AddListener(items[i].ShowThisItem);
            }
            items[i].parent = this;
            // Every tween starts at time 0, and item i travels space*(i+1) in interval*(i+1)
            // seconds. So all items move at the same speed and each lands one step below the
            // previous one; with space 1 and interval 0.1, the third item moves 3 units in 0.3 s.
            seq.Insert(0,comboboxItemArr[i].transform.DOMoveY(-space * (i+1), interval * (i+1)).SetRelative().SetEase(Ease.Linear));
            if(i == comboboxItemArr.Length - 1)
            {
                // AppendCallback places the callback after the longest tween, so isbusy clears
                // only once the last item has landed.
                seq.AppendCallback(OnCreateItemEndCallback);
            }
        }
    }
    void OnCreateItemEndCallback()
    {
        isbusy = false;
    }
    public void CloseCombobox()
    {
        if (isbusy)
        {
            return;
        }
        if (comboboxItemArr == null || comboboxItemArr.Length <= 0)
        {
            return;
        }
        isbusy = true;
        Sequence seq = DOTween.Sequence();
        for (int i = 0; i < comboboxItemArr.Length; i++)
        {
            comboboxItemArr[i].GetComponent<SpriteBtn>().isTransScale = false;
            seq.Insert(0, comboboxItemArr[i].transform.DOMoveY(space * (i + 1), interval * (i + 1)).SetRelative().SetEase(Ease.Linear));
            seq.Insert(0, comboboxItemArr[i].GetComponent<SpriteBtn>().text.DOFade(0.0f, interval * (i + 1))).SetEase(Ease.Linear);
            if (i == comboboxItemArr.Length - 1)
            {
                seq.AppendCallback(OnMoveEndCallback);
            }
        }
    }

    void OnMoveEndCallback()
    {

        for (int i = 0; i < comboboxItemArr.Length; i++)
        {
            Destroy(comboboxItemArr[i].gameObject);
        }
        isbusy = false;
        comboboxItemArr = null;
        // The parent transform must carry a GameMenuWidget; ShowAllBtn runs only after every item
        // has been destroyed.
        transform.parent.GetComponent<GameMenuWidget>().ShowAllBtn();
    }
    void InitButtonCallback()
    {
        if(mainbox != null)
        {
            mainbox.GetComponent<SpriteBtn>().AddListener(OpenCombobox);
        }
    }
    public void ShowItemStr(string _text)
    {
        if(text != null)
        {
            text.text = _text;
        }
        CloseCombobox();
    }
}
