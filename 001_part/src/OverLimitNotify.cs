/*
 * Packed 5-byte layout, a type byte then an unaligned float; registered under event id 126.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class OverLimitNotify
{
    public byte type;
    public float value;
}
