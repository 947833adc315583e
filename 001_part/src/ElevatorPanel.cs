/*
 * Full elevator control panel: Start hands itself to nine ElevatorBtnItem children through Init so
 * they can use colorDark and colorLight. Update repaints the connection sprite when
 * elevatorInfo.connect changes, and four buttons send whole-bank ElevatorControl_All messages
 * through PostProto.
 */
using UnityEngine;
using TMPro;

public class ElevatorPanel : MonoBehaviour {
    public Color colorDark;
    public Color colorLight;
    public SpriteRenderer connect; 
    public TextMeshPro errorLabel;  
    /// <summary>
    /// Must hold at least nine objects, each carrying an ElevatorBtnItem.
    /// </summary>
    public GameObject[] btnArr;
    private ElevatorBtnItem[] scriteArr;

    public ComplexBtn firstUpBtn;
    public ComplexBtn lastUpBtn;
    public ComplexBtn allUp;
    public ComplexBtn allDown;

    private DataManager m_data;
    /// <summary>
    /// Starts at 0, so a first connect value of 0 leaves the prefab's sprite in place.
    /// </summary>
    private byte m_connect;

    void Start() {
        m_data = DataManager.Instance;
        firstUpBtn.AddListener(OnFirstUp);
        lastUpBtn.AddListener(OnLastUp);
        allUp.AddListener(OnAllUp);
        allDown.AddListener(OnAllDown);

        scriteArr = new ElevatorBtnItem[9];
        for (int i = 0; i < 9; i ++) {
            scriteArr[i] = btnArr[i].GetComponent<ElevatorBtnItem>();
            scriteArr[i].Init(this);
        }
    }

    void Update() {
        if (!Utility.IsConnectServer() || m_data.elevatorInfo == null|| m_data.elevatorInfo.report == null) {
            if (errorLabel.text != string.Empty) {
                errorLabel.text = string.Empty;
            }

            return;
        }

        UpdateConnection();
    }

    private void UpdateConnection() {
        if (m_connect != m_data.elevatorInfo.connect) {
            m_connect = m_data.elevatorInfo.connect;
            if (m_connect == 0) {
                connect.sprite = SpritesManager.GetSprite_Static("robot_error");
            }

            if (m_connect == 1) {
                connect.sprite = SpritesManager.GetSprite_Static("robot_suc");
            }
        }
    }

    /// <summary>
    /// Fixed control words: 0x0111 here, 0x1FF for all up and 0 for all down; the last-up button
    /// sends the same word as all up.
    /// </summary>
    private void OnFirstUp() {
        PostProto(0x0111);
    }

    private void OnLastUp() {
        OnAllUp();
    }

    private void OnAllUp() {
        PostProto(0x1FF);
    }

    private void OnAllDown() {
        PostProto(0);
    }

    private void PostProto(ushort state) {
        //如果未连接服务器
        if (!Utility.IsConnectServer()) {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return;
        }
        ElevatorControl_All proto = new ElevatorControl_All();
        proto.control = state;
        NetManager.Instance.SendProto(ProtoDef.ElevatorSetAll, ProtoManager.StructToBytes(proto));
    }
}
