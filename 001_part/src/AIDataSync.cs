/*
 * Packed 16-byte layout, two ushorts then three floats, registered under event id 164.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class AIDataSync
{
	public ushort robot_id;
	public ushort robot_hp;
	public float x,y,z;
}
