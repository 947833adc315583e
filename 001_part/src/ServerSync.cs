/*
 * Two time floats, then inline arrays of exactly 2 TeamInfo and 16 RobotSyncData entries;
 * registered under event id 121.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class ServerSync
{
	public float passTime;
    public float leftTime;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=2)]
        public TeamInfo[] teaminfo;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public RobotSyncData[] robotsSyncData;
}
