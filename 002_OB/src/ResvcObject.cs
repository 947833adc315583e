/*
 * Base for server-side resource objects keyed by a fixed user id. Construction assigns netId from
 * the manager and registers the object. Update repeats the BaseNetObject sync broadcast.
 */
using SimulatorClientProto;

/// <summary>
/// 提供者网络对象
/// </summary>
public class ResvcObject : BaseNetObject
{
    public int userid;
    public ResvcObject(int uid)
    {
        this.userid = uid;
        // m_mgr is already set by the BaseNetObject constructor, which runs first. netId is fixed
        // before registration, and it is the id that OnDestroy later removes.
        this.netId = m_mgr.GetNextRescvId(uid);
        //网络入队
        m_mgr.AddNetObject(this);
    }
    /// <summary>
    /// 网络服务提供者被注销时调用
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    public override void Update()
    {
        if (rdata != null)
        {
            string jsonStr = rdata.Serialize();
            if (jsonStr != null)
            {
                SimulatorClientProto.SyncProto proto = new SimulatorClientProto.SyncProto();
                proto.NetWorkId = this.netId;
                proto.JsonContent = jsonStr;
                proto.RouteType = SimulatorClientProto.SyncProto.Types.RouteType.SelfLater;
                PostProto(ProtoDef.SyncProto, proto, UserID.SIMULATOR_INDEX_ALL);
            }
        }
    }
}
