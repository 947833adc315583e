/*
 * Declares message layouts for interop marshaling. Each class marked Sequential with Pack = 1 maps
 * its fields in declared order with no padding between them. Each ByValArray or ByValTStr field
 * becomes an inline block of SizeConst elements rather than a pointer. The declared order and
 * sizes are therefore the byte format, and reordering or retyping a field changes every offset
 * after it. The plain classes here hold constants: login result codes, game-manager command words
 * and energy-mechanism control types.
 */
using System;
using System.Runtime.InteropServices;

public class ClientLoginResult
{
    /// <summary>
    /// Result codes 0, 1 and 2; ClientLoginAck carries its result as a UInt32.
    /// </summary>
    public const int LOGIN_OK = 0;
    public const int LOGIN_ALREADY_EXISTS = 1;
    public const int LOGIN_PERMISSION_DENIED = 2;
}

/// <summary>
/// With Pack = 1 the size is the plain sum: 16 name bytes + 4 version bytes + 1 id byte = 21 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ClientLoginReq
{
    /// <summary>
    /// The name is an inline 16-byte block, so it is limited to 16 bytes including any terminator.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public byte[] client_name;
    public UInt32 client_version;
    public byte user_id;        // blue : 10 ~ 19, other : 20 ~ 29
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ClientLoginAck
{
    public UInt32	result;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class GameMangerCommand
{
    /// <summary>
    /// The command text travels as a fixed 128-byte inline buffer.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] cmd;
};

// 指令
public class GM_COMMAND
{
    /// <summary>
    /// The command words are plain strings; how they are encoded into a byte buffer is not fixed
    /// here.
    /// </summary>
    public const string GM_CMD_STARTGAME = "STARTGAME";
    public const string GM_CMD_RESETGAME = "RESETGAME";
    public const string GM_CMD_SELFCHECK = "SELFCHECK";
    public const string GM_CMD_PREPAREGAME = "PREPAREGAME";
    public const string GM_CMD_RESETALLROBOTS = "RESETALLROBOTS";
    public const string GM_CMD_KILLALLROBOTS = "KILLALLROBOTS";
    public const string GM_CMD_WIN = "WIN";
    public const string GM_CMD_WARNING = "WARNING";
    public const string GM_CMD_PENALTY = "PENALTY";
    public const string GM_CMD_ADDBUFF = "ADDBUFF";
    public const string GM_CMD_REMOVEBUFF = "REMOVEBUFF";
    public const string GM_CMD_REMOVEALLBUFF = "REMOVEALLBUFF";
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ServerSync
{
    public float passTime;
    public float leftTime;
    /// <summary>
    /// Two TeamInfo and sixteen RobotSyncData structures are embedded inline, so the message size
    /// depends on those element types.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public TeamInfo[] teaminfo;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public RobotSyncData[] robotsSyncData;
}


[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ServerBaseSync
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public RobotBaseDataSync[] robotsBaseSyncData;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class HitNotify
{
    public byte robotId;//受击机器人ID
    public byte onHitType;//1为装甲板被子弹打中，2为机器人撞击导致的掉血，3为小能量机关破坏扣血，4为大能量机关，5为前哨战机器人装甲板被子弹打中，6哨兵机器人装甲板被子弹打中，7比如一击致命判负
    public byte armorNumber; // 机器人身体下装甲板数量
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class first_blood
{
    public byte diedRobotID;
    public byte smoteRobotID;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OverLimitNotify
{
    public byte type; //	1.热量超限,2.射速超限, 3,弹丸初速度超限
    /// <summary>
    /// The float follows a single byte with no padding, so it starts at offset 1 and the struct is
    /// 5 bytes.
    /// </summary>
    public float value;//机器人的实际值
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class BuffNotify
{
    public byte excute;// 1.进入buff增益范围通知  2.离开buff增益范围通知  3.获得buff状态通知
    public byte buffid;//1.攻击加成 2.防御加成 3.冷却 4.攻击大加成 5.TBD 6.TBD 7.TBD 8.复活 9.在堡垒增益点 10在召唤区
    public byte robotUserid; //机器人UserId
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RobotDeathNotify
{
    public byte robotid_death;
    public byte robotid_killer;
    public byte deathReason;
    /// <summary>
    /// A bool inside a marshaled structure defaults to a 4-byte Win32 BOOL, so this struct is 3 + 4
    /// = 7 bytes, not 4.
    /// </summary>
    public bool bFirstBlood; 
};


[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ResultDataInfo
{
    /// <summary>
    /// Before RobotsInfo the fields add up to 684 bytes: 8 + 1 + 512 + 64 + 4 + 1 + 1 + 28 for the
    /// seven records + 1 + 64 for the sixteen ints.
    /// </summary>
    public long GameID;
    public byte gameOverReasonID;
    /// <summary>
    /// The reason and start time are raw byte buffers of 512 and 64 bytes, not strings; any text in
    /// them must be encoded and decoded by the caller.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
    public byte[] gameOverReason;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
    public byte[] startTime;
    public Int32 durationTime;
    public byte gameOrder; // 第几场比赛
    public byte total_round;        //选手的本轮机器人总数
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
    public Int32[] records;		//开始，红满，蓝满，第一滴血等暂时为0
                              ///前后英雄机器人各自击杀胜利时间，先后击杀顺序，英雄机器人对前后哨兵机器人的击打次数，
                              ///前后哨兵机器人对哨兵机器人的静打次数，前后英雄机器人成功激励进攻大小buff的次数
    public byte winner; // 获胜方，3.平局 0，1
    // 以下是获胜依据
    public int ScoreRed; // 红方积分数
    public int ScoreBlue; // 蓝方积分数
    public int redCurrentHP; // 红方当前基地血量
    public int blueCurrentHP; // 蓝方当前基地血量
    public int redTotalHP; // 红方总共血量
    public int blueTotalHP; // 蓝方总共血量
    public int redWarning1; // 红方黄牌（警告）， 适用于方式 1
    public int redWarning2; // 红方红牌（判负）， 适用于方式 2
    public int redWarning3; // 红方判负， 适用于方式 3
    public int blueWarning1; // 蓝方黄牌（警告）
    public int blueWarning2; // 蓝方红牌（判负）
    public int blueWarning3; // 蓝方判负
    public int redHits; // 红方击打数
    public int blueHits; // 蓝方击打数
    /// <summary>
    /// Twenty RobotDataInfo entries follow inline, after the 684 bytes counted above.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public RobotDataInfo[] RobotsInfo;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class GameFinish
{
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AddBulletNotify
{
    public Int32 MagazineUserId;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ServerLogNotify
{
    public byte colorID;//0-红，1-蓝，2-其他
    /// <summary>
    /// size is a const, so it takes no space in the layout; it equals log's SizeConst of 256, and
    /// the marshaled struct is 1 + 4 + 4 + 4 + 4 + 256 = 273 bytes.
    /// </summary>
    public const int size = 256;
    public float time;
    public int logType;//1-10 关于比赛记录的类型
    public int subTypeId;
    public int logmode;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] log;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SchoolNameTolog
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] schNameRed;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] schNameBlue;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ServerMapSync
{
    public float yaw_offset;
    /// <summary>
    /// With no padding MapData starts at offset 5, right after the 4-byte float and this byte.
    /// </summary>
    public byte anchor_mask;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public RobotMapData[] MapData;
};

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class GameResultUploadToGameSys
{
    public byte result;
};


// 补给站推送数据
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplyStatusSync
{
    public byte supplyId;
    public byte connect;
    public byte usableBox;
    public byte usedBox;
    public int usableBullets;
    public int usedBullets;
    public int nextaddBullets;
    public byte makeFreedBox;
    public byte curFreedBox;
    public uint bulletLeakNum;
    public byte state;
    public byte errortype;//故障类型
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public byte[] errorCodeArr;//故障代码
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public byte[] rfid_robotIdArr;//RFID的机器人编号列表
}

// 设置补给站内的推送时间
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplyControl_SetReportTime
{
    public byte supplyId;
    public int time;
}
// 重新补弹
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplyControl_ReloadBullets
{
    public byte supplyId;
    public byte command;
}
// 弹丸清理
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplyControl_ClearBullets
{
    public byte supplyId;
    public byte command;
}
// 配装，记录配装信息
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplyControl_FreedBullets
{
    public byte supplyId;
    public byte clientId;
    public int bulletsNum;
}
// 打开关闭挡板
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplyControl_Export
{
    public byte supplyId;
    public byte command;
}
// 弹丸提取过程中塑料杆水平放置时连打载重传感器进行清零
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SupplyControl_ClearScale
{
    public byte supplyId;
}

// 能量机关数据推送
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RuneSync
{
    public byte runeId;
    public byte connect;

    public byte state;
    public byte round;
    public byte time;
    public byte error;

    public byte armor0;
    public byte armor1;
    public byte armor2;
    public byte armor3;
    public byte armor4;
    public byte armor5;

    public byte motor;
}
// 能量机关控制
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RuneControl
{
    public byte runeId;
    public byte controlType;
}
// 能量机关控制类型
public class RuneControlType
{
    public const byte stop = 0;
    public const byte disable = 1;
    public const byte available = 2;
    public const byte achieved = 3;
}
// 能量机关状态通知
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RuneNotify
{
    public byte runeId;
    public byte state;
}

// 高台升降机推送数据
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ElevatorSync
{
    public byte connect;
    public ElevatorReport report;
}

// 飞机状态切换
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AirportControl_ChangeState
{
    public byte planeId;
    public byte state;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SafetySync
{
    public byte id;
    public byte lift1Connect;
    public byte lift2Connect;
    public byte flycatConnect;
    public byte lift1State;
    public byte lift2State;
    public byte flycatState;
    public byte lift1Error;
    public byte lift2Error;
    public byte catError;
}

// 保护装置控制
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SafetyControlReq
{
    public byte id;
    public byte cmd;
}

// 无人机
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AirplaneCtrlReq
{
    public byte robotid;
    public byte controlCode;
}

// 对参赛队员工程机器人发送控制指令消息
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TechRoboCtrlReq
{
    public ushort custom_cmd;
    public byte robots_id;
    public float x;
    public float y;
    public float z;
}

// 对参赛队员工程机器人发送紧急暂停指令
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class TechRoboEmer
{
    public ushort robot_id;
}

// AI发送账户名登陆SelvaVel，场景服务器默认编号为17
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AILoginReq
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string AI_name;
}
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AILogoutReq
{
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string AI_name;
}

// 对参赛队员AI机器人发送控制指令消息
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AICtrlReq
{
    public ushort custom_cmd;
    public byte robots_id;
    public float x;
    public float y;
    public float z;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AIDataSync
{
    public ushort robot_id;
    public ushort robot_hp;
    public float x;
    public float y;
    public float z;
}

// 对AI发送紧急暂停指令
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AIRoboEmer
{
    public ushort robot_id;
}
