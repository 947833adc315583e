/*
 * Death record under event id 129; by default bool marshals as a 4-byte BOOL.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class RobotDeathNotify
{
    public byte robotid_death;
    public byte robotid_killer;
    public byte deathReason;
    public bool bFirstBlood;
}
