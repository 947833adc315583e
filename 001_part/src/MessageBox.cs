/*
 * Shows a text message with a close button that destroys the panel through PannelManager.
 */
using UnityEngine;
using TMPro;

public class MessageBox : MonoBehaviour
{
    public TextMeshPro text_msg;
    public ComplexBtn btn_close;
    // Use this for initialization
    void Start()
    {
        InitButtonCallback();
    }

    public void SetMessage(string msg)
    {
        text_msg.text = msg;
    }

    public void SetMessage(string format ,params object[] formatList)
    {
        // Uses string.Format, so the placeholders in format must match formatList or Format
        // throws.
        string msg = string.Format(format, formatList);
        text_msg.text = msg;
    }

    void InitButtonCallback()
    {
        btn_close.AddListener(() =>
        {
            OnClose();
        });
    }
    void OnClose()
    {
        PannelManager.DestroyPannel();
    }
}
