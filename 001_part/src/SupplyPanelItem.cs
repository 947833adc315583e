/*
 * Shows one supply station's connection, state and bullet counts in the control panel, and sends
 * bullet commands for that station. Update reads DataManager.supplyStatus[userid]. While the
 * station is offline, it resets the item and clears the station's entry in the parent SupplyPanel.
 * While online, it refreshes state and bullets every frame and the error text about once a second.
 * Error text is built from the station's error code array and pushed to the parent, which combines
 * all stations into one label. Every button checks the login status first, and the clear and
 * reload buttons also need the Ready battle progress.
 */
using TMPro;
using UnityEngine;
using System.Text;

public class SupplyPanelItem : MonoBehaviour
{
    /// <summary>
    /// Station id 1 to 4. It indexes supplyStatus, is sent in every request, and is the key for
    /// this station's slot in the parent's error array.
    /// </summary>
    public byte userid = 0;

    public SpriteRenderer connect;

    public TextMeshPro state;

    public TextMeshPro useable;

    public TextMeshPro used;

    public ComplexBtn add50;

    public ComplexBtn add100;

    public ComplexBtn add200;

    public ComplexBtn addAll;

    public ComplexBtn export;

    public ComplexBtn reload;

    public SupplyPanel parent;

    private byte m_connect;

    private byte m_state;

    private int m_useable;

    private int m_used;

    /// <summary>
    /// Seconds accumulated since the last UpdateErrorState call, which resets it to zero.
    /// </summary>
    private float m_timing;

    private byte m_errortype;

    private DataManager m_data;

    #region MonoBehaviours

    void Start()
    {
        m_data = DataManager.Instance;

        add50.AddListener(OnAdd50);

        add100.AddListener(OnAdd100);

        add200.AddListener(OnAdd200);

        addAll.AddListener(OnAddAll);

        export.AddListener(OnExport);

        reload.AddListener(OnReload);
    }

    void Update()
    {
        if (userid != 1 && userid != 2 && userid != 3 && userid != 4)
        {
            return;
        }

        // update connection status
        if (!UpdateConnection())
        {
            return;
        }

        // status
        UpdateState();

        // bullets
        UpdateBullet();

        // Time only accumulates on online frames, because of the early return above. Once it
        // passes one second, the error refresh runs and restarts the count.
        m_timing += Time.deltaTime;
        if (m_timing > 1)
        {
            UpdateErrorState();
        }
    }

    #endregion

    private bool UpdateConnection()
    {
        if (m_connect != m_data.supplyStatus[userid].connect)
        {
            m_connect = m_data.supplyStatus[userid].connect;
        }

        // The sprites are looked up by name on every frame, whatever the previous connection value
        // was.
        if (m_connect == (byte)Connection.Online)
        {
            connect.sprite = SpritesManager.GetSprite_Static("robot_suc");
            return true;
        }
        else
        {
            connect.sprite = SpritesManager.GetSprite_Static("robot_error");
            // Runs on every offline frame. The parent returns early for an unchanged empty entry,
            // so the repeats leave its label alone.
            ClearItemData();
            return false;
        }
    }

    private void UpdateState()
    {
        if (m_state != m_data.supplyStatus[userid].state)
        {
            m_state = m_data.supplyStatus[userid].state;

            switch (m_state)
            {
                case (int)ECSUSupplyState.Free:
                    state.text = "空闲";
                    break;
                case (int)ECSUSupplyState.Reload:
                    state.text = "装填中";
                    break;
                case (int)ECSUSupplyState.Clear:
                    state.text = "清空中";
                    break;
                case (int)ECSUSupplyState.Export:
                    state.text = "释放中";
                    break;
                case (int)ECSUSupplyState.OpenBoard:
                    state.text = "开挡板";
                    break;
                case (int)ECSUSupplyState.CloseBoard:
                    state.text = "关挡板";
                    break;
            }
        }
    }

