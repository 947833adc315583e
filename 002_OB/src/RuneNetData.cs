/*
 * Holds energy rune state: five numbered groups (0 to 4), each with armor and arm colour ints, an
 * effect byte and an Int16 extra value. After these come control mode, rotation speed and position
 * fields, all SyncVar(0), plus an x rotation angle.
 */
using System;

public class RuneNetData : ReflectData
{
    [SyncVar(0)]
    public int armor0_color;

    [SyncVar(0)]
    public int arm0_color;

    [SyncVar(0)]
    public Byte effect0;

    [SyncVar(0)]
    public Int16 ext_var0;

    [SyncVar(0)]
    public int armor1_color;

    [SyncVar(0)]
    public int arm1_color;

    [SyncVar(0)]
    public Byte effect1;

    [SyncVar(0)]
    public Int16 ext_var1;

    [SyncVar(0)]
    public int armor2_color;

    [SyncVar(0)]
    public int arm2_color;

    [SyncVar(0)]
    public Byte effect2;

    [SyncVar(0)]
    public Int16 ext_var2;

    [SyncVar(0)]
    public int armor3_color;

    [SyncVar(0)]
    public int arm3_color;

    [SyncVar(0)]
    public Byte effect3;

    [SyncVar(0)]
    public Int16 ext_var3;

    [SyncVar(0)]
    public int armor4_color;

    [SyncVar(0)]
    public int arm4_color;

    [SyncVar(0)]
    public Byte effect4;

    [SyncVar(0)]
    public Int16 ext_var4;

    [SyncVar(0)]
    public Int16 ctl_mode;

    [SyncVar(0)]
    public Int16 rotate_speed;

    [SyncVar(0)]
    public Int16 pos_deg;

    /// <summary>
    /// The only field given SyncVar(100) rather than SyncVar(0).
    /// </summary>
    [SyncVar(100)]
    public float xRotationAngle;
}
