using System;
using System.Dynamic;
using System.Runtime.InteropServices;
using System.Text;


/// <summary>
/// 比赛状态
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuGameStatus
{
    /// <summary>
    /// Command id that opens this packed frame, 2 bytes. With Pack = 1 the frame is 5 bytes: comdid
    /// 2, innerData1 1, RemainTime 2. Properties take no space in the layout.
    /// </summary>
    public UInt16 comdid;

    /// <summary>
    /// One byte holding two 4-bit fields, mode in bits 0-3 and status in bits 4-7, each with a
    /// range of 0-15.
    /// </summary>
    byte innerData1;
    /// <summary>
    /// 比赛模式
    /// </summary>
    public Byte GameMode { get { return ProtoManager.GetBitValue(innerData1, 0, 4); } set { ProtoManager.SetBitValue(ref innerData1, value, 0, 4); } }
    /// <summary>
    /// 比赛状态
    /// </summary>
    public Byte GameStatus { get { return ProtoManager.GetBitValue(innerData1, 4, 4); } set { ProtoManager.SetBitValue(ref innerData1, value, 4, 4); } }
    /// <summary>
    /// 剩余时间(s)
    /// </summary>
    public UInt16 RemainTime;

    /// <summary>
    /// 比赛模式
    /// </summary>
    public enum GameModeType
    {
        /// <summary>
        /// The values 1-3 fit in the 4-bit GameMode field. Adding a value above 15 would overflow
        /// it.
        /// </summary>
        Standard = 1,
        Individual,
        ICRA
    }
}


/// <summary>
/// 比分
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuGameResult
{
    /// <summary>
    /// With Pack = 1 this frame is 3 bytes: comdid then winner.
    /// </summary>
    public UInt16 comdid;

    /// <summary>
    /// 比赛结果
    /// </summary>
    public Byte winner;
}

/// <summary>
/// 获胜情况
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuRobotSurvivors
{
    /// <summary>
    /// Frame of 4 bytes: comdid plus a 16-bit survivor mask.
    /// </summary>
    public UInt16 comdid;

    /// <summary>
    /// One bit per robot: red uses bits 0-6, blue uses bits 8-14, and bits 7 and 15 are unused.
    /// Blue's bit equals the matching red bit plus 8.
    /// </summary>
    public UInt16 innerData;
    /// <summary>
    /// 红色方1号机器人
    /// </summary>
    public UInt16 RedHero { get { return ProtoManager.GetBitValueFromUInt16(innerData, 0, 1); } set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 0, 1); } }
    
    /// <summary>
    /// 红色方2号机器人
    /// </summary>
    public UInt16 RedSapper { get { return ProtoManager.GetBitValueFromUInt16(innerData, 1, 1); } set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 1, 1); } }
    
    /// <summary>
    /// 红色方3号机器人
    /// </summary>
    public UInt16 RedInfantry1 { get { return ProtoManager.GetBitValueFromUInt16(innerData, 2, 1); } set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 2, 1); } }
    
    /// <summary>
    /// 红色方4号机器人
    /// </summary>
    public UInt16 RedInfantry2 { get { return ProtoManager.GetBitValueFromUInt16(innerData, 3, 1); } set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 3, 1); } }
    
    /// <summary>
    /// 红色方5号机器人
    /// </summary>
    public UInt16 RedInfantry3 { get { return ProtoManager.GetBitValueFromUInt16(innerData, 4, 1); } set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 4, 1); } }
    
    /// <summary>
    /// 红色方飞船机器人
    /// </summary>
    public UInt16 RedAirplane { get { return ProtoManager.GetBitValueFromUInt16(innerData, 5, 1); } set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 5, 1); } }
    
    /// <summary>
    /// 红色方哨兵机器人
    /// </summary>
    public UInt16 RedGuard { get { return ProtoManager.GetBitValueFromUInt16(innerData, 6, 1); } set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 6, 1); } }
    
    /// <summary>
    /// 蓝方1号机器人
    /// </summary>
    public UInt16 BlueHero { get { return ProtoManager.GetBitValueFromUInt16(innerData, 8, 1); } set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 8, 1); } }
    
    /// <summary>
    /// 蓝方2号机器人
    /// </summary>
    public UInt16 BlueSapper { get { return ProtoManager.GetBitValueFromUInt16(innerData, 9, 1); } set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 9, 1); } }
    
    /// <summary>
    /// 蓝方3号机器人
    /// </summary>
    public UInt16 BlueInfantry1 { get { return ProtoManager.GetBitValueFromUInt16(innerData, 10, 1); } set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 10, 1); } }
    
    /// <summary>
    /// 蓝方4号机器人
    /// </summary>
    public UInt16 BlueInfantry2 { get { return ProtoManager.GetBitValueFromUInt16(innerData, 11, 1); } set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 11, 1); } }
    
    /// <summary>
    /// 蓝方5号机器人
    /// </summary>
    public UInt16 BlueInfantry3 { get { return ProtoManager.GetBitValueFromUInt16(innerData, 12, 1); } set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 12, 1); } }
    
    /// <summary>
    /// 蓝方飞船机器人
    /// </summary>
    public UInt16 BlueAirplane { get { return ProtoManager.GetBitValueFromUInt16(innerData, 13, 1); } set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 13, 1); } }
    
    /// <summary>
    /// 蓝方哨兵机器人
    /// </summary>
    public UInt16 BlueGuard { get { return ProtoManager.GetBitValueFromUInt16(innerData, 14, 1); } set { ProtoManager.SetBitValueFromUInt16(ref innerData, value, 14, 1); } }
}


