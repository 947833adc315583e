/*
 * Ten packed bytes under event id 215: an id, then connect, state and error bytes for lift1, lift2
 * and flycat.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class SafetySync
{
    public byte id;
    public byte lift1Connect;
    public byte lift2Connect;
    public byte  flycatConnect;
    public byte   lift1State;
    public byte   lift2State;
    public byte flycatState;
    public byte lift1Error;
    public byte lift2Error;
    public byte catError;
}
