/*
 * Packed 15-byte layout (2 + 1 + 12, no padding between fields), registered under event id 163.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class AICtrlReq
{
	 public ushort custom_cmd;
     public byte robots_id;
     public float x, y, z;
}
