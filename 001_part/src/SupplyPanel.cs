/*
 * Runs the bulk supply controls and merges per-station error texts into one label. Each button
 * first checks the login status, and the clear and reload buttons also require the Ready battle
 * progress. The same request is then sent to stations 1 through 4 in turn, followed by one message
 * box. SupplyPanelItem instances call SetSupplyErrorLabel with their own id, and the panel
 * rebuilds the combined label from its per-id array whenever an entry changes.
 */
using TMPro;
using UnityEngine;

public class SupplyPanel : MonoBehaviour
{
    public SupplyPanelItem red1;

    public SupplyPanelItem red2;

    public SupplyPanelItem blue1;

    public SupplyPanelItem blue2;

    public ComplexBtn clearAll;

    public ComplexBtn exportAll;

    public ComplexBtn reloadAll;

    public ComplexBtn unreloadAll;

    public ComplexBtn clearScale;

    public TextMeshPro errorLabel;

    private DataManager m_data;

    /// <summary>
    /// One slot per station id, indexed by the id itself. Length 5 covers ids 1 to 4, and the shown
    /// callers leave slot 0 unset.
    /// </summary>
    private string[] supplyErrorArr;

    #region MonoBehaviours

    void Start()
    {
        m_data = DataManager.Instance;

        clearAll.AddListener(OnClearAll);

        exportAll.AddListener(OnExportAll);

        reloadAll.AddListener(OnReloadAll);

        unreloadAll.AddListener(OnUnReloadAll);

        clearScale.AddListener(OnClearScale);

        supplyErrorArr = new string[5];
    }

    #endregion

    private void OnClearAll()
    {
        if (!IsConnectServer()) { return; }

        // Because this check comes before any send, a progress other than Ready stops all four
        // clear requests.
        if (m_data.progress != (int)BattleProgress.Ready) { UIWidgetFactory.ShowMessageBox("只有在就绪状态下才能进行清空子弹"); return; }

        ControlClear(1);

        ControlClear(2);

        ControlClear(3);

        ControlClear(4);

        UIWidgetFactory.ShowMessageBox("已发送全部清空请求");
    }

    /// <summary>
    /// Opening the boards needs only a login. It has no progress check.
    /// </summary>
    private void OnExportAll()
    {
        if (!IsConnectServer()) { return; }

        ControlExport(1);

        ControlExport(2);

        ControlExport(3);

        ControlExport(4);

        UIWidgetFactory.ShowMessageBox("已发送打开全部补给站挡板请求");
    }

    private void OnReloadAll()
    {
        if (!IsConnectServer()) { return; }

        if (m_data.progress != (int)BattleProgress.Ready) { UIWidgetFactory.ShowMessageBox("只有在就绪状态下才能进行装填子弹"); return; }

        ControlReload(1);

        ControlReload(2);

        ControlReload(3);

        ControlReload(4);

        UIWidgetFactory.ShowMessageBox("已发送全部装填请求");
    }

    /// <summary>
    /// Ending the reload has no progress check, so it can be sent in any battle progress.
    /// </summary>
    private void OnUnReloadAll()
    {
        if (!IsConnectServer()) { return; }

        ControlUnReload(1);

        ControlUnReload(2);

        ControlUnReload(3);

        ControlUnReload(4);

        UIWidgetFactory.ShowMessageBox("已发送全部结束装填请求");
    }

    private void OnClearScale()
    {
        if (!IsConnectServer()) { return; }

        ControlClearScale(1);

        ControlClearScale(2);

        ControlClearScale(3);

        ControlClearScale(4);

        UIWidgetFactory.ShowMessageBox("已发送全部清空子弹称请求");
    }

    #region Controllers

    /// <summary>
    /// The clear, export and reload requests here all use command 1. ControlUnReload reuses the
    /// reload message with command 0.
    /// </summary>
    private void ControlClear(byte supplyId)
    {
        SupplyControl_ClearBullets req = new SupplyControl_ClearBullets();

        req.supplyId = supplyId;
        req.command = 1;

        NetManager.Instance.SendProto(ProtoDef.SupplyControl_ClearBullets, ProtoManager.StructToBytes(req));
    }

    private void ControlExport(byte supplyId)
    {
        SupplyControl_Export req = new SupplyControl_Export();

        req.supplyId = supplyId;
        req.command = 1;

        NetManager.Instance.SendProto(ProtoDef.SupplyControl_Export, ProtoManager.StructToBytes(req));
    }

    private void ControlReload(byte supplyId)
    {
        SupplyControl_ReloadBullets req = new SupplyControl_ReloadBullets();

        req.supplyId = supplyId;
        req.command = 1;

        NetManager.Instance.SendProto(ProtoDef.SupplyControl_ReloadBullets, ProtoManager.StructToBytes(req));
    }

    /// <summary>
    /// Same message and proto id as ControlReload; only the command differs, 0 instead of 1.
    /// </summary>
    private void ControlUnReload(byte supplyId)
    {
        SupplyControl_ReloadBullets req = new SupplyControl_ReloadBullets();

        req.supplyId = supplyId;
        req.command = 0;

        NetManager.Instance.SendProto(ProtoDef.SupplyControl_ReloadBullets, ProtoManager.StructToBytes(req));
    }

    /// <summary>
    /// The scale clear request sets only the station id; no command field is assigned.
    /// </summary>
    private void ControlClearScale(byte supplyId)
    {
        SupplyControl_ClearScale req = new SupplyControl_ClearScale();

        req.supplyId = supplyId;

        NetManager.Instance.SendProto(ProtoDef.SupplyControl_ClearScale, ProtoManager.StructToBytes(req));
    }

    #endregion

    #region Utilitys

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
    /// Stores one station's error text and rebuilds the shared label. Unchanged values return
    /// early, so callers can push the same text every pass without touching the label.
    /// </summary>
    public void SetSupplyErrorLabel(byte supplyId, string val)
    {
        // Allocated here as well, so a call that arrives before Start has run still finds an
        // array.
        if (supplyErrorArr == null)
        {
            supplyErrorArr = new string[5];
        }

        // A supplyId above 4 is outside the array and throws IndexOutOfRangeException.
        if (supplyErrorArr[supplyId] == val)
        {
            return;
        }
        else
        {
            supplyErrorArr[supplyId] = val;
        }

        string label = string.Empty;

        // Non-empty entries are appended in id order, each followed by three spaces. Example:
        // entries "A" at 1 and "B" at 3 give "A   B   ".
        for (int i = 0; i < supplyErrorArr.Length; i++)
        {
            if (!string.IsNullOrEmpty(supplyErrorArr[i]))
            {
                label += supplyErrorArr[i] + "   ";
            }
        }

        errorLabel.text = label;
    }

    #endregion
}