/// <summary>
/// 环境改制状态
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuEnvEvent
{
    /// <summary>
    /// Frame of 6 bytes: comdid plus a 32-bit state word. The fields below use only bits 0-15.
    /// </summary>
    public UInt16 comdid;

    /// <summary>
    /// Fields that are 2 bits wide hold 0-3, and 1-bit fields hold 0-1. Larger values do not fit
    /// their bit range.
    /// </summary>
    uint innerData;
    /// <summary>
    /// 0：自由 1：红 2：蓝
    /// </summary>
    public UInt32 AirPort { get { return ProtoManager.GetBitValueFromUInt32(innerData, 0, 2); } set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 0, 2); } }
    /// <summary>
    /// 加血点1
    /// </summary>
    public UInt32 Blood1 { get { return ProtoManager.GetBitValueFromUInt32(innerData, 2, 1); } set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 2, 1); } }
    /// <summary>
    /// 加血点2
    /// </summary>
    public UInt32 Blood2 { get { return ProtoManager.GetBitValueFromUInt32(innerData, 3, 1); } set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 3, 1); } }
    /// <summary>
    /// 加血点3
    /// </summary>
    public UInt32 Blood3 { get { return ProtoManager.GetBitValueFromUInt32(innerData, 4, 1); } set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 4, 1); } }
    /// <summary>
    /// 大能量块：//0：自由 1：红 2：蓝
    /// </summary>
    public UInt32 Rune { get { return ProtoManager.GetBitValueFromUInt32(innerData, 5, 2); } set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 5, 2); } }
    /// <summary>
    /// 增益部分：//0：准备 1：进行 
    /// </summary>
    public UInt32 Gate { get { return ProtoManager.GetBitValueFromUInt32(innerData, 7, 1); } set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 7, 1); } }
    /// <summary>
    /// 能量块与碉堡部分：//0：禁用 1：通行 
    /// </summary>
    public UInt32 Fort { get { return ProtoManager.GetBitValueFromUInt32(innerData, 8, 1); } set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 8, 1); } }
    /// <summary>
    /// 环形高地：//0：普通 1：占领 
    /// </summary>
    public UInt32 Island { get { return ProtoManager.GetBitValueFromUInt32(innerData, 9, 1); } set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 9, 1); } }

    /// <summary>
    /// 触发基地碉堡：0：准备 1：进行 2：终止
    /// </summary>
    public UInt32 BaseDefence { get { return ProtoManager.GetBitValueFromUInt32(innerData, 10, 2); } set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 10, 2); } }

    /// <summary>
    /// ICRA红方基地防御点：0：半防御 1：只出红蓝方机器人 2：恢复防御 3：不允许出任何机器人
    /// </summary>
    public UInt32 ICRARedDefencePoint { get { return ProtoManager.GetBitValueFromUInt32(innerData, 12, 2); } set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 12, 2); } }

    /// <summary>
    /// ICRA蓝方基地防御点：0：半防御 1：只出红蓝方机器人 2：恢复防御 3：不允许出任何机器人
    /// </summary>
    public UInt32 ICRABlueDefencePoint { get { return ProtoManager.GetBitValueFromUInt32(innerData, 14, 2); } set { ProtoManager.SetBitValueFromUInt32(ref innerData, value, 14, 2); } }
}

