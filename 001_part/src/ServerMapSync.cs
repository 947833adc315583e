/*
 * A float and an anchor mask byte, then exactly 16 inline RobotMapData entries; registered under
 * event id 154.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class ServerMapSync
{
    public float yaw_offset;
    public byte anchor_mask;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public RobotMapData[] MapData;
}
