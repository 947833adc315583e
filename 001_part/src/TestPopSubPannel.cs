using UnityEngine;
using UnityEngine.UI;


public class TestPopSubPannel : MonoBehaviour
{
    private GameObject mainCanvas;
    // Use this for initialization
    void Start()
    {
        // Find returns null when no active object is named MainUI.
        mainCanvas = GameObject.Find("MainUI");
        //注意click和pointerclick的区别，一个不带事件数据，带事件数据
        gameObject.GetComponent<Button>().onClick.AddListener(OnClicked);
    }
    private void OnClicked()
    {
    }
    // Update is called once per frame
    void Update()
    {

    }
}
