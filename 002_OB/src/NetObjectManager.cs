/*
 * Keeps the simulator's networked objects in a dictionary keyed by network id and handles the
 * simulator protocols and internal events registered in the constructor. Robot and bullet creation
 * and per-user cleanup go to NetRobotManager and NetBulletManager, and arena device traffic goes
 * to ResrcArenaManager. Start fills in the references to these three managers. The class also
 * tracks one master client user id: the first simulator to log in gets it, and it is reassigned
 * when that user logs out. The id is broadcast on every login and after each reassignment. Other
 * incoming protocols are relayed to simulator clients or posted on as events.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using SimulatorClientProto;
/// <summary>
/// 模拟器网络对象生命周期管理器
/// Singleton
/// </summary>
public class NetObjectManager:GameServiceObject
{
    private static NetObjectManager m_instance;
    public static NetObjectManager Instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new NetObjectManager();
            return m_instance;
        }
    }
    /// <summary>
    /// Registry of live network objects keyed by netId. AddNetObject fills it and RemoveNetObject
    /// empties it, while sync, destroy and GetNetObject read from it.
    /// </summary>
    Dictionary<int, BaseNetObject> m_dic;

    /// <summary>
    /// 自增网络对象编号(内部使用)，仅当Instanstiate时才会增加
    /// </summary>
    int m_netid;



    //机器人和子弹管理单个对象的管理器仅由NetObjectMgr使用
    NetRobotManager m_netRobotMgr;
    NetBulletManager m_netBulletMgr;
    ResrcArenaManager m_ArenaDevMgr;

    //管理模拟器一致性相关的数据
    private int m_masterClientUid = -1; //仅管理编号，如果主客户端掉线的时候，也需要重新编排编号，其余的有来验证

    /// <summary>
    /// 构造函数
    /// </summary>
    public NetObjectManager()
    {
        m_dic = new Dictionary<int, BaseNetObject>();
        // Ids from GetNextNetId start at 51, so the first instantiated object gets 51 and the next
        // gets 52.
        m_netid = 51;
        //新增了创建对象池的情况，需要Register给Simulator,而且最终Instantiation的时候，对象池里面有这个对象而逻辑层里面没有。
        AddEvent(ProtoDef.NotifyNetObjectsPoolReq, OnNotifyObjectsPoolReq);
        AddEvent(ProtoDef.InstantiationReq, OnInstantiationReq);
        AddEvent(ProtoDef.DestroyReq, OnDestroyReq);
        AddEvent(ProtoDef.SyncProto, OnSyncProto);
        AddEvent(ProtoDef.SimulatorRpc, OnSimulatorRpc);
        AddEvent(ProtoDef.SerializeProto, OnSerializeProto);
        AddEvent(ProtoDef.RemoteEvent, OnRemoteEvent);


        AddEvent(EventDef.SimulatorLoginInit, OnSimulatorLoginInit);
        AddEvent(EventDef.SimulatorLogoutNotify, OnSimulatorLogoutNotify);

        AddEvent(EventDef.SimutatorEnergySendProtoNotigy, OnSimuDeviceNotify);
        AddEvent(EventDef.NotifyGameProgress, OnNotifyGameState);


    }


    /// <summary>
    /// 启动，初始化管理器指针，必须在所有管理器初始化之后被调用
    /// </summary>
    public override void Start()
    {
        // The handlers registered in the constructor use these three fields, so an event handled
        // before Start runs would find them null.
        m_netRobotMgr = NetRobotManager.Instance;
        m_netBulletMgr = NetBulletManager.Instance;
        m_ArenaDevMgr = ResrcArenaManager.Instance;
    }

    /// <summary>
    /// 模拟器登出通知
    /// </summary>
    /// <param name="ev"></param>
    private void OnSimulatorLogoutNotify(SimulatorLogoutNotifyEvent ev)
    {
        // Cleanup of the user's robots and bullets runs before the master check, so the
        // replacement master is read from the robots NetRobotManager still lists after that
        // cleanup.
        Shell.LogSuc_Game(LogType.Log_All,0,"模拟器[{0}]离线通知收到",ev.userid);

        //从logoutEvent里面拿到用户Id，交由NetRobotomger和NetBulletManager分别处理掉
        m_netRobotMgr.DestroyRobotByUserId(ev.userid);
        m_netBulletMgr.DestroyBulletByUserId(ev.userid);

        //判断是否是主客户端编号，如果是，那就要重新分配
        if (ev.userid == m_masterClientUid)
        {
            // The new master is the userId of the first listed robot, or -1 when none remain. For
            // example, if master 3 leaves while robots of users 5 and 7 are listed, the master
            // becomes 5.
            if (m_netRobotMgr.robots.Count == 0)
            {
                //机器人集合为空
                m_masterClientUid = -1;
            }
            else
            {
                //机器人集合不为空
                m_masterClientUid = m_netRobotMgr.robots[0].RtData.userId;
            }

            BoradcastMaterClientUid();
        }
    }

    /// <summary>
    /// 模拟器登录初始化
    /// </summary>
    /// <param name="ev"></param>
    private void OnSimulatorLoginInit(SimulatorLoginInitEvent ev)
    {
        Shell.LogSuc_Game(LogType.Log_All, 0, "模拟器[{0}]开始初始化", ev.userid);

        // Only a login while no master is set changes the master. Every login still rebroadcasts
        // the current id, so a newly joined simulator learns it.
        if (m_masterClientUid == -1)
        {
            m_masterClientUid = ev.userid;
        }

        BoradcastMaterClientUid();
    }

    private void BoradcastMaterClientUid()
    {
        // The ack carries the current master id, which is -1 when there is none.
        MasterClientValidateAck proto = new MasterClientValidateAck();
        proto.UserId = m_masterClientUid;

        SendProtoEvent ev = new SendProtoEvent((int)ProtoDef.MasterClientValidateAck, 122);
        ev.proto = proto;
        PostProto(ev);

        Shell.LogSuc_Debug(LogType.Log_All, 0, "通知所有模拟器端,MasterClient[{0}]", proto.UserId);
    }

    private void OnSimuDeviceNotify(SimuDeviceNotifyEvent ev)
    {
        m_ArenaDevMgr.ProtoDispatch(ev.protoId, ev.proto, ev.userid);
    }

    /// <summary>
    /// 由于RefereeSystem切换游戏进度通知，比如准备阶段
    /// </summary>
    /// <param name="ev"></param>
    private void OnNotifyGameState(NotifyGameProgressEvent ev)
    {
        // ResrcArenaManager.InitData runs only for progress values 1, 2, 5 and 6; other values are
        // ignored.
        if (ev.progress == 1 || ev.progress == 2 ||
           ev.progress == 5 || ev.progress == 6)
        {
            m_ArenaDevMgr.InitData();
        }
    }

    private void OnNotifyObjectsPoolReq(RecvProtoEvent ev)
    {   
        // Answers one client with a snapshot of every listed robot and bullet. Each entry packs
        // the user id, network id, type, parent id and JSON state from GetDataBunlde.
        NotifyNetObjectsPoolAck ack = new NotifyNetObjectsPoolAck();

        int client_userid = ((NotifyNetObjectsPoolReq)ev.proto).UserId;

        foreach (RobotNetObject net_robot in m_netRobotMgr.robots)
        {
            string jsonContent = net_robot.RtData.GetDataBunlde();

            NetworkObject netObj = new NetworkObject();
            netObj.UserId = net_robot.RtData.userId;
            netObj.NetWorkId = net_robot.netId;
            netObj.ObjectType = net_robot.ObjectType;
            netObj.ParentId = net_robot.RtData.parentId;
            netObj.JsonContent = jsonContent;

            ack.NetworkObjects.Add(netObj);

        }

        foreach (BulletNetObject bullet in m_netBulletMgr.bullets)
        {
            string jsonContent = bullet.RtData.GetDataBunlde();

            NetworkObject netObj = new NetworkObject();
            netObj.UserId = bullet.RtData.userId;
            netObj.NetWorkId = bullet.netId;
            netObj.ObjectType = bullet.ObjectType;
            netObj.ParentId = bullet.RtData.parentId;
            netObj.JsonContent = jsonContent;

            ack.NetworkObjects.Add(netObj);

        }

        // The reply goes only to the user id named in the request, not to all simulators.
        SendProtoEvent stoc = new SendProtoEvent((int)ProtoDef.NotifyNetObjectsPoolAck, client_userid);
        stoc.proto = ack;
        PostProto(stoc);

        Shell.LogSuc_Debug(LogType.Log_All, 0, "同步网络对象池给模拟器端[{0}]", client_userid);

    }

    /// <summary>
    /// 转发Proto给模拟器的所有客户端
    /// </summary>
    /// <param name="ev"></param>
    private void OnSimulatorRpc(RecvProtoEvent ev)
    {
        var evProto = ev.proto as SimulatorRpc;

        // The RPC is relayed unchanged to every simulator client through
        // UserID.SIMULATOR_INDEX_ALL.
        PostProto(ProtoDef.SimulatorRpc, evProto, UserID.SIMULATOR_INDEX_ALL);

    }

    /// <summary>
    /// 客户端序列化请求协议处理,转发给总Client
    /// </summary>
    /// <param name="ev"></param>
    private void OnSerializeProto(RecvProtoEvent ev)
    {
        SendProtoEvent proto = new SendProtoEvent((int)ProtoDef.SerializeProto, 121);
        proto.proto = ev.proto;
        // simulator_selfid records the sending client; the proto itself is passed on unchanged
        // through PostEvent rather than sent directly.
        proto.simulator_selfid = ((SerializeProto)ev.proto).UserId;
        PostEvent(1, proto);
    }

    /// <summary>
    /// 客户端远程事件请求
    /// </summary>
    /// <param name="ev"></param>
    private void OnRemoteEvent(RecvProtoEvent ev)
    {

        SimulatorClientProto.RemoteEvent proto = ev.proto as SimulatorClientProto.RemoteEvent;

        // Routing is by the sender's UserId. Only 22, 23, 8 and 18 map to a rune or base device;
        // any other id is logged and dropped.
        switch (proto.UserId)
        {
            case 22: //蓝方营地中心符
                this.m_ArenaDevMgr.runeArr[0].OnRemoteEvent(proto);
                break;
            case 23: //红方营地中心符
                this.m_ArenaDevMgr.runeArr[1].OnRemoteEvent(proto);
                break;
            case 8: //蓝方基地
                this.m_ArenaDevMgr.baseArr[0].OnRemoteEvent(proto);
                break;
            case 18: //红方基地
                this.m_ArenaDevMgr.baseArr[1].OnRemoteEvent(proto);
                break;
            default:
                Shell.LogError_Debug(LogType.Log_All, 0, "模拟器收到RemoteEvent, 其Uid[{0}]未定义", proto.UserId);
                break;
        }
    }

    /// <summary>
    /// 请求实例化一个网络对象
    /// </summary>
    /// <param name="ev">A handle of instantiation protocol</param>
    private void OnInstantiationReq(RecvProtoEvent ev)
    {
        InstantiationReq proto = ev.proto as InstantiationReq;

        // ObjectType 1 goes to the robot manager and 2 to the bullet manager; any other type is
        // ignored without a log.
        switch (proto.ObjectType)
        {
            case 1: //机器人
                m_netRobotMgr.InstantiateRobot(proto);
                break;
            case 2: //子弹
                m_netBulletMgr.InstantiateBullet(proto);
                break;
        }
    }

    /// <summary>
    /// 同步网络对象
    /// </summary>
    /// <param name="proto">反序列化变量内容，类型为BaseNetObject</param>
    private void OnSyncProto(RecvProtoEvent proto)
    {
        SyncProto syncProto = proto.proto as SyncProto;

        // Only ClientToClient packets are handled; other route types are dropped.
        switch (syncProto.RouteType)
        {
            case SyncProto.Types.RouteType.ClientToClient: //客户端发送
                // The local copy is updated only when the netId is registered, but the packet is
                // forwarded below in either case.
                if (m_dic.ContainsKey(syncProto.NetWorkId))
                {
                    m_dic[syncProto.NetWorkId].rdata.Deserialize(syncProto.JsonContent);
                }

                //将此来自客户端的同步包转发给规定接受此来自服务器的同步包的客户端
                SendProtoEvent stod = new SendProtoEvent((int)ProtoDef.SyncProto, 121);
                stod.proto = syncProto;
                stod.simulator_selfid = syncProto.UserId;
                PostEvent(1, stod);

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 请求销毁一个网络对象
    /// </summary>
    /// <param name="ev">销毁请求协议</param>
    private void OnDestroyReq(RecvProtoEvent ev)
    {
        DestroyReq proto = ev.proto as DestroyReq;

        // An unknown network id is logged and the request ignored, so the indexer below never
        // throws.
        if (!m_dic.ContainsKey(proto.NetWorkId))
        {
            Shell.LogErrorOnConsole("网络对象池未找到[{0}]号网络对象，无法Destroy.", proto.NetWorkId);
            return;
        }
        BaseNetObject obj = m_dic[proto.NetWorkId];

        //摧毁对象
        ServiceObject.Destroy(obj);

        Shell.LogInfo_Debug(LogType.Log_All, 0, "网络对象[{0}]已销毁", proto.NetWorkId);
    }

    /// <summary>
    /// 获取下一个网络对象编号
    /// </summary>
    /// <returns></returns>
    public int GetNextNetId()
    {
        // Restarts numbering at 1 if the counter has passed int.MaxValue and gone negative. The
        // post-increment returns the current id, e.g. 51, and leaves 52 for the next call.
        if (m_netid <= 0)
            m_netid = 1;
        return m_netid++;
    }

    /// <summary>
    /// 获取用于标识消息ACK配对的内部ID
    /// </summary>
    /// <param name="userId"></param>
    /// <returns></returns>
    public int GetNextRescvId(int userId)
    {
        // Maps a device user id to a fixed pairing id from 1 to 11; for example, 32 maps to 3.
        switch (userId)
        {
            case 22:  //蓝方营地中心符
                return 1;
            case 23:  //红方营地中心符
                return 2;
            case 32:    //蓝方前哨站
                return 3;
            case 33:  //蓝方固定前哨站
                return 4;
            case 34:   //蓝方N号旋转前哨站
                return 5;
            case 35:   //蓝方P号旋转前哨站
                return 6;
            case 24: //红方前哨站
                return 7;
            case 25:  //红方固定前哨站
                return 8;
            case 8:     //蓝方基地
                return 9;
            case 18:  //红方基地
                return 10;
            case 21://地面设施
                return 11;
            // These ids, like any id not listed, leave the switch and end in the error log with a
            // result of 0.
            case 19:
            case 20:
            case 26:
            case 27:
            case 28:
            case 29:
            case 30:
            case 31:
                break;
        }
        Shell.LogError_Debug(LogType.Log_All,0, "GetNextRescvId Error! [{0}]", userId);
        return 0;
    }

    /// <summary>
    /// 获取目标网络对象
    /// </summary>
    /// <param name="netId">目标对象编号</param>
    /// <returns>目标对象本地指针</returns>
    public BaseNetObject GetNetObject(int netId)
    {
        // The Dictionary indexer throws KeyNotFoundException for an id that was never added or was
        // already removed.
        return m_dic[netId];
    }

    /// <summary>
    /// 添加指定的网络对象
    /// </summary>
    /// <param name="netobj">网络对象</param>
    public void AddNetObject(BaseNetObject netobj)
    {
        try
        {
            // A duplicate netId makes Dictionary.Add throw. The exception is printed and
            // swallowed, and the earlier object stays registered.
            m_dic.Add(netobj.netId, netobj);
        }
        catch (Exception ex)
        {
            Utility.PrintException(ex);
        }
    }

    /// <summary>
    /// 移除指定的网络对象
    /// </summary>
    /// <param name="netid">待移除的指定对象编号</param>
    public void RemoveNetObject(int netid)
    {
        // Removing an unknown id does nothing.
        if (m_dic.ContainsKey(netid))
        {
            m_dic.Remove(netid);
        }
    }

    /// <summary>
    /// 更新
    /// </summary>
    public override void Update()
    {
    }

    /// <summary>
    /// 通知模拟器场地设备协议
    /// </summary>
    /// <param name="protoid"></param>
    /// <param name="proto"></param>
    /// <param name="userid"></param>
    public static void TryNotifySimulatorDev(int protoid, object proto, int userid)
    {
        // Nothing is sent while DataManager's GameStyle is 0.
        if (DataManager.Instance.GameStyle==0)
            return;
        // Posts a SimuDeviceNotifyEvent, the event type OnSimuDeviceNotify passes to
        // ResrcArenaManager.ProtoDispatch, to the service at index 2.
        ServiceManager.Instance.m_svcArr[2].PostEvent(2,
            new SimuDeviceNotifyEvent(protoid, proto, userid));

    }
}