    private void UpdateBullet()
    {
        bool isUpdate = false;

        if (m_useable != m_data.supplyStatus[userid].usableBullets)
        {
            isUpdate = true;
            m_useable = m_data.supplyStatus[userid].usableBullets;
        }

        if (m_used != m_data.supplyStatus[userid].usedBullets)
        {
            isUpdate = true;
            m_used = m_data.supplyStatus[userid].usedBullets;
        }

        if (isUpdate)
        {
            used.text = "已使用子弹：" + m_used;
            useable.text = "可使用子弹：" + m_useable;            
        }
    }

    private void UpdateErrorState()
    {
        m_timing = 0;

        // A change to Ok clears the parent's entry and stops here. In every other case, including
        // an Ok that has not just changed, the error codes are read and formatted.
        if (m_errortype != m_data.supplyStatus[userid].errortype)
        {
            m_errortype = m_data.supplyStatus[userid].errortype;

            if (m_errortype == (int)SupplyErrorType.Ok)
            {
                parent.SetSupplyErrorLabel(userid, string.Empty);
                return;
            }
        }

        // error codes
        StringBuilder builder = new StringBuilder();

        builder.Append(GetSupplyName() + ":");

        // Each recognised code appends its description and a space; unrecognised bytes are
        // skipped. Example: id 3 with ExportFailed then LoadScaleFailed gives the station name, a
        // colon, then the board and scale fault texts.
        foreach (byte item in m_data.supplyStatus[userid].errorCodeArr)
        {
            if (item == (byte)SupplyErrorCode.NoInitAll) { builder.Append("无初始化 "); }
            if (item == (byte)SupplyErrorCode.WaitingForStop) { builder.Append("已停机 "); }
            if (item == (byte)SupplyErrorCode.ClearArrow0Failed) { builder.Append("拨弹轮0号故障 "); }
            if (item == (byte)SupplyErrorCode.ClearArrow1Failed) { builder.Append("拨弹轮1号故障 "); }
            if (item == (byte)SupplyErrorCode.ClearStopperFailed) { builder.Append("拨弹轮通道选择器0号故障 "); }
            if (item == (byte)SupplyErrorCode.ClearCartridge0Failed) { builder.Append("供弹盒0号故障 "); }
            if (item == (byte)SupplyErrorCode.ClearCartridge1Failed) { builder.Append("供弹盒1号故障 "); }
            if (item == (byte)SupplyErrorCode.ClearCartridge2Failed) { builder.Append("供弹盒2号故障 "); }
            if (item == (byte)SupplyErrorCode.ExportFailed) { builder.Append("挡板故障 "); }
            if (item == (byte)SupplyErrorCode.LoadScaleFailed) { builder.Append("子弹称故障 "); }
        }

        string label = builder.ToString();
        // When no code was recognised, the parent's entry is left as it was rather than replaced
        // by the bare station name.
        if (label == GetSupplyName() + ":")
        {
            return;
        }

        parent.SetSupplyErrorLabel(userid, label);
    }

    #region Buttons

    /// <summary>
    /// Sends the release count, then calls OnExport. OnExport checks the login again, sends an
    /// export request for this station, and shows its own message box before this handler shows
    /// one. OnAdd100 and OnAdd200 follow the same order.
    /// </summary>
    private void OnAdd50()
    {
        if (!IsConnectServer()) { return; }

        SupplyControl_FreedBullets req = new SupplyControl_FreedBullets();

        req.supplyId = userid;
        req.bulletsNum = 50;

        NetManager.Instance.SendProto(ProtoDef.SupplyControl_FreedBullets, ProtoManager.StructToBytes(req));

        OnExport();

        UIWidgetFactory.ShowMessageBox("已发送请求释放子弹50发");
    }

    private void OnAdd100()
    {
        if (!IsConnectServer()) { return; }

        SupplyControl_FreedBullets req = new SupplyControl_FreedBullets();

        req.supplyId = userid;
        req.bulletsNum = 100;

        NetManager.Instance.SendProto(ProtoDef.SupplyControl_FreedBullets, ProtoManager.StructToBytes(req));

        OnExport();

        UIWidgetFactory.ShowMessageBox("已发送请求释放子弹100发");
    }

