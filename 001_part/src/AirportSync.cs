/*
 * Packed 16-byte airport record under event id 211; errorArr marshals as exactly 8 inline bytes
 * after errorType.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class AirportSync
{
    public byte planeId;
    public byte connect;
    public byte state;
    public float energy;
    public byte errorType;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public byte[] errorArr;
}
