/*
 * A single result byte, registered under event id 157.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class GameResultUploadToGameSys
{
    public byte result;
}
