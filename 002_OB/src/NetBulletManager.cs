/*
 * Lazily created singleton that tracks every BulletNetObject it creates. InstantiateBullet builds
 * a bullet from a simulator's InstantiationReq and copies its position, rotation quaternion,
 * parent and owner into the synced data. It then broadcasts an InstantiationAck carrying the new
 * netId. DestroyBulletByUserId destroys all bullets owned by one user.
 */
using System.Collections.Generic;

public class NetBulletManager : GameServiceObject
{
    static private NetBulletManager m_instance;           //对象管理
    static public NetBulletManager Instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new NetBulletManager();
            return m_instance;
        }
    }
    public List<BulletNetObject> bullets;      //子弹管理

    private NetBulletManager()
    {
        bullets = new List<BulletNetObject>();
    }
    //实例化子弹对象
    public void InstantiateBullet(SimulatorClientProto.InstantiationReq req)
    {
        BulletNetObject bullet = new BulletNetObject();
        // The bullet joins the list before the ack goes out; BulletNetObject.OnDestroy removes it
        // again.
        bullets.Add(bullet);
        bullet.RtData.x = req.Position.X;
        bullet.RtData.y = req.Position.Y;
        bullet.RtData.z = req.Position.Z;
        bullet.RtData.rx = req.Rotation.X;
        bullet.RtData.ry = req.Rotation.Y;
        bullet.RtData.rz = req.Rotation.Z;
        bullet.RtData.rw = req.Rotation.W;
        bullet.RtData.parentId = req.ParentId;
        bullet.RtData.userId = req.UserId;

        SimulatorClientProto.InstantiationAck ack = new SimulatorClientProto.InstantiationAck();
        ack.UserId = bullet.RtData.userId;
        ack.Position = req.Position;
        ack.Rotation = req.Rotation;
        ack.UserId = req.UserId;
        ack.ObjectType = 1;
        ack.ParentId = req.ParentId;
        ack.NetWorkId = bullet.netId;
        PostProto(ProtoDef.InstantiationAck, ack, UserID.SIMULATOR_INDEX_ALL);
        Shell.LogInfo_Debug(LogType.Log_All, 0, "网络对象[{0}]已创建", bullet.netId);

    }
    //根据 UserID 注销子弹
    public void DestroyBulletByUserId(int userId)
    {
        // Matches are collected first so that bullets is not modified during the first foreach,
        // because each bullet's OnDestroy removes itself from that list.
        List<BulletNetObject> list = new List<BulletNetObject>();
        foreach(BulletNetObject bullet in bullets)
        {
            if(bullet.RtData.userId == userId)
            {
                list.Add(bullet);
            }
        }
        foreach(BulletNetObject bullet in list)
        {
            ServiceObject.Destroy(bullet);
        }

    }
}
