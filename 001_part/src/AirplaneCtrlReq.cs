/*
 * Two packed bytes, a robot id and a control code; registered under event id 138.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class AirplaneCtrlReq
{
    public byte robotid;
    public byte controlCode;
}
