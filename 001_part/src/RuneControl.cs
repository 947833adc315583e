/*
 * Two packed bytes, a rune id and a control type; registered under event id 206.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class RuneControl
{
    public byte runeId;
    public byte controlType;
}
