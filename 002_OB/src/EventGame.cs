/*
 * Defines the event objects passed between services. Each subclass of BaseEvent fixes its event id
 * from EventDef in its constructor, takes a userid, and carries its payload in public fields that
 * are filled after construction. BaseEvent stores id and userid as readonly, so neither can change
 * once the event exists. SendProtoEvent always has the id SendProto and keeps the protocol id
 * apart in protoid, while RecvProtoEvent uses the protocol id itself as its event id.
 */
using System.Collections.Generic;

/// <summary>
/// Both subclasses share the HPChangeRecord id, so a handler tells them apart by mainType: 1 for
/// RecordHpEvent, 3 for RecordDeathEvent.
/// </summary>
public abstract class HPChangedRecordEvent : BaseEvent
{

    //1.self_HP_change_record接口
    //2.attack_HP_change_record接口
    //3.robots_death_record接口

    public readonly int mainType;
    public long gameID = 0;
    public int hpChangeID = 0;  //triggerID,用那个数据进行解码判断
    public float hpChangeTime = 0;
    public int hpchangeType = 0;   //由于受到攻击类型,用来切割
    public int hpchange = 0;    //int用来转换数据

    public int dir = 0;    //哪个方向来的信号 【FrontDir【0】，LeftDir【1】，BackDir【2】，RightDir【3】】

    /// <summary>
    /// Null until a sender assigns a position.
    /// </summary>
    public GPS gps = null;

    public int remainHP = 0;    //记录当前机器人血量

    public HPChangedRecordEvent(int _userid, int _maintype) : base(EventDef.HPChangeRecord, _userid)
    {
        this.mainType = _maintype;
    }
}

//目前只在机器人（自己）{由裁判端依据order指令进行转发判断}才来处理这个record
public class RecordHpEvent : HPChangedRecordEvent
{
    public RecordHpEvent(int _userid) : base(_userid, 1) { }
}

public class RecordDeathEvent : HPChangedRecordEvent
{
    public RecordDeathEvent(int _userid) : base(_userid, 3) { }
}

public class RobotsHitValReqEvent : BaseEvent
{
    public RobotsHitValReqEvent(int _userid) : base(EventDef.RobotsHitValReq, _userid) { }
}

public class RobotsHitValAckEvent : BaseEvent
{
    public RobotsHitValAckEvent(int _userid) : base(EventDef.RobotsHitValAck, _userid) { }

    public float[] EachOneBeHitedVals;
    public float RedHits = 0;   //红方血量
    public float BlueHits = 0;  //蓝方血量
}

public class GameInfoDataReqEvent : BaseEvent
{
    public GameInfoDataReqEvent(int _userid) : base(EventDef.GameInfoDataReq, _userid) { }

    public GameInfoData gameInfoData;
 
}

public class RobotStatusReqEvent : BaseEvent
{
    public RobotStatusReqEvent(int _userid) : base(EventDef.RobotStatusReq, _userid) { }

    public RobotStatusData robotStatusData;

}

public class AttackSrcDataReqEvent : BaseEvent
{
    public AttackSrcDataReqEvent(int _userid) : base(EventDef.AttackSrcDataReq, _userid) { }

    public AttackSrcData attackSrcData;

}

/// <summary>
/// Its id is GameResultDataToRecord, and resultGameData stays null until it is filled.
/// </summary>
public class GameResultDataReqEvent : BaseEvent
{
    public GameResultDataReqEvent(int _userid) : base(EventDef.GameResultDataToRecord, _userid) { }

    // What to do with the result, carried as the event's userid.
    public enum Type { Save = 1 }

    public GameResultData resultGameData = null;

}

public class RobotDeadReqEvent : BaseEvent
{
    public RobotDeadReqEvent(int _userid) : base(EventDef.RobotDeadToRecord, _userid) { }

    public RobotRobotDeadInfo robotDeadInfoData;

}

public class RobotKillInfoEvent : BaseEvent
{
    public RobotKillInfoEvent(int _userid) : base(EventDef.KillInfoToRecord, _userid) { }

    public KillInfo robotKillInfo;

}

public class BuffToRecordEvent : BaseEvent
{
    public BuffToRecordEvent(int _userid) : base(EventDef.BuffToRecord, _userid) { }

    public RecordBuffInfo recordBuffInfo;
}

public class UpgradeInfoEvent : BaseEvent
{
    public UpgradeInfoEvent(int _userid) : base(EventDef.UpgradeToRecord, _userid) { }

    public UpgradeInfo upgradeInfo;
}

public class ClearRecordEvent : BaseEvent
{
    public ClearRecordEvent(int _userid) : base(EventDef.ClearRecordReq, _userid) { }
}

