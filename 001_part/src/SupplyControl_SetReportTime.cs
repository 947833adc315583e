/*
 * Pairs a supply id with an int time in a packed 5-byte layout.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class SupplyControl_SetReportTime
{
    public byte supplyId;
    public int time;
}