/// <summary>
/// 补给站状态
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuSupplyStatus
{
    /// <summary>
    /// Frame of 6 bytes, one byte for each field after comdid.
    /// </summary>
    public UInt16 comdid;
    /// <summary>
    /// 补给区域场地标识
    /// </summary>
    public Byte SupplyEnvID;
    /// <summary>
    /// 补给机器人ID
    /// </summary>
    public Byte SupplyRobotID;
    /// <summary>
    /// 补给状态
    /// </summary>
    public Byte SupplyEnvStatus;
    /// <summary>
    /// 补给 BB 弹
    /// </summary>
    public Byte bullts;
    }
/// <summary>
/// 补弹计数
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]

public class StuSupplyCtrl
{
    /// <summary>
    /// With Pack = 1 this frame is 5 bytes. Each count is a single byte, so at most 255 bullets can
    /// be requested.
    /// </summary>
    public UInt16 comdid;
    /// <summary>
    /// Robot id, one byte.
    /// </summary>
    public Byte robotid;
    /// <summary>
    /// 预留子弹ID
    /// </summary>
    public Byte supplyid;
    /// <summary>
    /// 补弹颗粒数
    /// </summary>
    public Byte bullets;

}

/// <summary>
/// 实时机器数据
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuRobotData
{
    /// <summary>
    /// With Pack = 1 this frame is 17 bytes: comdid 2, robotid 1, robot_level 1, six UInt16 values
    /// 12, power 1.
    /// </summary>
    public UInt16 comdid;
    ///红或蓝
   public Byte robotid;

    /// <summary>
    /// 机器人等级
    /// </summary>
    public Byte robot_level;
    /// <summary>
    /// Current HP and fixed (maximum) HP, 2 bytes each.
    /// </summary>
    public UInt16 robot_curhp;
    public UInt16 robot_fixhp;

    /// <summary>
    /// Current heat and heat limit for the 17mm and 42mm barrels, in that order on the wire.
    /// </summary>
    public UInt16 robot_17curheat;
    public UInt16 robot_17fixheat;
    public UInt16 robot_42curheat;
    public UInt16 robot_42fixheat;
    /// <summary>
    /// 机器人断电状态;
    /// </summary>
    public Byte power;
   /// <summary>
   /// Power bit 0 is the gimbal.
   /// </summary>
   public Byte Gimbal { get {return ProtoManager.GetBitValue(power, 0, 1); } set { ProtoManager.SetBitValue(ref power,value , 0, 1); }}
   /// <summary>
   /// Power bit 1 is the chassis.
   /// </summary>
   public Byte Chassis { get { return ProtoManager.GetBitValue(power, 1, 1); } set { ProtoManager.SetBitValue(ref power, value, 1, 1); } }
   /// <summary>
   /// Power bit 2 is the shooter. Bits 3-7 are not mapped.
   /// </summary>
   public Byte Shooter { get { return ProtoManager.GetBitValue(power, 2, 1); } set { ProtoManager.SetBitValue(ref power, value, 2, 1); } }
}

/// <summary>
/// 电源功率热量数据 
/// </summary>
[StructLayout(LayoutKind.Sequential,Pack=1)]
public class StuPowerAndHeatData
{
    /// <summary>
    /// With Pack = 1 this frame is 16 bytes: 2+2+2+4+2+2+2.
    /// </summary>
    public ushort comdid;
    /// <summary>
    /// Voltage and current, each an unsigned 16-bit value.
    /// </summary>
    public UInt16 voltage;
   public UInt16 current;

	/// <summary>
	/// The only 4-byte field in this frame; changing its width shifts every field after it.
	/// </summary>
	public uint power;
    /// <summary>
    /// 热量缓冲区数值
    /// </summary>
	public UInt16 bufferPower;

    /// <summary>
    /// 17mm枪口热量
    /// </summary>
	public UInt16 heat17;
    
      /// <summary>
      /// 42mm barrel heat, the last 2 bytes of the frame.
      /// </summary>
      public UInt16 heat42;
}


