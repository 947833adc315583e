/*
 * A type with no fields, registered under event id 132, so only the id carries the event.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class GameFinish
{
}
