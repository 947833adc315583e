/*
 * Specialises NetObject for robots. The constructor installs an SvcRobotNetData as the synced
 * data. Update adds one mp per elapsed second before the base class broadcasts. OnDestroy
 * announces the removal to all users and drops the object from NetRobotManager before the base
 * cleanup unregisters it.
 */
using SimulatorClientProto;
using System.Collections.Generic;

public class RobotNetObject : NetObject
{
    public float time = 0;
    private NetRobotManager m_netRobotMgr = NetRobotManager.Instance;
    public RobotNetObject() : base()
    {
        rdata = new SvcRobotNetData();
        ObjectType = 1;
    }
    public SvcRobotNetData RtData
    {
        get
        {
            return (SvcRobotNetData)rdata;
        }
        set
        {
            rdata = value;
        }
    }

    public override void Update()
    {
        time += GameService.deltaTime;
        if (time >= 1)
        {
            // Subtracting 1 rather than zeroing keeps the remainder, so 1.25 leaves 0.25. A single
            // frame longer than two seconds still adds only 1.
            time -= 1;
            RtData.mp += 1;
        }

        base.Update();
    }

    public override void OnDestroy()
    {
        DestroyAck destroyAck = new DestroyAck();
        destroyAck.UserId = RtData.userId;
        destroyAck.NetWorkId = netId;
        PostProto(ProtoDef.DestroyAck, destroyAck, UserID.SIMULATOR_INDEX_ALL);
        m_netRobotMgr.robots.Remove(this);
        base.OnDestroy();
    }
}