/// <summary>
/// 机器人位置数据
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuRobotPos
{
    /// <summary>
    /// Frame of 18 bytes: comdid plus four unsigned 32-bit values.
    /// </summary>
    public ushort comdid;
    /// <summary>
    /// 位置X
    /// </summary>
    public UInt32 x;
    /// <summary>
    /// 位置Y
    /// </summary>
    public UInt32 y;
    /// <summary>
    /// 位置Z
    /// </summary>
    public UInt32 z;
    /// <summary>
    /// 云台朝向速度
    /// </summary>
    public UInt32 gun;
}

/// <summary>
/// 机器人Buf
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuRobotBuff
{
    /// <summary>
    /// Frame of 3 bytes: comdid plus a buff mask whose bits 0-3 are used.
    /// </summary>
    public ushort comdid;
    /// <summary>
    /// Bit 0 is heal, 1 cool, 2 defence, 3 attack.
    /// </summary>
    byte BuffMask;
    /// <summary>
    /// 回血Buff
    /// </summary>
    public byte HealBuff { get { return ProtoManager.GetBitValue(BuffMask, 0, 1); } set { ProtoManager.SetBitValue(ref BuffMask, value, 0, 1); } }
    /// <summary>
    /// 射速Buff
    /// </summary>
    public byte CoolBuff { get { return ProtoManager.GetBitValue(BuffMask, 1, 1); } set { ProtoManager.SetBitValue(ref BuffMask, value, 1, 1); } }
    /// <summary>
    /// 防御Buff
    /// </summary>
    public byte DefenceBuff { get { return ProtoManager.GetBitValue(BuffMask, 2, 1); } set { ProtoManager.SetBitValue(ref BuffMask, value, 2, 1); } }
    /// <summary>
    /// 攻击Buff
    /// </summary>
    public byte AttackBuff { get { return ProtoManager.GetBitValue(BuffMask, 3, 1); } set { ProtoManager.SetBitValue(ref BuffMask, value, 3, 1); } }
}

/// <summary>
/// 空中机器能量状态
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuAreialEnergy
{
    /// <summary>
    /// Frame of 4 bytes: comdid, energy mask, remaining count.
    /// </summary>
    public ushort comdid;
    /// <summary>
    /// 可使用mask标记
    /// </summary>
    public byte Energy;
    /// <summary>
    /// 剩余可用次数
    /// </summary>
    public byte RemainTime;
}


/// <summary>
/// 机器人受伤后续
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuRobotHurt
{
    /// <summary>
    /// Frame of 3 bytes. One byte packs the armour id and the hurt type.
    /// </summary>
    public ushort comdid;
    /// <summary>
    /// Armour id in bits 0-3 and hurt type in bits 4-7, each 0-15.
    /// </summary>
    public byte inner;
    ///装甲id
    public byte armor { get { return ProtoManager.GetBitValue(inner, 0, 4); } set { ProtoManager.SetBitValue(ref inner, value , 0, 4); } }
    ///受伤类型
    public byte hurttype { get { return ProtoManager.GetBitValue(inner, 4, 4); } set { ProtoManager.SetBitValue(ref inner, value, 4, 4); } }
}

/// <summary>
/// 小车射击数据
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class StuRobotShoot
{
    /// <summary>
    /// Frame of 5 bytes, one byte for each of type, rate and speed.
    /// </summary>
    public ushort comdid;
    /// <summary>
    /// 弹丸类型
    /// </summary>
    public byte bullttype;
    /// <summary>
    /// 射频
    /// </summary>
    public byte rate;
    /// <summary>
    /// 射速
    /// </summary>
    public byte speed;
}


/// <summary>
/// Second id-to-type table, kept apart from ProtoDef. It has its own array and a bound of 300.
/// </summary>
public static class PublicProtoDef
{

    #region cmd

    /// <summary>
    /// Ids 0x101 (257) and 0x102 (258) are the only ones registered, both below this bound.
    /// </summary>
    public const int MAX_PROTOID = 300;

    /// <summary>
    /// Allocated lazily by DefType for the same static-initialiser ordering reason as in ProtoDef.
    /// </summary>
    static Type[] typeArr;
    /// <summary>
    /// Returns null for ids out of range or not registered.
    /// </summary>
    public static Type GetType(int id)
    {
        if (id >= 0 && id < MAX_PROTOID)
            return typeArr[id];
        else
            return null;
    }

