/*
 * Lazily created singleton that owns the fixed arena resources and routes simulator commands to
 * them. Construction builds two runes, four supply units, two bases and one elevator, each
 * registering itself through ResvcObject. It then fills m_dic with one handler per protocol id.
 * ProtoDispatch looks up the id and invokes the handler with the decoded proto and the sender id,
 * and each handler picks its target object from that sender id.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 资源管理
/// </summary>
public class ResrcArenaManager : GameServiceObject
{

    static private ResrcArenaManager m_instance;          //对象管理
    static public ResrcArenaManager Instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new ResrcArenaManager();
            return m_instance;
        }
    }

    //资源常量定义
    public BaseStationDevResvcObject[] baseArr;
    public RuneResvcObject[] runeArr;
    public SupplyResvcObject[] supplyArr;
    public ElevatorRersvcObject elevator;

    //资源分发字典
    public Dictionary<int, Delegate> m_dic;

    //构造
    private ResrcArenaManager()
    {
        // Resources are created before the table, so they exist by the time any handler can be
        // reached.
        Instanciate();
        m_dic = new Dictionary<int, Delegate>();
        //ProtoID -> handle函数
        m_dic.Add(ProtoDef.Energy2019SetArmLight, new Action<energy_set_arm_light,int>(OnProtoSetArmLiht));
        m_dic.Add(ProtoDef.Energy2019SetArmRotate, new Action<energy_set_arm_rotate, int>(OnProtoSetArmRotate));
        m_dic.Add(ProtoDef.SupplyReloadReq, new Action<SupplyReloadReq, int>(OnProtoSupplyReloadReq));
        m_dic.Add(ProtoDef.SupplyFreedReq, new Action<SupplyFreedReq, int>(OnProtoSupplyFreedReq));
        m_dic.Add(ProtoDef.SupplyExportReq, new Action<SupplyExportReq, int>(OnProtoSupplyExportReq));
        m_dic.Add(ProtoDef.SupplyClearScaleReq, new Action<SupplyClearScaleReq, int>(OnProtoSupplyClearScaleReq));
        m_dic.Add(ProtoDef.BaseRobotDevAck, new Action<baseShellControl, int>(OnProtoBaseStationCtrl));
        m_dic.Add(ProtoDef.ElevatorControl_All, new Action<ElevatorControl_All, int>(OnProtoElevatorControlAll));
        m_dic.Add(ProtoDef.ElevatorControl_Single, new Action<ElevatorControl_Single, int>(OnProtoElevatorControlSingle));
    }

    //实例化数据
    public void Instanciate()
    {
        //神符数据实例化
        runeArr = new RuneResvcObject[2];
        // Fixed user ids are runes 22 and 23, supplies 32 to 35, bases 8 and 18, and elevator 21.
        // The handlers below rely on these numbers.
        runeArr[0] = new RuneResvcObject(22);
        runeArr[1] = new RuneResvcObject(23);

        //加弹机构实例化
        supplyArr = new SupplyResvcObject[4];
        supplyArr[0] = new SupplyResvcObject(32);
        supplyArr[1] = new SupplyResvcObject(33);
        supplyArr[2] = new SupplyResvcObject(34);
        supplyArr[3] = new SupplyResvcObject(35);

        //基地实例化
        baseArr = new BaseStationDevResvcObject[2];
        baseArr[0] = new BaseStationDevResvcObject(8);
        baseArr[1] = new BaseStationDevResvcObject(18);

        //电梯实例化
        elevator = new ElevatorRersvcObject(21);
    }

    //初始化数据，Robot成功连接初始化
    public void InitData()
    {
        // Replacing RtData assigns a new rdata, whose constructor rebuilds the sync lists, so
        // counts from earlier reload and release commands are discarded.
        supplyArr[0].RtData = new SvcSupplyNetData();
        supplyArr[1].RtData= new SvcSupplyNetData();
        supplyArr[2].RtData= new SvcSupplyNetData();
        supplyArr[3].RtData= new SvcSupplyNetData();
    }

    //模拟器基站命令
    private void OnProtoBaseStationCtrl(baseShellControl proto,int userid)
    {
        // Sender 8 maps to baseArr[0] and 18 to baseArr[1]; any other sender is only logged.
        if (userid == 8)
        {
            this.baseArr[0].BaseStationCtrl(proto);
        }
        else if (userid == 18)
        {
            this.baseArr[1].BaseStationCtrl(proto);
        }
        else
        {
            Shell.LogError_Debug(LogType.Log_All, 0, "OnProtoBaseStationCtrl:[{0}] is error!", userid);
        }
    }

    //模拟器神符灯状态命令
    private void OnProtoSetArmLiht(energy_set_arm_light proto,int userid)
    {
        if (userid == 22)
        {
            this.runeArr[0].SetLight(proto);
        }
        else if(userid == 23)
        {
            this.runeArr[1].SetLight(proto);
        }
        else
            Shell.LogError_Debug(LogType.Log_All, 0, "OnProtoSetArmLiht:[{0}] is error!", userid);
    }
    //模拟器神符旋转模式命令
    private void OnProtoSetArmRotate(energy_set_arm_rotate proto, int userid)
    {
        if (userid == 22)
        {
            this.runeArr[0].SetRotMod(proto);
        }
        else if (userid == 23)
        {
            this.runeArr[1].SetRotMod(proto);
        }
        else
            Shell.LogError_Debug(LogType.Log_All, 0, "OnProtoSetArmRotate:[{0}] is error!", userid);
    }

    //模拟器加弹结构的加弹命令
    private void OnProtoSupplyReloadReq(SupplyReloadReq proto, int userid)
    {
        // Sender ids 32 to 35 map to indices 0 to 3; for example, 34 gives supplyArr[2]. An id
        // outside that range throws IndexOutOfRangeException, which ProtoDispatch catches and
        // logs.
        int index = userid - 32;
        this.supplyArr[index].OnSupplyReload(proto);
    }

    //模拟器加弹结构释放命令
    private void OnProtoSupplyFreedReq(SupplyFreedReq proto, int userid)
    {
        int index = userid - 32;
        this.supplyArr[index].OnSupplyFreed(proto);
    }

    //模拟器加弹结构挡板命令
    private void OnProtoSupplyExportReq(SupplyExportReq proto, int userid)
    {
        int index = userid - 32;
        this.supplyArr[index].OnSupplyExport(proto);
    }

    //模拟器加弹结构清空子弹称
    private void OnProtoSupplyClearScaleReq(SupplyClearScaleReq proto, int userid)
    {
        int index = userid - 32;
        this.supplyArr[index].OnSupplyClearScale(proto);
    }

    //模拟器电梯开关控制——单个
    private void OnProtoElevatorControlSingle(ElevatorControl_Single proto, int userid)
    {
        // There is a single elevator, so the sender id is not used.
        this.elevator.OnProtoElevatorControlSingle(proto);
    }

    //模拟器电梯开关控制——全部
    private void OnProtoElevatorControlAll(ElevatorControl_All proto, int userid)
    {
        this.elevator.OnProtoElevatorControlAll(proto);
    }

    //协议分发
    public void ProtoDispatch(int _protoid, object _proto,int _userid)
    {
        if (m_dic.ContainsKey(_protoid))
        {
            try
            {
                //注意:proto为动态类型
                m_dic[_protoid].DynamicInvoke(_proto,_userid);
            }
            catch (Exception e)
            {
                // Handler exceptions arrive wrapped in TargetInvocationException; GetBaseException
                // unwraps them to the innermost one for the log.
                Shell.LogError_Debug(LogType.Log_All, 0, "{0}\n{1}", e.GetBaseException().Message, e.GetBaseException().StackTrace);

            }
        }
        else
        {
            Shell.LogWarning_Debug(LogType.Log_All, 0, "[模拟器]: protoID[{0}] 未注册回调!", _protoid);
        }
    }
}
