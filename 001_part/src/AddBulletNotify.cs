/*
 * A single 4-byte int payload, registered under event id 133.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class AddBulletNotify
{
    public int MagazineUserId;
}