public class RobotDeathKillerNotifyEvent : BaseEvent
{
    public RobotDeathKillerNotifyEvent(int _userid) : base(EventDef.RobotMurdererNotify, _userid) { }

    public int deathRtId = 0;
    public int finalmurdererId = 0;
    public int originMurderId = 0;
	/// <summary>
	/// Null until assigned, so it has to be checked before iterating.
	/// </summary>
	public List<int> assistId;
}

public class WarningNotifyRecordEvent : BaseEvent
{
    public WarningNotifyRecordEvent(int _userid) : base(EventDef.WarningRecordReq, _userid) { }

    public WarningNotifyRecord warningNotify = null;
}

public class ClientStatusNotifyEvent : BaseEvent
{
    public ClientStatusNotifyEvent(int _userid) : base(EventDef.ClientStatusNotify, _userid) { }

    public int clientID = 0;
    public int status = 0;
}
public class SqlDataRecordEvent : BaseEvent
{
    public SqlDataRecordEvent(int _userid) : base(EventDef.SqlDataRecord, _userid) { }

    public RecordData data;
}

public class RobotLoginFailEvent : BaseEvent
{
    public RobotLoginFailEvent(int _userid) : base(EventDef.RobotLoginFail, _userid) { }
    public int robotID = 0;
    public uint cpuID = 0;
}

public class QuitThreadEvent : BaseEvent
{
    /// <summary>
    /// Uses the one-argument base constructor, so userid stays 0.
    /// </summary>
    public QuitThreadEvent() : base(EventDef.QuitThread) { }
}
/// <summary>
/// OBEvent, GameSystemPostEvent and GameSystemGetEvent all leave userid at 0 and carry their target
/// in url and requestType; eventData is an untyped object.
/// </summary>
public class OBEvent : BaseEvent
{
    public OBEvent() : base(EventDef.OBEventPostReq) { }

    public object eventData;
    public string url;
    public int requestType;

}
public class GameSystemPostEvent : BaseEvent
{
    public GameSystemPostEvent() : base(EventDef.GameSystermPostEventReq) { }

    public object eventData;
    public string url;
    public int requestType;

}
public class GameSystemGetEvent : BaseEvent
{
    public GameSystemGetEvent() : base(EventDef.GameSystermGetEventReq) { }

    public string url;
    public int requestType;

}

public class PreheatEndNotifyEvent : BaseEvent
{
    public PreheatEndNotifyEvent() : base(EventDef.PreheatEndNofity) { }
}

public class RecvRetransmissionAckEvent : BaseEvent
{
    /// <summary>
    /// Keeps a reference to the received event, not a copy, so later changes to that event show
    /// through recvEv.
    /// </summary>
    public RecvRetransmissionAckEvent(RecvProtoEvent ev) : base(EventDef.RecvRetransmissionAck) {
        this.recvEv = ev;
    }
    public RecvProtoEvent recvEv;
}
public class SendRetransmissionAckEvent : BaseEvent
{
    /// <summary>
    /// Same wrapping as RecvRetransmissionAckEvent, under the SendRetransmissionAck id.
    /// </summary>
    public SendRetransmissionAckEvent(RecvProtoEvent ev) : base(EventDef.SendRetransmissionAck)
    {
        this.recvEv = ev;
    }
    public RecvProtoEvent recvEv;
}

public abstract class BaseEvent
{
    public readonly int id;
    public readonly int userid;
    /// <summary>
    /// Leaves userid at its default of 0.
    /// </summary>
    public BaseEvent(int _id)
    {
        this.id = _id;
    }
    public BaseEvent(int _id, int _userid)
    {
        this.id = _id;
        this.userid = _userid;
    }
}

//定义发送协议请求事件
public class SendProtoEvent : BaseEvent
{
    public readonly int protoid;    // 服务器cmdid
    public object proto; // 不解析直接转发
    public object studata;  // 学生端数据
    public bool bUDPReliable;   //mcu是否可靠性发送
    public int simulator_selfid = 0;    //仿真程序客户端ID
    public byte module_type = 1;
    public byte module_id = 0;
    /// <summary>
    /// The base id is always SendProto and the protocol id goes to protoid; module_type defaults to
    /// 1 and module_id to 0.
    /// </summary>
    public SendProtoEvent(int _protoid, int _userid) : base( EventDef.SendProto, _userid) { this.protoid=_protoid;}
}

//从基础模块接收某个协议的处理消息
public class RecvProtoEvent : BaseEvent
{
    /// <summary>
    /// Passes _protoid as the event id, so a received message is keyed by its protocol id.
    /// </summary>
    public RecvProtoEvent(int _protoid, int _userid) : base(_protoid, _userid) { }

    public object header;
    public object proto;
    public object studata;
}