    /// <summary>
    /// Out-of-range ids are only logged and still returned, the same as in ProtoDef.DefType.
    /// </summary>
    static int DefType(int id, Type type)
    {
        if (typeArr == null)
        {
            typeArr = new Type[MAX_PROTOID];
        }
        try
        {
            typeArr[id] = type;
        }
        catch (Exception e) { Utility.PrintException(e); }
        return id;
    }
    /// <summary>
    /// 机器人 到PC端 请求握手。
    /// </summary>
    public static ushort Communitaion_ClintToStudentPC = (ushort)DefType(0x101, typeof(RobotCommunicationReq));

    /// <summary>
    /// 机器人间通信确认
    /// </summary>
    public static ushort Communication_StudentPCToClient = (ushort)DefType(0x102, typeof(RobotCommunicationReq));
    #endregion
}



#region 公用结构体
/// <summary>
/// 通信协议头
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class CommunicationHead
{
    /// <summary>
    /// 协议起始标记
    /// </summary>
    public byte prefix;
    /// <summary>
    /// 协议号
    /// </summary>
    public UInt16 protoid;
    /// <summary>
    /// 协议后的数据包长度
    /// </summary>
    public UInt16 datalen;
}

/// <summary>
/// Frame header, 5 bytes with Pack = 1: sof 1, datalen 2, seq 1, crc8 1.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class FrameHeader
{
    /// <summary>
    /// Start-of-frame byte.
    /// </summary>
    public byte sof;
    /// <summary>
    /// Length of the data that follows the header.
    /// </summary>
    public UInt16 datalen;
    /// <summary>
    /// Sequence number; being one byte, it wraps after 255.
    /// </summary>
    public byte seq;
    /// <summary>
    /// One-byte check value for the header.
    /// </summary>
    public byte crc8;
}

/// <summary>
/// Codes for the connection kind, followed by codes for team side. The two groups reuse the values
/// 1 and 2, so the context decides which one is meant.
/// </summary>
public class CommunicationType
{
   /// <summary>
   /// Connection kind codes 1-4.
   /// </summary>
   public const byte Robot = 1;
   /// <summary>
   /// Client connection.
   /// </summary>
   public const byte Client = 2;
   /// <summary>
   /// Supply station connection.
   /// </summary>
   public const byte Supply = 3;
   /// <summary>
   /// Student PC connection.
   /// </summary>
   public const byte StudentPC = 4;

   /// <summary>
   /// 无敌方
   /// </summary>
   public const byte None = 0;
   /// <summary>
   /// 红色方
   /// </summary>
   public const byte Red = 1;
   /// <summary>
   /// 蓝色方
   /// </summary>
   public const byte Blue = 2;
   /// <summary>
   /// 所有方
   /// </summary>
   public const byte TeamAll = 0xff;


}

/// <summary>
/// 所有发包的userid
/// </summary>
public class StuComUserID
{
    /// <summary>
    /// 红色方自己
    /// </summary>
    public const int ROBOT_RED1 = 1;
    /// <summary>
    /// 红色方自己
    /// </summary>
    public const int ROBOT_RED2 = 2;
    /// <summary>
    /// 红色方自己
    /// </summary>
    public const int ROBOT_RED3 = 3;
    /// <summary>
    /// 红色方自己
    /// </summary>
    public const int ROBOT_RED4 = 4;
    /// <summary>
    /// 红色方自己
    /// </summary>
    public const int ROBOT_RED5 = 5;
    /// <summary>
    /// 红色方自己
    /// </summary>
    public const int ROBOT_RED6 = 6;
    /// <summary>
    /// 红色方自己
    /// </summary>
    public const int ROBOT_RED7 = 7;
    /// <summary>
    /// 蓝色方自己
    /// </summary>
    public const int ROBOT_BLUE1 = 11;
    /// <summary>
    /// 蓝色方自己
    /// </summary>
    public const int ROBOT_BLUE2 = 12;
    /// <summary>
    /// 蓝色方自己
    /// </summary>
    public const int ROBOT_BLUE3 = 13;
    /// <summary>
    /// 蓝色方自己
    /// </summary>
    public const int ROBOT_BLUE4 = 14;
    /// <summary>
    /// 蓝色方自己
    /// </summary>
    public const int ROBOT_BLUE5 = 15;
    /// <summary>
    /// 蓝色方自己
    /// </summary>
    public const int ROBOT_BLUE6 = 16;
    /// <summary>
    /// 蓝色方自己
    /// </summary>
    public const int ROBOT_BLUE7 = 17;

