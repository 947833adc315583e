/*
 * Shows one airport's connection sprite, plane state and energy from
 * DataManager.airportInfo[userid], repainting each only when it differs from a cached m_ field,
 * and builds a detailed fault line from the per-sensor errorArr flags. While the server is
 * disconnected, ClearData resets the labels and caches instead. Two buttons send an
 * AirportControl_ChangeState request through PostProto, with state 2 or 0 and a plane id chosen
 * from userid.
 */
using UnityEngine;
using TMPro;
using System.Text;

public class AirportPanelItem : MonoBehaviour {

    public byte userid;

    public SpriteRenderer connect;
    public TextMeshPro stateLabel;
    public TextMeshPro energyLabel;
    public TextMeshPro errorLabel;
    
    public ComplexBtn planeOn;
    public ComplexBtn planeOff;

    private DataManager m_data;

    /// <summary>
    /// Last painted values; errors have no cache, so UpdateErrorState rebuilds its text on every
    /// connected frame.
    /// </summary>
    private byte m_connect;
    private byte m_state ;
    private float m_energy ;
    
    void Start () {
        m_data = DataManager.Instance;
        planeOn.AddListener(OnPlaneOn);
        planeOff.AddListener(OnPlaneOff);
    }
	
	void Update () {
        if (!Utility.IsConnectServer()) {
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
        if (m_energy != m_data.airportInfo[userid].energy) {
            m_energy = m_data.airportInfo[userid].energy;
            energyLabel.text = string.Format("能量：{0}", m_energy);
        }
    }

    /// <summary>
    /// errorType only chooses the branch: zero clears the label, and any nonzero value lists the
    /// set flags from errorArr.
    /// </summary>
    private void UpdateErrorState() {
        if (m_data.airportInfo[userid].errorType == 0) {
            //无错误，清除错误信息
            if (errorLabel.text != string.Empty) {
                errorLabel.text = string.Empty;
            }
        }
        else {
            // A nonzero errorType with no errorArr leaves the previous fault text on the label.
            if (m_data.airportInfo[userid].errorArr == null) {
                return;
            }

            // errorArr is read at indices 0 to 7, so it needs at least eight entries; indices 0 to
            // 3 and 4 to 7 name sensors 0 to 3 of two sensor groups. Example: flags
            // {1,0,0,0,0,1,0,0} give the group-one sensor 0 entry, then the group-two sensor 1
            // entry, each ending in a space.
            StringBuilder strTemp = new StringBuilder();
            if (m_data.airportInfo[userid].errorArr[0] != 0) {
                strTemp.Append("称重传感器0号故障 ");
            }

            if (m_data.airportInfo[userid].errorArr[1] != 0) {
                strTemp.Append("称重传感器1号故障 ");
            }

            if (m_data.airportInfo[userid].errorArr[2] != 0) {
                strTemp.Append("称重传感器2号故障 ");
            }

            if (m_data.airportInfo[userid].errorArr[3] != 0) {
                strTemp.Append("称重传感器3号故障 ");
            }

            if (m_data.airportInfo[userid].errorArr[4] != 0) {
                strTemp.Append("风速传感器0号故障 ");
            }

            if (m_data.airportInfo[userid].errorArr[5] != 0) {
                strTemp.Append("风速传感器1号故障 ");
            }

            if (m_data.airportInfo[userid].errorArr[6] != 0) {
                strTemp.Append("风速传感器2号故障 ");
            }

            if (m_data.airportInfo[userid].errorArr[7] != 0) {
                strTemp.Append("风速传感器3号故障 ");
            }

            // Assigning only on a difference stops an unchanged string from being set again every
            // frame; with every flag zero the label becomes empty.
            string strTemp1 = strTemp.ToString();
            if (errorLabel.text != strTemp1) {
                errorLabel.text = strTemp1;
            }
        }
    }

    private void OnPlaneOn() {
        if (!Utility.IsConnectServer()) {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }

        // Sends state 2, the value UpdateState shows with its third label.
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
        // Plane ids 24 and 25 belong to userid 1 and 2; any other userid sends the struct's
        // default planeId.
        if (userid == 1) {
            proto.planeId = 24;
        }

        if (userid == 2) {
            proto.planeId = 25;
        }

        proto.state = command;
        NetManager.Instance.SendProto(ProtoDef.AirportControl_ChangeState, ProtoManager.StructToBytes(proto));
    }
}
