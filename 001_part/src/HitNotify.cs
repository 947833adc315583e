/*
 * Three packed bytes: robot, hit type and armor number. Registered under event id 123.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class HitNotify
{
    public byte robotId;
    public byte onHitType;
    public byte armorNumber;
}
