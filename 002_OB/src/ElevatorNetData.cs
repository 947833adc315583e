/*
 * Holds nine state bytes, elevator_0 through elevator_8, each marked SyncVar(0) and starting at
 * zero.
 */
using System;

public class ElevatorNetData : ReflectData
{
    /// <summary>
    /// Only the index in each field name tells the nine elevators apart; no array is used.
    /// </summary>
    [SyncVar(0)]
    public Byte elevator_0 = 0;

    [SyncVar(0)]
    public Byte elevator_1 = 0;

    [SyncVar(0)]
    public Byte elevator_2 = 0;

    [SyncVar(0)]
    public Byte elevator_3 = 0;

    [SyncVar(0)]
    public Byte elevator_4 = 0;

    [SyncVar(0)]
    public Byte elevator_5 = 0;

    [SyncVar(0)]
    public Byte elevator_6 = 0;

    [SyncVar(0)]
    public Byte elevator_7 = 0;

    [SyncVar(0)]
    public Byte elevator_8 = 0;
}
