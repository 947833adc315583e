/*
 * Holds a base station's status byte and health percentage, both marked SyncVar(0).
 */
using System;

public class BaseStationNetData : ReflectData
{
    [SyncVar(0)]
    public Byte baseStatus;

    [SyncVar(0)]
    public float baseHpPercent;
}