    /// <summary>
    /// 客户端红色方自己
    /// </summary>
    public const int CLIENT_RED1 = 0x0101;
    /// <summary>
    /// 客户端红色方自己
    /// </summary>
    public const int CLIENT_RED2 = 0x0102;
    /// <summary>
    /// 客户端红色方自己
    /// </summary>
    public const int CLIENT_RED3 = 0x0103;
    /// <summary>
    /// 客户端红色方自己
    /// </summary>
    public const int CLIENT_RED4 = 0x0104;
    /// <summary>
    /// 客户端红色方自己
    /// </summary>
    public const int CLIENT_RED5 = 0x0105;
    /// <summary>
    /// 客户端红色方自己
    /// </summary>
    public const int CLIENT_RED6 = 0x0106;
    /// <summary>
    /// 客户端红色方自己
    /// </summary>
    public const int CLIENT_RED7 = 0x0107;
    /// <summary>
    /// 客户端蓝色方自己
    /// </summary>
    public const int CLIENT_BLUE1 = 0x0111;
    /// <summary>
    /// 客户端蓝色方自己
    /// </summary>
    public const int CLIENT_BLUE2 = 0x0112;
    /// <summary>
    /// 客户端蓝色方自己
    /// </summary>
    public const int CLIENT_BLUE3 = 0x0113;
    /// <summary>
    /// 客户端蓝色方自己
    /// </summary>
    public const int CLIENT_BLUE4 = 0x0114;
    /// <summary>
    /// 客户端蓝色方自己
    /// </summary>
    public const int CLIENT_BLUE5 = 0x0115;
    /// <summary>
    /// 客户端蓝色方自己
    /// </summary>
    public const int CLIENT_BLUE6 = 0x0116;
    /// <summary>
    /// 客户端蓝色方自己
    /// </summary>
    public const int CLIENT_BLUE7 = 0x0117;


  

    /// <summary>
    /// 红色方自己
    /// </summary>
    public const int STUPC_RED1 = 0x0201;
    /// <summary>
    /// 红色方自己
    /// </summary>
    public const int STUPC_RED2 = 0x0202;
    /// <summary>
    /// 红色方自己
    /// </summary>
    public const int STUPC_RED3 = 0x0203;
    /// <summary>
    /// 红色方自己
    /// </summary>
    public const int STUPC_RED4 = 0x0204;
    /// <summary>
    /// 红色方自己
    /// </summary>
    public const int STUPC_RED5 = 0x0205;
    /// <summary>
    /// 红色方自己
    /// </summary>
    public const int STUPC_RED6 = 0x0206;
    /// <summary>
    /// 红色方自己
    /// </summary>
    public const int STUPC_RED7 = 0x0207;

    /// <summary>
    /// Blue student PCs are 0x0211-0x0217, red plus 0x10. This is the same scheme as robots (1-7
    /// and 11-17) and clients (0x01xx).
    /// </summary>
    public const int STUPC_BLUE1 = 0x0211;
    /// <summary>
    /// 蓝色方自己
    /// </summary>
    public const int STUPC_BLUE2 = 0x0212;
    /// <summary>
    /// 蓝色方自己
    /// </summary>
    public const int STUPC_BLUE3 = 0x0213;
    /// <summary>
    /// 蓝色方自己
    /// </summary>
    public const int STUPC_BLUE4 = 0x0214;
    /// <summary>
    /// 蓝色方自己
    /// </summary>
    public const int STUPC_BLUE5 = 0x0215;
    /// <summary>
    /// 蓝色方自己
    /// </summary>
    public const int STUPC_BLUE6 = 0x0216;
    /// <summary>
    /// 蓝色方自己
    /// </summary>
    public const int STUPC_BLUE7 = 0x0217;
    
 }

/// <summary>
/// 携带者
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class HeartbeatWithStudentPC
{

}

/// <summary>
/// 通信请求
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class RobotCommunicationReq
{ 
    /**
     * @brief: 机器人间交互信息
     */
    public UInt16 cmdid;
    /*
    * @brief: 命令字 
    */
    public UInt16 dataid;

    /**
     * @brief: 发送方 
     */
    public UInt16 senderid;
    /**
     * @brief: 接收方 
     */
    public UInt16 receiverid;
}
#endregion
