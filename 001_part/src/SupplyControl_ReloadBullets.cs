/*
 * Two packed bytes, a supply id and a command; registered under event id 200.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class SupplyControl_ReloadBullets
{
    public byte supplyId;
    public byte command;
}
