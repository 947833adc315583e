/*
 * Confirmation popup: SetWidget stores a GM command and shows a message cut to 40 characters. The
 * confirm button sends the stored command through GMWidget.SendGMComment and closes the panel,
 * while cancel only closes it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// 对需要发送指令进行确认的窗口，如返回主菜单
/// </summary>
public class ConfirmWidget : MonoBehaviour {

    public ComplexBtn btn_confirm;
    public ComplexBtn btn_cansel;

    public TextMeshPro messagePro;

    private string gm_comment = string.Empty;

    // Use this for initialization
    void Start () {
        InitButtonCallback();					
	}

    /// <summary>
    /// 设置确认窗口
    /// </summary>
    /// <param name="_comment">确认GM指令</param>
    /// <param name="_message">显示信息提示框</param>
    public void SetWidget(string _comment, string _message)
    {
        // Example: a 55-character message is shown as its first 40 characters.
        if(_message.Length > 40)
        {
            _message = _message.Substring(0, 40);
        }
        gm_comment = _comment;
        messagePro.text = _message;
    }
    
    /// <summary>
    /// 以格式化信息设置确认窗口
    /// </summary>
    /// <param name="_comment"></param>
    /// <param name="_messageFormat"></param>
    /// <param name="_paramslist"></param>
     public void SetWidget(string _comment, string _messageFormat, params object[] _paramslist)
    {
        gm_comment = _comment;
        // Truncation happens after formatting, so the substituted arguments count toward the
        // 40-character limit.
        string _message = string.Format(_messageFormat, _paramslist);
        if (_message.Length > 40)
        {
            _message = _message.Substring(0, 40);
        }
        messagePro.text = _message;
    }
	
    private void InitButtonCallback()
    {
         btn_confirm.AddListener(OnSendGMComment);
         btn_cansel.AddListener(OnCloseWidget);

	}
	
    private void OnSendGMComment()
    {
        GMWidget.SendGMComment(gm_comment);
        PannelManager.DestroyPannel();
    }

     private void OnCloseWidget()
    {
        PannelManager.DestroyPannel();
    }
}
