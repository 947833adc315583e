/*
 * Packed 64-byte supply status record under event id 158. The first 24 bytes hold counts and state
 * bytes, with bulletLeakNum unaligned at offset 18. Two fixed 20-byte arrays of error codes and
 * robot ids follow.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class SupplyStatusSync
{
    public byte supplyId;
    public byte connect;
    public byte usableBox;
    public byte usedBox;
    public int  usableBullets;
    public int  usedBullets;
    public int nextaddBullets;
    public byte makeFreedBox;
    public byte curFreedBox;
    public uint bulletLeakNum;
    public byte state;
    
    public byte errortype;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public byte[] errorCodeArr;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public byte[] rfid_robotIdArr;
}
