/*
 * Twelve one-byte fields, so the packed layout is exactly 12 bytes with no padding; registered
 * under event id 205.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class RuneSync
{
    public byte runeId;
    public byte connect;
    public byte state;
    public byte round;
    public byte time;
    public byte error;
    public byte armor0;
    public byte armor1;
    public byte armor2;
    public byte armor3;
    public byte armor4;
    public byte motor;
}
