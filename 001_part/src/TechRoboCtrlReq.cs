/*
 * Same packed 15-byte layout as the AI control request; registered under event id 166.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class TechRoboCtrlReq
{
	 public ushort custom_cmd;
     public byte robots_id;
     public float x, y, z;
}
