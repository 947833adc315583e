using RMProto;
using System.Runtime.InteropServices;

/// <summary>
/// 地面机器人同步
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AirportSync
{
    /// <summary>
    /// 飞机ID
    /// </summary>
    public byte planeId;

    /// <summary>
    ///是否联机 0未连接 1连接 2在线	
    /// </summary>
    public byte connect;

    /// <summary>
    ///飞机状态
    /// </summary>
    public byte state;

    /// <summary>
    /// 电量
    /// </summary>
    public float energy;

    public byte errorType;
    /// <summary>
    /// Marshaled as exactly eight bytes.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public byte[] errorArr;
}

/// <summary>
/// Pack = 1 leaves no padding, so field order and types fix the byte layout; reordering changes the
/// record.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AirplaneStatusNotify
{
    public int curEnery;
    //机器人状态 byte RMProto.AirplaneStatus
    public byte curStatus;
    public int curAttackBullets;
    public int curShoorTime;
    public int fixShootTime;
    public byte robotid;
}
