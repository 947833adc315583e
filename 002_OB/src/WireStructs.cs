using System;
using System.Runtime.InteropServices;

/// <summary>
/// Armour life report of one armour plate (AmorLifeReq). Sent to a robot with amorId 255 it asks
/// for every plate. sum_check is the total hit count.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AmorLife
{
    public byte amorId;
    public float amor_life;
    public UInt32 bullet_count;
    public UInt32 golf_count;
    public UInt32 collision_count;
    public UInt32 sum_check;
}

/// <summary>
/// An armour life report passed on to ServerUI (AmorLifeNotify).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AmorLifeNotify
{
    public byte amorId;
    public float amor_life;
    public UInt32 bullet_count;
    public UInt32 golf_count;
    public UInt32 collision_count;
}

/// <summary>
/// Online state (ClientStatus) of the twelve player clients: red 1-6, then blue 1-6.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AllClientStatusSync
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
    public byte[] status;
}

/// <summary>
/// A hit on the big attack rune, naming the rune buff hit.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AttackRuneHitReq
{
    public byte AttackBuffID;
}

/// <summary>
/// State of one attack rune: its logic state (ATTACKRUNE_LOGIC_STATE), whether it is online, the
/// robot and team that hold it, its round, the seconds left on its aura and its error code.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AttackRuneStatus
{
    public byte status;
    public byte online;
    public byte robotID;
    public byte teamid;
    public byte round;
    public UInt16 remainTime;
    public byte errorCode;
}

/// <summary>
/// Both attack runes, sent to clients at 10 Hz (RuneSyncAck).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AttackRuneStatusSyncData
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public AttackRuneStatus[] attackRuneStatus;
}

/// <summary>
/// A base's defence changed: baseid is the base robot, defenceType its defence in percent (100 or
/// 50).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct BaseDefenceNotify
{
    public byte baseid;
    public byte defenceType;
}
