// Stand-in for the outside ServerLog and ServerMap programs, which the game server feeds over UDP
// (GateManager: log on 62103, map on 62104). Built twice, as ServerLog and as ServerMap; the port comes
// from the program's name, or from the first argument. It prints one line per datagram read from the
// 0xF1 ProtoClientHeader (prefix, receiver_id, sender_id, protoid, datalen; little-endian, packed).
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

public static class UdpPrinter
{
    public static void Main(string[] args)
    {
        string name = Assembly.GetEntryAssembly().GetName().Name;
        int port = args.Length > 0 ? int.Parse(args[0]) : name == "ServerMap" ? 62104 : 62103;
        using UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
        Console.WriteLine($"{name} listening on 127.0.0.1:{port}");
        while (true)
        {
            IPEndPoint from = null;
            byte[] data = udp.Receive(ref from);
            if (data.Length < 7 || data[0] != 0xF1)
            {
                Console.WriteLine($"{from} {data.Length} bytes, no 0xF1 header");
                continue;
            }
            Console.WriteLine($"{from} sender {data[2]} receiver {data[1]} protoid 0x{BitConverter.ToUInt16(data, 3):X4} datalen {BitConverter.ToUInt16(data, 5)}");
        }
    }
}
