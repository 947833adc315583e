/*
 * A control row for one rune, indexed by userid into DataManager.runeInfo. Update returns early
 * while the connect byte is not 1; otherwise it mirrors the state byte into text. Three buttons
 * each send a RuneControl asking for a target state for this rune, provided the server is
 * connected. An accumulating timer refreshes the error label about once a second, listing each
 * offline armor plate and a motor fault from the rune's flags.
 */
using UnityEngine;
using TMPro;

public class RunePanelItem : MonoBehaviour {
    public byte userid;
    public SpriteRenderer connect;
    public TextMeshPro state;
    public ComplexBtn disableBtn;
    public ComplexBtn activableBtn;
    public ComplexBtn achievedBtn;
    public TextMeshPro errorLabel;


    private byte m_connect;
    private byte m_state;
    private float m_timing;
    private DataManager m_data;

    // Use this for initialization
    void Start () {
        m_data = DataManager.Instance;

        disableBtn.AddListener(OnDisableRune);
        activableBtn.AddListener(OnActivableRune);
        achievedBtn.AddListener(OnAchievedRune);
    }

    // Update is called once per frame
    void Update () {
        if (!this.UpdateConnection())
        {
            return;
        }

        this.UpdateState();

        // The timer advances only while connected, because Update returns earlier otherwise.
        // UpdateErrorLabel resets it to 0, so the label refreshes on the first frame after more
        // than 1 s has built up.
        m_timing += Time.deltaTime;

        if(m_timing > 1)
        {
            this.UpdateErrorLabel();
        }

        
	}

    private bool UpdateConnection()
    {
        m_connect = m_data.runeInfo[userid].connect;
        if (m_connect == 1)
        {
            connect.sprite = SpritesManager.GetSprite_Static("robot_suc");
            return true;
        }
        else
        {
            this.Offline();
            return false;
        }
    }

    private void Offline()
    {
        // Unlike the read-only row, Offline leaves the error label alone, so the last error text
        // stays visible while disconnected.
        m_state = RuneStateType.stop;
        state.text = "不可激活";
        connect.sprite = SpritesManager.GetSprite_Static("robot_error");
    }

    private void UpdateState()
    {
        if (m_state != m_data.runeInfo[userid].state)
        {
            m_state = m_data.runeInfo[userid].state;
            if (m_state == RuneStateType.stop)
            {
                this.state.text = "不可激活";
            }

            if (m_state == RuneStateType.disable)
            {
                this.state.text = "可激活";
            }

            if (m_state == RuneStateType.available)
            {
                this.state.text = "激活中";
            }

            if (m_state == RuneStateType.achieved)
            {
                this.state.text = "已激活";
            }

        }
    }

    private void UpdateErrorLabel()
    {
        m_timing = 0;

        // A zero error byte clears the label and skips the detail flags. When the byte is nonzero,
        // the text comes from the armor0–armor4 and motor flags, where 1 adds that part's text;
        // for example, armor2 and motor give the plate-2 text followed by the motor text.
        if(m_data.runeInfo[userid].error == 0)
        {
            if (!string.IsNullOrEmpty(this.errorLabel.text))
            {
                this.errorLabel.text = string.Empty;
            }
            return;
        }

        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        if(m_data.runeInfo[userid].armor0 == 1){
            builder.Append("装甲板0号离线 ");
        }
        if (m_data.runeInfo[userid].armor1 == 1)
        {
            builder.Append("装甲板1号离线 ");
        }
        if (m_data.runeInfo[userid].armor2 == 1)
        {
            builder.Append("装甲板2号离线 ");
        }
        if (m_data.runeInfo[userid].armor3 == 1)
        {
            builder.Append("装甲板3号离线 ");
        }
        if (m_data.runeInfo[userid].armor4 == 1)
        {
            builder.Append("装甲板4号离线 ");
        }
        if (m_data.runeInfo[userid].motor == 1)
        {
            builder.Append("电机错误");
        }

        string s = builder.ToString();
        this.errorLabel.text = s;
    }
    private void OnStopRune()
    {
        this.OnSendStopProto();
    }

    private void OnDisableRune()
    {
        this.OnSendProto(RuneStateType.disable);
    }

    private void OnActivableRune()
    {
        this.OnSendProto(RuneStateType.available);
    }

    private void OnAchievedRune()
    {
        this.OnSendProto(RuneStateType.achieved);
    }

    private void OnSendProto(byte controlType)
    {
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }

        // The rune ID is this row's userid, and the control byte comes from RuneStateType. So the
        // disable button sends 1, the activate button sends 2 and the achieved button sends 3.
        RuneControl payload = new RuneControl();
        payload.runeId = userid;
        payload.controlType = controlType;
        NetManager.Instance.SendProto(ProtoDef.RuneControl, ProtoManager.StructToBytes(payload));
    }

    private void OnSendStopProto()
    {
        if (!Utility.IsConnectServer())
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }

        // This stops runes 1 and 2, in that order, whatever this row's userid is, exactly as the
        // stop panel does.
        RuneControl payload = new RuneControl();
        payload.runeId = 1;
        payload.controlType = RuneStateType.stop;
        NetManager.Instance.SendProto(ProtoDef.RuneControl, ProtoManager.StructToBytes(payload));

        RuneControl payload_4 = new RuneControl();
        payload_4.runeId = 2;
        payload_4.controlType = RuneStateType.stop;
        NetManager.Instance.SendProto(ProtoDef.RuneControl, ProtoManager.StructToBytes(payload_4));
    }
}