    private void OnAdd200()
    {
        if (!IsConnectServer()) { return; }

        SupplyControl_FreedBullets req = new SupplyControl_FreedBullets();

        req.supplyId = userid;
        req.bulletsNum = 200;

        NetManager.Instance.SendProto(ProtoDef.SupplyControl_FreedBullets, ProtoManager.StructToBytes(req));

        OnExport();

        UIWidgetFactory.ShowMessageBox("已发送请求释放子弹200发");
    }

    /// <summary>
    /// Sends a ClearBullets request with command 1 for this station. The checks run in order:
    /// login, Ready progress, then the station not being in Reload. The first failing check shows
    /// its message and nothing is sent.
    /// </summary>
    private void OnAddAll()
    {
        if (!IsConnectServer()) { return; }

        if (m_data.progress != (int)BattleProgress.Ready) { UIWidgetFactory.ShowMessageBox("只有在就绪状态下才能进行清空子弹"); return; }

        if (m_data.supplyStatus[userid].state == (int)ECSUSupplyState.Reload) { UIWidgetFactory.ShowMessageBox("补给站正在装填中，请先结束装填"); return; }

        SupplyControl_ClearBullets req = new SupplyControl_ClearBullets();

        req.supplyId = userid;
        req.command = 1;

        NetManager.Instance.SendProto(ProtoDef.SupplyControl_ClearBullets, ProtoManager.StructToBytes(req));

        UIWidgetFactory.ShowMessageBox("已发送清空子弹请求");
    }

    private void OnExport()
    {
        if (!IsConnectServer()) { return; }

        SupplyControl_Export req = new SupplyControl_Export();

        req.supplyId = userid;
        req.command = 1;

        NetManager.Instance.SendProto(ProtoDef.SupplyControl_Export, ProtoManager.StructToBytes(req));

        UIWidgetFactory.ShowMessageBox("已发送打开挡板请求");
    }

    /// <summary>
    /// Reloading requires both a login and the Ready progress. It does not look at the station's
    /// current state.
    /// </summary>
    private void OnReload()
    {
        if (!IsConnectServer()) { return; }

        if (m_data.progress != (int)BattleProgress.Ready) { UIWidgetFactory.ShowMessageBox("只有在就绪状态下才能进行装填子弹"); return; }

        SupplyControl_ReloadBullets req = new SupplyControl_ReloadBullets();

        req.supplyId = userid;
        req.command = 1;

        NetManager.Instance.SendProto(ProtoDef.SupplyControl_ReloadBullets, ProtoManager.StructToBytes(req));

        UIWidgetFactory.ShowMessageBox("已发送装填子弹请求");
    }

    #endregion

    private bool IsConnectServer()
    {
        if (m_data.LoginStatus != (int)LoginStatus.LoginOk)
        {
            UIWidgetFactory.ShowMessageBox("未连接服务器");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Sets the caches to sentinel values so the next online pass rewrites the texts. An m_state of
    /// 255 makes UpdateState rewrite the state unless the station reports 255. An m_used of -1 does
    /// the same for the bullet texts.
    /// </summary>
    private void ClearItemData()
    {
        m_used = -1;

        m_useable = -1;

        m_state = 255;

        m_useable = 255;

        state.text = "离线";

        useable.text = "可使用子弹:0";

        used.text = "已使用子弹:0";

        parent.SetSupplyErrorLabel(userid, string.Empty);
    }

    /// <summary>
    /// Fixed station names for ids 1 to 4. Any other id yields an empty string.
    /// </summary>
    private string GetSupplyName()
    {
        string ret = string.Empty;

        if (userid == 1) { ret = "红方1号补给站"; }
        if (userid == 2) { ret = "红方2号补给站"; }
        if (userid == 3) { ret = "蓝方1号补给站"; }
        if (userid == 4) { ret = "蓝方2号补给站"; }

        return ret;
    }
}
