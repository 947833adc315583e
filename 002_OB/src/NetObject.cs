/*
 * Takes an id from the shared manager and registers itself on construction, then unregisters on
 * destroy. On each Update it serializes its data and broadcasts it to all simulator users as a
 * server-to-client SyncProto.
 */
using SimulatorClientProto;

public class NetObject : BaseNetObject
{
    public NetObject()
    {
        netId = m_mgr.GetNextNetId();
        m_mgr.AddNetObject(this);
    }

    public override void OnDestroy()
    {
        m_mgr.RemoveNetObject(netId);
        base.OnDestroy();
    }

    public override void Update()
    {
        if(rdata != null)
        {
            string message = rdata.Serialize();
            // A null serialization result skips sending for this frame.
            if(message != null)
            {
                SyncProto proto = new SyncProto();
                proto.NetWorkId = netId;
                proto.JsonContent = message;
                proto.RouteType = SyncProto.Types.RouteType.ServerToClient;
                PostProto(ProtoDef.SyncProto, proto, UserID.SIMULATOR_INDEX_ALL);
            }
        }
    }

}
