/*
 * Packed 18-byte layout; with Pack=1 the ints after curStatus sit unaligned. Registered under
 * event id 137.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class AirplaneStatusNotify
{
    public int curEnery;
    public byte curStatus;
    public int curAttackBullets;
    public int curShoorTime;
    public int fixShootTime;
    public byte robotid;
}
