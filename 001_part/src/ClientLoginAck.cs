/*
 * A single 4-byte unsigned result code, registered under event id 102.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class ClientLoginAck
{
    public uint result;
}
