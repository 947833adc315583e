/*
 * Mirrors one airport's connection, plane state, energy and error level from
 * DataManager.airportInfo onto sprites and labels, and sends plane state change requests from two
 * buttons. Each frame Update either resets everything while the server is disconnected or runs the
 * four Update methods. Each of those repaints only when its cached m_ field differs from the
 * shared data. Both buttons go through PostProto, which picks a plane id from userid and sends the
 * state byte.
 */
using UnityEngine;
using TMPro;

public class AirPortItem : MonoBehaviour {

    /// <summary>
    /// Index into DataManager.airportInfo and the key PostProto uses to choose a plane id; only 1
    /// and 2 map to one.
    /// </summary>
    public byte userid;

    public SpriteRenderer connect;
    public TextMeshPro stateLabel;
    public TextMeshPro energyLabel;
    public TextMeshPro errorLabel;

    public ComplexBtn planeOn;
    public ComplexBtn planeOff;

    private DataManager m_data;

    /// <summary>
    /// Last painted values; each Update method compares the shared data against these and repaints
    /// only on a difference.
    /// </summary>
    private byte m_connect;
    private byte m_state;
    private float m_energy;
    private byte m_error;

    void Start() {
        m_data = DataManager.Instance;
        planeOn.AddListener(OnPlaneOn);
        planeOff.AddListener(OnPlaneOff);
    }

    void Update() {
        if (!Utility.IsConnectServer()) {
            // ClearData also sets the cached fields to the cleared values, so after a reconnect
            // any value that differs from the cleared text is repainted.
            ClearData();
            return;
        }

        UpdateConnection();
        UpdateState();
        UpdateEnergy();
        UpdateErrorState();
    }

    private void ClearData() {
        connect.sprite = SpritesManager.GetSprite_Static("robot_error");
        stateLabel.text = "无飞机";
        energyLabel.text = "能量：0";
        errorLabel.text = string.Empty;
        m_connect = 0;
        m_state = 0;
        m_energy = 0;
        m_error = 0;
    }

    private void UpdateConnection() {
        if (m_connect != m_data.airportInfo[userid].connect) {
            m_connect = m_data.airportInfo[userid].connect;
            if (m_connect == 0) {
                connect.sprite = SpritesManager.GetSprite_Static("robot_error");
            }

            if (m_connect == 1) {
                connect.sprite = SpritesManager.GetSprite_Static("robot_suc");
            }
        }
    }

    private void UpdateState() {
        // State values other than 0, 1 and 2 are cached but leave the label as it was.
        if (m_state != m_data.airportInfo[userid].state) {
            m_state = m_data.airportInfo[userid].state;
            if (m_state == 0) {
                stateLabel.text = "无飞机";
            }

            if (m_state == 1) {
                stateLabel.text = "飞机逗留";
            }

            if (m_state == 2) {
                stateLabel.text = "飞机停留";
            }
        }
    }

    private void UpdateEnergy() {
        // Exact float comparison, so any change in reported energy is repainted, e.g. 12.5 shows
        // as the energy prefix followed by 12.5.
        if (m_energy != m_data.airportInfo[userid].energy) {
            m_energy = m_data.airportInfo[userid].energy;
            energyLabel.text = string.Format("能量：{0}", m_energy);
        }
    }

    private void UpdateErrorState() {
        if (m_error != m_data.airportInfo[userid].errorType) {
            m_error = m_data.airportInfo[userid].errorType;
            if (m_error == 0) {
                errorLabel.text = string.Empty;
            }

            if (m_error == 1) {
                errorLabel.text = "警告";
            }

            if (m_error == 2) {
                errorLabel.text = "错误";
            }
        }
    }

    private void OnPlaneOn() {
        if (!Utility.IsConnectServer()) {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }

        // State byte 2 here and 0 for plane-off, the same values UpdateState shows with its third
        // and first labels.
        PostProto(2);
        UIWidgetFactory.ShowMessageBox("已发送飞机停留请求");
    }

    private void OnPlaneOff() {
        if (!Utility.IsConnectServer()) {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }

        PostProto(0);
        UIWidgetFactory.ShowMessageBox("已发送无飞机请求");
    }

    private void PostProto(byte command) {
        AirportControl_ChangeState proto = new AirportControl_ChangeState();
        // For a userid other than 1 or 2, planeId keeps the struct's default value.
        if (userid == 1) {
            proto.planeId = 24;
        }

        if (userid == 2) {
            proto.planeId = 25;
        }

        proto.state = command;
        // The struct is serialized with StructToBytes and sent under the
        // AirportControl_ChangeState message id.
        NetManager.Instance.SendProto(ProtoDef.AirportControl_ChangeState, ProtoManager.StructToBytes(proto));
    }
}
