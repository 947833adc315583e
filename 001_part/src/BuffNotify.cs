/*
 * Three packed bytes naming an action, a buff and a robot; registered under event id 128.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class BuffNotify
{
    public byte excute;
    public byte buffid;
    public byte robotUserid;
}
