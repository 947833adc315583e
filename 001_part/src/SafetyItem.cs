/*
 * Shows the connection and position of one team's two lifts and its flycat from
 * DataManager.safetyInfo, and sends reset and recycle commands for that team. Update does nothing
 * unless teamId is 1 or 2. Otherwise it checks the connections first and reads device states only
 * when all three devices are connected.
 */
using UnityEngine;
using TMPro;


public class SafetyItem : MonoBehaviour 
{
    public int teamId;
    public SpriteRenderer connect;
    public Sprite onlineSprite;
    public Sprite offlineSprite;
    public TextMeshPro lift1State;
    public TextMeshPro lift2State;
    public TextMeshPro flycatState;
    public ComplexBtn resetBtn;
    public ComplexBtn recycleBtn;

    private DataManager m_data;
    private byte m_lift1Connect;
    private byte m_lift2Connect;
    private byte m_flycatConnect;
    private byte m_lift1State;
    private byte m_lift2State;
    private byte m_flycatState;
    /// <summary>
    /// Starting true matters because the cached states default to 0, which is also a real state
    /// value.
    /// </summary>
    private bool m_stateDirty = true;

    private void Start()
    {
        m_data = DataManager.Instance;
        resetBtn.AddListener(OnResetEnv);
        recycleBtn.AddListener(OnRecycleEnv);
    }

    void Update()
    {
        if (teamId != 1 && teamId != 2)
        {
            return;
        }
        if (!UpdateConnect())
        {
            return;
        }
        UpdateState();
    }

    bool UpdateConnect()
    {
        m_lift1Connect = m_data.safetyInfo[teamId].lift1Connect;
        m_lift2Connect = m_data.safetyInfo[teamId].lift2Connect;
        m_flycatConnect = m_data.safetyInfo[teamId].flycatConnect;
        // One disconnected device puts the whole item offline and skips the state update for that
        // frame.
        if (m_lift1Connect == 0 || m_lift2Connect == 0 || m_flycatConnect == 0)
        {
            ClearData();
            return false;
        }
        else
        {
            connect.sprite = onlineSprite;
            return true;
        }
    }

    void UpdateState()
    {
        // The text is redrawn on the first pass, when a state changes, or after the team comes back online.
        if (m_stateDirty ||
            m_lift1State != m_data.safetyInfo[teamId].lift1State ||
            m_lift2State != m_data.safetyInfo[teamId].lift2State ||
            m_flycatState != m_data.safetyInfo[teamId].flycatState)
        {
            m_stateDirty = false;
            m_lift1State = m_data.safetyInfo[teamId].lift1State;
            m_lift2State = m_data.safetyInfo[teamId].lift2State;
            m_flycatState = m_data.safetyInfo[teamId].flycatState;
            // Lift states 0, 1 and 2 each have a text; any other value leaves the previous text.
            if (m_lift1State == 0)
            {
                lift1State.text = "升降机：运行中";
            }
            if (m_lift1State == 1)
            {
                lift1State.text = "升降机：最高点";
            }            
            if (m_lift1State == 2)
            {
                lift1State.text = "升降机：最低点";
            }
            if (m_lift2State == 0)
            {
                lift2State.text = "升降机：运行中";
            }
            if (m_lift2State == 1)
            {
                lift2State.text = "升降机：最高点";
            }            
            if (m_lift2State == 2)
            {
                lift2State.text = "升降机：最低点";
            }            
            // The flycat uses the same 0-2 scheme with its own texts; any other value keeps the
            // old text.
            if (m_flycatState == 0)
            {
                flycatState.text = "飞猫：运行中";
            }            
            if (m_flycatState == 2)
            {
                flycatState.text = "飞猫：已经回收";
            }            
            if (m_flycatState == 1)
            {
                flycatState.text = "飞猫：已经复位";
            }
        }
    }

    void ClearData()
    {
        connect.sprite = offlineSprite;
        m_stateDirty = true;
        // Only the disconnected devices get the offline text; connected ones keep their last state
        // text until the next redraw.
        if (m_lift1Connect == 0)
        {
            lift1State.text = "升降机：离线";
        }
        if (m_lift2Connect == 0)
        {
            lift2State.text = "升降机：离线";
        }
        if (m_flycatConnect == 0)
        {
            flycatState.text = "飞猫：离线";
        }
    }


    void OnResetEnv() 
    {
        // The request carries the team as a byte and command 4 here (5 for recycle below).
        // ProtoManager.StructToBytes serializes it, and it is sent as SafetyCtrl.
        SafetyControlReq req = new SafetyControlReq();
        req.id = (byte)teamId;
        req.cmd = 4;
        NetManager.Instance.SendProto(ProtoDef.SafetyCtrl, ProtoManager.StructToBytes(req));
    }
    void OnRecycleEnv() 
    {
        SafetyControlReq req = new SafetyControlReq();
        req.id = (byte)teamId;
        req.cmd = 5;
        NetManager.Instance.SendProto(ProtoDef.SafetyCtrl, ProtoManager.StructToBytes(req));
    }
}
