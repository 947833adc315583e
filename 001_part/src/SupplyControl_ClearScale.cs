/*
 * A single supply id byte, registered under event id 204.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class SupplyControl_ClearScale
{
    public byte supplyId;
}
