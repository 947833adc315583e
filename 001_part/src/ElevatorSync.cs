/*
 * One connect byte followed inline by an ElevatorReport; registered under event id 208.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class ElevatorSync
{
    public byte connect;
    public ElevatorReport report;
}
