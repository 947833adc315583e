/*
 * Runs the supply-station state that empties its ammunition and then returns the station to idle.
 * Init registers ack handlers and asks the station to open its export. An open ack leads to a
 * request to free 45 boxes. The freed ack starts watching the parent's freedBox and isInFreed
 * values in Update. Once 45 boxes are freed and freeing has stopped, the state waits just over 10
 * seconds, then requests close and switches the parent to SupplyIdleStatus. A refused open before
 * freeing starts switches to idle at once.
 */
using global::System;

public class SupplyClearState : SupplyBaseStatus
{
    /// <summary>
    /// Set only when the freed ack arrives. Until then, Update does not look at the station's
    /// counters.
    /// </summary>
    private bool bFreedTiming = false;
    private bool waitAndClose = false;
    /// <summary>
    /// Starts at 0 and is never reset here, so the 10-second wait counts from when waitAndClose
    /// turned on.
    /// </summary>
    private float waitAndCloseTiming;

    private int freeBox = 0;

    public override void Start()
    {
        this.state = SupplyStatus.Clear;
    }

    /// <summary>
    /// The event argument is not stored; clearing always uses 45 boxes.
    /// </summary>
    public SupplyClearState(SupplyClearEvent _evt) {

    }

    public override void Init(SupplyEnv _parent)
    {
        base.Init(_parent);
        Shell.LogInfo_Game(LogType.Log_GameProc, parent.userid, "{0} - 状态切换 - 清空状态", Utility.GetSupplyID(parent.userid));
        AddEvent(ProtoDef.SupplyExportAck, OnExportAck);
        AddEvent(ProtoDef.SupplyFreedAck, OnFreedAck);

        // Handlers are registered before the request goes out, so an immediate ack is not missed.
        OpenExport();
    }

    public override void Update()
    {
        base.Update();
        if( bFreedTiming ){
            // Logs only when the reported count changes, not on every frame.
            if( freeBox != parent.freedBox ){
                freeBox = (int)parent.freedBox;
                Shell.LogErrorOnConsole("已清空盒子：" + freeBox);
            }
            // Both conditions must hold. A count of 45 while the station still reports freeing
            // keeps waiting.
            if( parent.isInFreed == 0 && parent.freedBox == 45 ){
                waitAndClose = true;
                bFreedTiming = false;
                Shell.LogErrorOnConsole("已清空全部，开启关闭挡板倒计时");
            }
        }
        if (waitAndClose)
        {
            waitAndCloseTiming += (float)GameService.deltaTime;
            if (waitAndCloseTiming > 10)
            {
                Shell.LogErrorOnConsole("倒计时完毕，关闭挡板");
                CloseExport();
            }
        }
    }

    private void OpenExport()
    {
        SupplyExportReq proto = new SupplyExportReq();
        proto.exportEnable = 1;
        this.PostProto(ProtoDef.SupplyExportReq, proto, parent.userid);
        NetObjectManager.TryNotifySimulatorDev(ProtoDef.SupplyExportReq, proto, parent.userid);
        this.StartProtoAckTiming();
        Shell.LogInfo_Game(LogType.Log_GameProc, parent.userid, "服务器请求{0}打开挡板", Utility.GetSupplyID(parent.userid));
    }

    private void Freed45BoxBullets()
    {
        SupplyFreedReq proto = new SupplyFreedReq();
        proto.boxFreedNum = 45;
        this.PostProto(ProtoDef.SupplyFreedReq, proto, parent.userid);
        this.StartProtoAckTiming();

        Shell.LogInfo_Game(LogType.Log_GameProc, parent.userid, "服务器请求{0}清空弹药箱", Utility.GetSupplyID(parent.userid));
    }

    private void CloseExport()
    {
        StopFreedTime();
        SupplyExportReq proto = new SupplyExportReq();
        proto.exportEnable = 0;
        this.PostProto(ProtoDef.SupplyExportReq, proto, parent.userid);
        this.StartProtoAckTiming();

        Shell.LogInfo_Game(LogType.Log_GameProc, parent.userid, "服务器请求{0}关闭挡板", Utility.GetSupplyID(parent.userid));
        this.parent.SetStatus(typeof(global::SupplyIdleStatus));
    }

    private void OnExportAck(RecvProtoEvent ev)
    {
        if (ev.userid != parent.userid) return;
        this.StopProtoAckTiming();
        SupplyExportAck proto = (SupplyExportAck)ev.proto;
        // A closed report counts as a refusal only before freeing started. Later closed acks, such
        // as the reply to CloseExport, are ignored here.
        if (proto.nowState == 0)
        {
            if (bFreedTiming == false) {
                Shell.LogError_Game(LogType.Log_All, parent.userid, "清空子弹失败,补给站拒绝打开挡板");
                this.parent.SetStatus(typeof(global::SupplyIdleStatus));
            }
        }
        else
        {
            // Sends the free request only once. Open acks that arrive after the freed ack do not
            // request freeing again.
            if( bFreedTiming == false )
                Freed45BoxBullets();
        }
    }

    private void OnFreedAck(RecvProtoEvent ev) {
        if (ev.userid != parent.userid) return;
        // Any freed ack from this station starts the watch; the ack's contents are not read.
        this.StopProtoAckTiming();
        StartFreedTime();
    }

    private void StartFreedTime() {
        bFreedTiming = true;
    }

    private void StopFreedTime()
    {
        bFreedTiming = false;
    }

	public override void OnDestroy() {
        RemoveEvent(ProtoDef.SupplyExportAck, OnExportAck);
        RemoveEvent(ProtoDef.SupplyFreedAck, OnFreedAck);
    }
}
