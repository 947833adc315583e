/*
 * Same fixed 16-character name layout as the login request; registered under event id 162.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class AILogoutReq
{
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst=16)]
	public string AI_name;
}
