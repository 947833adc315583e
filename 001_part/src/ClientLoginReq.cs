/*
 * Packed 21-byte layout: a 16-byte raw name array, a uint version and a one-byte user id.
 * Registered under event id 101.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class ClientLoginReq
{
	[MarshalAs(UnmanagedType.ByValArray, SizeConst=16)]
	public byte[] client_name;
    public uint client_version;
    public byte user_id;
}
