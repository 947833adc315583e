/*
 * An emergency-stop panel with one button. If the server is connected, the button sends a
 * RuneControl with the stop state for rune 1 and then rune 2, and confirms with a message box.
 */
using UnityEngine;

public class RunePanel : MonoBehaviour {

    public ComplexBtn stop;

	// Use this for initialization
	void Start () {
        stop.AddListener(OnStop);
	}

    void Update()
    {

    }

    private void OnStop()
    {
        // Without a connection nothing is sent, and only a warning box is shown.
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }

        RuneControl payload = new RuneControl();
        payload.runeId = 1;
        payload.controlType = RuneStateType.stop;
        NetManager.Instance.SendProto(ProtoDef.RuneControl, ProtoManager.StructToBytes(payload));

        RuneControl payload_4 = new RuneControl();
        payload_4.runeId = 2;
        payload_4.controlType = RuneStateType.stop;
        NetManager.Instance.SendProto(ProtoDef.RuneControl, ProtoManager.StructToBytes(payload_4));

        UIWidgetFactory.ShowMessageBox("已发送紧急停止请求");
    }
}
