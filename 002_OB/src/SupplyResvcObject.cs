/// <summary>
/// 加弹机构网络对象
/// </summary>
public class SupplyResvcObject : ResvcObject
{
    /// <summary>
    /// Accumulator for the 200 ms state report. The interval is subtracted, so leftover time
    /// carries over.
    /// </summary>
    private float reportTime;

    public SupplyResvcObject(int uid) : base(uid)
    {
        rdata = new SvcSupplyNetData();
        ObjectType = (int)NetObjectType_Def.Suppy;   //加弹机构对象
    }

    public SvcSupplyNetData RtData
    {
        get
        {
            return (SvcSupplyNetData)rdata;
        }
        set
        {
            rdata = value;
        }
    }

    //模拟器加弹结构的加弹命令
    public void OnSupplyReload(SupplyReloadReq proto)
    {
        // The reload count replaces the total rather than adding to it, and the request is always
        // accepted.
        RtData.totalBoxNum = proto.boxReloadNum;
        RtData.reloadEnable = proto.reloadEnable;

        SupplyReloadAck ack = new SupplyReloadAck();
        ack.isAccept = (int)accept_state_t.accept;
        // The ack is addressed to this unit's userid rather than to all simulators.
        PostProto(ProtoDef.SupplyReloadAck, ack, userid);

        Shell.LogSuc_Debug(LogType.Log_All, 0, "Simu加弹机构[{0}]装载{1}，reloadEnable = {2}", userid, RtData.totalBoxNum, RtData.reloadEnable);
    }

    //模拟器加弹结构释放命令
    public void OnSupplyFreed(SupplyFreedReq proto)
    {
        // The release count also replaces the previous value, and the update loop derives the
        // ready count from it.
        RtData.freedBoxNum = proto.boxFreedNum;

        SupplyFreedAck ack = new SupplyFreedAck();
        ack.isAccept = (int)accept_state_t.accept;
        PostProto(ProtoDef.SupplyFreedAck, ack, userid);

        Shell.LogSuc_Debug(LogType.Log_All, 0, "Simu加弹机构[{0}]释放{1}", userid, RtData.freedBoxNum);
    }

    //模拟器加弹结构挡板命令
    public void OnSupplyExport(SupplyExportReq proto)
    {
        RtData.exportState = proto.exportEnable;
        //回复确认
        SupplyExportAck ack = new SupplyExportAck();
        // The ack always reports the gate moving from dropped to raised, whatever exportEnable
        // was.
        ack.lastState = (int)gate_state_t.gateDrop;
        ack.nowState = (int)gate_state_t.gateRaise;
        PostProto(ProtoDef.SupplyExportAck, ack, userid);


        Shell.LogSuc_Debug(LogType.Log_All, 0, "Simu加弹机构[{0}]挡板{1}", userid, RtData.exportState == 0 ? "关闭":"打开");
    }

    //模拟器加弹结构清空子弹称
    public void OnSupplyClearScale(SupplyClearScaleReq proto)
    {
        // Only acknowledges; no stored count is changed.
        SupplyClearScaleAck ack = new SupplyClearScaleAck();
        PostProto(ProtoDef.SupplyClearScaleAck, ack, userid);
        Shell.LogSuc_Debug(LogType.Log_All, 0, "Simu加弹机构[{0}]清空子弹称", userid);

    }
    //更新
    public override void Update()
    {
        reportTime += GameService.deltaTime;
        // At most one report is sent per Update. Longer frames leave a backlog that is worked off
        // on following frames.
        if (reportTime >= 0.2f)
        {
            reportTime -= 0.2f;
            //发送事件
            SupplyStateReport stateReport = new SupplyStateReport();
            // Apart from the two box counts, the report fields are fixed values.
            stateReport.IsInit = 1;
            stateReport.IsReloading = 0;
            stateReport.IsShutdowm = 0;
            stateReport.isInFreed = 0;
            stateReport.box_remainingNum = 77;
            // Ready count is total minus freed, narrowed to byte; for example, total 10 and freed
            // 4 report 6.
            stateReport.box_readyNum = (byte)(RtData.totalBoxNum- RtData.freedBoxNum);  //剩余数目
            stateReport.box_freedNum = RtData.freedBoxNum;                              //已释放量
            stateReport.bullet_leakNum = 0;                                             // u32：泄气子弹个数

            RecvProtoEvent recvEv = new RecvProtoEvent(ProtoDef.SupplyStateReport, userid);
            recvEv.proto = stateReport;
            PostEvent(ServiceObjectType.SVC_AREA, recvEv);

        }

        //更新父级
        base.Update();
    }
}
