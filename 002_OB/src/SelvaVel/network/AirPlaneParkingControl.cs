/*
 * Lays out two bytes, a control byte then a state byte, sequentially without padding.
 */
using DotNetty.Transport.Channels;
using System.Runtime.InteropServices;

namespace selvavel.network
{
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public class AirPlaneParkingControl
    {
        public byte ctrl;
        public byte state;
    }
}
