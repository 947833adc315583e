using System;
using System.Text;
using UnityEngine;
using TMPro;
using DG.Tweening;

/// <summary>
/// GM console on the GM prefab. The referee types a server GM command (e.g. "-kill 3") in the input
/// field and it is sent when the edit ends; every other widget sends its commands through the static
/// SendGMComment. All of them go out as proto 103 (GameMangerCommand), which the server's GMManager
/// parses.
/// </summary>
public class GMWidget : MonoBehaviour
{
    public TMP_InputField inputField;

    /// <summary>
    /// True while the console grows open or shrinks shut; MainUI ignores the toggle meanwhile.
    /// </summary>
    [HideInInspector]
    public bool isPlayingAnimation;

    void Start()
    {
        inputField.onEndEdit.AddListener(OnEndEdit);
        // Opens like the panels: from zero height to full height.
        Vector3 scale = transform.localScale;
        scale.y = 0.0f;
        transform.localScale = scale;
        isPlayingAnimation = true;
        transform.DOScaleY(1, 0.15f).SetEase(Ease.Linear).OnComplete(OnOpened);
    }

    void OnOpened()
    {
        isPlayingAnimation = false;
    }

    /// <summary>
    /// Closes the console: it shrinks and is then destroyed.
    /// </summary>
    public void ReturnEvent()
    {
        isPlayingAnimation = true;
        transform.DOScaleY(0, 0.15f).SetEase(Ease.Linear).OnComplete(OnClosed);
    }

    void OnClosed()
    {
        Destroy(gameObject);
    }

    void OnEndEdit(string input)
    {
        string comment = input.Trim();
        if (comment.Length == 0)
            return;
        // Passed as an argument so braces typed by the referee are not read as format items.
        SendGMComment("{0}", comment);
        inputField.text = string.Empty;
    }

    /// <summary>
    /// Formats the command and sends it to the server as a GMCommand (id 103). The text is UTF-8 in
    /// the 128-byte cmd buffer; the server reads it up to the first '\0'.
    /// </summary>
    public static void SendGMComment(string format, params object[] paramlist)
    {
        string comment = string.Format(format, paramlist);
        GameMangerCommand proto = new GameMangerCommand();
        proto.cmd = new byte[128];
        byte[] text = Encoding.UTF8.GetBytes(comment);
        Array.Copy(text, proto.cmd, Math.Min(text.Length, proto.cmd.Length));
        NetManager.Instance.SendProto(ProtoDef.GMCommand, ProtoManager.StructToBytes(proto));

        DataManager.Instance.gm_commentLink.AddLast(comment);
        Debug.Log("GM: " + comment);
    }
}
