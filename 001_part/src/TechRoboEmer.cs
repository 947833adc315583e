/*
 * A single 2-byte robot id, registered under event id 167.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class TechRoboEmer
{
	public ushort robot_id;
}
