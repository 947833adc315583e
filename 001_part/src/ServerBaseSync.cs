/*
 * Exactly 16 inline RobotBaseDataSync entries; registered under event id 142.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class ServerBaseSync
{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=16)]
        public RobotBaseDataSync[] robotsBaseSyncData;
}
