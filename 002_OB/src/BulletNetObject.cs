/*
 * Network object for a bullet created by NetBulletManager. On destruction it broadcasts a
 * DestroyAck with its owner's userId and its netId to all simulators, drops itself from the
 * manager's bullet list, then runs the NetObject teardown.
 */
using SimulatorClientProto;
using System.Collections.Generic;

/// <summary>
/// 网络对象:子弹对象
/// </summary>
public class BulletNetObject : NetObject
{
    private NetBulletManager m_netBulletMgr = NetBulletManager.Instance;

    public BulletNetObject()
    {
        rdata = new SvcBulletNetData();
        ObjectType = (int)NetObjectType_Def.Bullet;
    }
    public SvcBulletNetData RtData
    {
        get
        {
            return (SvcBulletNetData)rdata;
        }
        set
        {
            rdata = value;
        }
    }
    /// <summary>
    /// 网络服务提供者注销时调用
    /// </summary>
    public override void OnDestroy()
    {
        SimulatorClientProto.DestroyAck ack = new SimulatorClientProto.DestroyAck();
        ack.UserId = RtData.userId;
        ack.NetWorkId = netId; 
        PostProto(ProtoDef.DestroyAck, ack, UserID.SIMULATOR_INDEX_ALL);
        // Removing the bullet here keeps the manager's list in step with destroyed bullets.
        m_netBulletMgr.bullets.Remove(this);
        base.OnDestroy();
    }
}
