/*
 * The name marshals into a fixed 16-character field; registered under event id 161.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class AILoginReq
{
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=16)]
	public string AI_name;
}
