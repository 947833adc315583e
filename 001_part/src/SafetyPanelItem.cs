/*
 * Shows the connection and motion state of lift 1, lift 2 and the flycat for one team, and sends
 * safety control commands for that team. Each frame, Update reads the team's entry in
 * DataManager.safetyInfo. UpdateConnect sets the online or offline sprites and returns false when
 * any device is offline, which skips UpdateState and UpdateError for that frame. The m_stateDirty
 * flag links the two: an offline device sets it, and UpdateState clears it after rewriting the
 * state labels. Start wires the six buttons, and each one packs a single SafetyControlType into a
 * SafetyControlReq that goes out through NetManager.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SafetyPanelItem : MonoBehaviour
{
    /// <summary>
    /// Index into DataManager.safetyInfo. Update leaves the panel untouched every frame unless this
    /// is 1 or 2.
    /// </summary>
    public int teamId = 0;

    private DataManager m_data;

    public SpriteRenderer lift1Connect;

    public SpriteRenderer lift2Connect;

    public SpriteRenderer flycatConnect;

    public Sprite onlineSprite;

    public Sprite offlineSprite;

    public TextMeshPro lift1State;

    public TextMeshPro lift2State;

    public TextMeshPro flycatState;

    public TextMeshPro errorLabel;

    public ComplexBtn upliftBtn;

    public ComplexBtn downliftBtn;

    public ComplexBtn flycatResetBtn;

    public ComplexBtn flycatRecycleBtn;

    public ComplexBtn resetBtn;

    public ComplexBtn recycleBtn;

    /// <summary>
    /// Last values copied from safetyInfo. The state and error caches are compared with fresh data
    /// so that labels are only rewritten when something changes.
    /// </summary>
    private byte m_lift1Connect;

    private byte m_lift2Connect;

    private byte m_flycatConnect;

    private byte m_lift1State;

    private byte m_lift2State;

    private byte m_flycatState;

    private byte m_lift1Error;

    private byte m_lift2Error;

    private byte m_catError;

    /// <summary>
    /// UpdateConnect sets this whenever a device is offline, and UpdateState clears it. While it is
    /// set, the flycat's online branch writes its online text.
    /// </summary>
    private bool m_stateDirty = true;

    #region MonoBehaviours

    void Start()
    {
        // Update reads m_data, and Unity calls Start before the first Update, so the reference is
        // in place by then.
        m_data = DataManager.Instance;

        upliftBtn.AddListener(OnUpLift);

        downliftBtn.AddListener(OnDownLift);

        flycatResetBtn.AddListener(OnResetFlycat);

        flycatRecycleBtn.AddListener(OnRecycleFlycat);

        resetBtn.AddListener(OnResetEnv);

        recycleBtn.AddListener(OnRecycleEnv);
    }

    void Update()
    {
        if (teamId != 1 && teamId != 2)
        {
            return;
        }

        // update connect
        if (!UpdateConnect())
        {
            return;
        }

        UpdateState();

        UpdateError();
    }

    #endregion

    /// <summary>
    /// Returns true only when all three connect bytes are non-zero. Example: lift1 1, lift2 0,
    /// flycat 1 gives lift 2 the offline text and sprite, sets m_stateDirty, and returns false.
    /// </summary>
    bool UpdateConnect()
    {
        m_lift1Connect = m_data.safetyInfo[teamId].lift1Connect;
        m_lift2Connect = m_data.safetyInfo[teamId].lift2Connect;
        m_flycatConnect = m_data.safetyInfo[teamId].flycatConnect;

        bool ok = true;

        if (m_lift1Connect == 0)
        {
            lift1State.text = "离线";
            lift1Connect.sprite = offlineSprite;
            ok = false;
            m_stateDirty = true;
        }
        else
        {
            lift1Connect.sprite = onlineSprite;
            // Lift 1 is checked first, so ok is still true here; later online branches leave ok
            // as it is.
            ok = true;
        }

        if (m_lift2Connect == 0)
        {
            lift2State.text = "离线";
            lift2Connect.sprite = offlineSprite;
            ok = false;
            m_stateDirty = true;
        }
        else
        {
            lift2Connect.sprite = onlineSprite;
        }

        if (m_flycatConnect == 0)
        {
            flycatState.text = "离线";
            flycatConnect.sprite = offlineSprite;
            ok = false;
            m_stateDirty = true;
        }
        else
        {
            // The online text is written only after an offline spell or on the first pass. This
            // keeps the per-frame online branch from replacing a state text that UpdateState has
            // already written.
            if (m_stateDirty)
            {
                flycatState.text = "在线";
            }
            // The camera's online branch does not touch ok, so the lift results and a camera
            // offline decide the returned value.
            flycatConnect.sprite = onlineSprite;
        }

        return ok;
    }

    /// <summary>
    /// Label text is rewritten only when one of the three cached states changes or a device has
    /// been offline; a state value outside the listed enum members leaves the old text in place.
    /// </summary>
    void UpdateState()
    {
        // The cached fields start at zero, so the first pass and every reconnect are forced
        // through the dirty flag.
        if (m_stateDirty ||
            m_lift1State != m_data.safetyInfo[teamId].lift1State ||
            m_lift2State != m_data.safetyInfo[teamId].lift2State ||
            m_flycatState != m_data.safetyInfo[teamId].flycatState)
        {
            // The caches are refreshed before any label is written, so the next frame compares
            // against these values and does nothing until the data moves again.
            m_lift1State = m_data.safetyInfo[teamId].lift1State;
            m_lift2State = m_data.safetyInfo[teamId].lift2State;
            m_flycatState = m_data.safetyInfo[teamId].flycatState;
            m_stateDirty = false;

            if (m_lift1State == (int)SafetyLiftState.Running)
            {
                lift1State.text = "运行中";
            }

            if (m_lift1State == (int)SafetyLiftState.Max)
            {
                lift1State.text = "最高点";
            }

            if (m_lift1State == (int)SafetyLiftState.Min)
            {
                lift1State.text = "最低点";
            }

            if (m_lift2State == (int)SafetyLiftState.Running)
            {
                lift2State.text = "运行中";
            }

            if (m_lift2State == (int)SafetyLiftState.Max)
            {
                lift2State.text = "最高点";
            }

            if (m_lift2State == (int)SafetyLiftState.Min)
            {
                lift2State.text = "最低点";
            }

            if (m_flycatState == (int)SafetyFlycatState.Running)
            {
                flycatState.text = "运行中";
            }

            if (m_flycatState == (int)SafetyFlycatState.NearBorder)
            {
                flycatState.text = "已经回收";
            }

            if (m_flycatState == (int)SafetyFlycatState.NearMiddle)
            {
                flycatState.text = "已经复位";
            }
        }
    }

    void UpdateError()
    {
        // The error caches start at zero, so the label keeps its scene text until one of the
        // reported error bytes differs from zero.
        if (m_lift1Error != m_data.safetyInfo[teamId].lift1Error ||
            m_lift2Error != m_data.safetyInfo[teamId].lift2Error ||
            m_catError != m_data.safetyInfo[teamId].catError)
        {
            m_catError = m_data.safetyInfo[teamId].catError;
            m_lift1Error = m_data.safetyInfo[teamId].lift1Error;
            m_lift2Error = m_data.safetyInfo[teamId].lift2Error;

            string errorCat = string.Empty;
            string errorLift1 = string.Empty;
            string errorLift2 = string.Empty;

            // Each part starts empty. An error value outside None, Warning and Error therefore
            // contributes nothing to the label.
            if (m_catError == (int)SafetyErrorType.None)
            {
                errorCat = string.Empty;
            }

            if (m_catError == (int)SafetyErrorType.Warning)
            {
                errorCat = "飞猫：警告";
            }

            if (m_catError == (int)SafetyErrorType.Error)
            {
                errorCat = "飞猫：错误";
            }

            if (m_lift1Error == (int)SafetyErrorType.None)
            {
                errorLift1 = string.Empty;
            }

            if (m_lift1Error == (int)SafetyErrorType.Warning)
            {
                errorLift1 = "升降机1：警告";
            }

            if (m_lift1Error == (int)SafetyErrorType.Error)
            {
                errorLift1 = "升降机1：错误";
            }

            if (m_lift2Error == (int)SafetyErrorType.None)
            {
                errorLift2 = string.Empty;
            }

            if (m_lift2Error == (int)SafetyErrorType.Warning)
            {
                errorLift2 = "升降机2：警告";
            }

            if (m_lift2Error == (int)SafetyErrorType.Error)
            {
                errorLift2 = "升降机2：错误";
            }

            // The parts are always joined with single spaces, even when empty. Example: flycat
            // Warning, lift 1 None and lift 2 Error give the flycat text, two spaces, then the
            // lift 2 text.
            errorLabel.text = errorCat + " " + errorLift1 + " " + errorLift2;
        }
    }

    #region Button

    /// <summary>
    /// Each handler maps one button to one SafetyControlType. None of them checks the login status
    /// or the teamId range before sending.
    /// </summary>
    void OnUpLift()
    {
        SendControlCammand(SafetyControlType.ListUp);
    }

    void OnDownLift()
    {
        SendControlCammand(SafetyControlType.ListDown);
    }

    void OnResetFlycat()
    {
        SendControlCammand(SafetyControlType.FlycatGotoMiddle);
    }

    void OnRecycleFlycat()
    {
        SendControlCammand(SafetyControlType.FlycatGotoBorder);
    }

    void OnResetEnv()
    {
        SendControlCammand(SafetyControlType.ResetEnv);
    }

    void OnRecycleEnv()
    {
        SendControlCammand(SafetyControlType.RecycleEnv);
    }

    #endregion

    /// <summary>
    /// The request carries teamId cast to a byte. StructToBytes serializes the struct, which is
    /// sent under the SafetyCtrl proto id.
    /// </summary>
    void SendControlCammand(SafetyControlType cmd)
    {
        SafetyControlReq req = new SafetyControlReq();

        req.id = (byte)teamId;

        req.cmd = (byte)cmd;

        NetManager.Instance.SendProto(ProtoDef.SafetyCtrl, ProtoManager.StructToBytes(req));
    }
}
