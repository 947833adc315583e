/// <summary>
/// Base class for networked simulator objects. The constructor binds the object to the
/// NetObjectManager singleton. Each Update turns the rdata fields that are due into JSON and
/// broadcasts them to all simulators as a SyncProto. OnDestroy unregisters the object by netId.
/// </summary>
public class BaseNetObject : GameServiceObject
{
    public int netId;
    public int ObjectType;  //对象类型
    public NetObjectManager m_mgr;
    public ReflectData rdata;
    public BaseNetObject()
    {
        m_mgr = NetObjectManager.Instance;
    }

    public override void OnDestroy()
    {
        m_mgr.RemoveNetObject(netId);
        base.OnDestroy();
    }

    public override void Update()
    {
        if (rdata != null)
        {
            string jsonStr = rdata.Serialize();
            // Serialize returns null when no field is due, so a frame without changes posts
            // nothing.
            if (jsonStr != null)
            {
                SimulatorClientProto.SyncProto proto = new SimulatorClientProto.SyncProto();
                proto.NetWorkId = netId;
                proto.JsonContent = jsonStr;
                proto.RouteType = SimulatorClientProto.SyncProto.Types.RouteType.SelfLater;
                PostProto(ProtoDef.SyncProto, proto, UserID.SIMULATOR_INDEX_ALL);
            }
        }
    }

    /// <summary>
    /// Empty hook that subclasses override to react to events sent down for this object.
    /// </summary>
    public virtual void OnRemoteEvent(SimulatorClientProto.RemoteEvent re)
    {

    }
}
