/*
 * Two packed bytes selecting a plane and its state; registered under event id 212.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class AirportControl_ChangeState
{
    public byte planeId;
    public byte state;
}
