/*
 * Drives one up/down button pair on the elevator panel, taking its label and buttons from its
 * first three children and its elevator index from the label number. It colours the up and down
 * sprites from that elevator's report field, using the colours of the ElevatorPanel passed to
 * Init. Pressing either button sends a single-elevator control message. While disconnected or
 * without a report it shows the state-1 colouring.
 */
using UnityEngine;
using TMPro;

public class ElevatorBtnItem : MonoBehaviour {
    private TextMeshPro numberLabel;
    private ComplexBtn up;
    private ComplexBtn down;
    private SpriteRenderer upSp;
    private SpriteRenderer downSp;

    /// <summary>
    /// Set only through Init by ElevatorPanel and null until then; the connected branch reads its
    /// colours.
    /// </summary>
    private ElevatorPanel parent;

    private byte m_index;
    private ushort state;

    private DataManager m_data;
    void Start () {
        m_data = DataManager.Instance;
        numberLabel = transform.GetChild(0).GetComponent<TextMeshPro>();
        up = transform.GetChild(1).GetComponent<ComplexBtn>();
        down = transform.GetChild(2).GetComponent<ComplexBtn>();
        upSp = up.GetComponentInChildren<SpriteRenderer>();
        downSp = down.GetComponentInChildren<SpriteRenderer>();

        up.AddListener(OnUp);
        down.AddListener(OnDown);

        // The label's number minus one gives the report index, e.g. a label of 3 gives index 2 and
        // elevator_2; byte.Parse throws on non-numeric text.
        m_index = byte.Parse(numberLabel.text);
        m_index--;
    }

    void Update () {
        if (!Utility.IsConnectServer() || m_data.elevatorInfo.report == null || m_data.elevatorInfo.connect == 0) {
            if (parent != null) {
                // Resetting to 1 matches the state-1 colours set here after reconnect,
                // so colours are repainted only when the state differs.
                state = 1;
                upSp.color = parent.colorDark;
                downSp.color = parent.colorLight;
            }
            return;
        }

        // Only the branch matching m_index can change state, so each item follows one of the nine
        // report fields; an index above 8 never sets the flag.
        bool updateStateColor = false;
        if (m_index == 0 && state != m_data.elevatorInfo.report.elevator_0) {
            updateStateColor = true;
            state = m_data.elevatorInfo.report.elevator_0;
        }

        if (m_index == 1 && state != m_data.elevatorInfo.report.elevator_1) {
            updateStateColor = true;
            state = m_data.elevatorInfo.report.elevator_1;
        }

        if (m_index == 2 && state != m_data.elevatorInfo.report.elevator_2) {
            updateStateColor = true;
            state = m_data.elevatorInfo.report.elevator_2;
        }

        if (m_index == 3 && state != m_data.elevatorInfo.report.elevator_3) {
            updateStateColor = true;
            state = m_data.elevatorInfo.report.elevator_3;
        }

        if (m_index == 4 && state != m_data.elevatorInfo.report.elevator_4) {
            updateStateColor = true;
            state = m_data.elevatorInfo.report.elevator_4;
        }

        if (m_index == 5 && state != m_data.elevatorInfo.report.elevator_5) {
            updateStateColor = true;
            state = m_data.elevatorInfo.report.elevator_5;
        }

        if (m_index == 6 && state != m_data.elevatorInfo.report.elevator_6) {
            updateStateColor = true;
            state = m_data.elevatorInfo.report.elevator_6;
        }

        if (m_index == 7 && state != m_data.elevatorInfo.report.elevator_7) {
            updateStateColor = true;
            state = m_data.elevatorInfo.report.elevator_7;
        }

        if (m_index == 8 && state != m_data.elevatorInfo.report.elevator_8) {
            updateStateColor = true;
            state = m_data.elevatorInfo.report.elevator_8;
        }

        // State 0 lights the up sprite and darkens down, state 1 the reverse; other values are
        // cached without recolouring.
        if (updateStateColor) {
            if (state == 0) {
                upSp.color = parent.colorLight;
                downSp.color = parent.colorDark;
            }

            if (state == 1) {
                upSp.color = parent.colorDark;
                downSp.color = parent.colorLight;
            }
        }
    }

    public void Init(ElevatorPanel _parent) {
        parent = _parent;
    }

    private void OnUp() {
        if (!Utility.IsConnectServer()) {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }

        // Up sends control 1 and down sends control 0 for this item's index under
        // ElevatorSetSingle.
        ElevatorControl_Single proto = new ElevatorControl_Single();
        proto.index = m_index;
        proto.control = 1;
        NetManager.Instance.SendProto(ProtoDef.ElevatorSetSingle, ProtoManager.StructToBytes(proto));
    }

    private void OnDown() {
        if (!Utility.IsConnectServer()) {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }

        ElevatorControl_Single proto = new ElevatorControl_Single();
        proto.index = m_index;
        proto.control = 0;

        NetManager.Instance.SendProto(ProtoDef.ElevatorSetSingle, ProtoManager.StructToBytes(proto));
    }
}
