/*
 * A fixed 128-byte command buffer, registered under event id 103.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class GameMangerCommand
{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=128)]
	public byte[] cmd;
}
