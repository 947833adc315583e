/*
 * Two packed bytes, the robot that died and the robot that hit it; registered under event id 124.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class first_blood
{
    public byte diedRobotID;
    public byte smoteRobotID;
}
