using System;

/// <summary>
/// Supply box counts and states, each a single byte.
/// </summary>
public class SupplyNetData : ReflectData
{
    [SyncVar(0)]
    public Byte totalBoxNum;

    [SyncVar(0)]
    public Byte reloadEnable;

    [SyncVar(0)]
    public Byte freedBoxNum;

    [SyncVar(0)]
    public Byte exportState;
}
