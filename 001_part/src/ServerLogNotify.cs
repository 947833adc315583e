/*
 * Packed 273-byte log record under event id 152; the const size is not a field, so it adds nothing
 * to the layout.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class ServerLogNotify
{
    public byte colorID;      //0--red  1--blue
    public const int size = 256;
    public float time;
    public int logType;
    public int subTypeId;
    public int logmode;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] log;
}
