/*
 * Two packed bytes, a rune id and its new state; registered under event id 207.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class RuneStateChangeNotify
{
    public byte runeId;
    public byte state;
}
