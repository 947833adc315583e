/*
 * Packed 6-byte layout: supply id, client id and a bullet count. Registered under event id 202.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class SupplyControl_FreedBullets
{
    public byte supplyId;
    public byte clientId;
    public int bulletsNum;
}
