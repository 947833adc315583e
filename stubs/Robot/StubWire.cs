// Part of the robot and field-device stand-ins (stubs/Robot, stubs/Device): the UDP side of the server's robot
// protocol on 127.0.0.1, done with the server's own codecs (ProtoV3Encoder/Decoder, ProtoV1Encoder/Decoder,
// ProtoDecoderSelection) and structs, plus a printer for the messages.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using DotNetty.Buffers;
using DrateLio.Protocol;

public static class StubWire
{
    public static IPEndPoint Server = new IPEndPoint(IPAddress.Loopback, GateManager.UDP_PORT_ROBOT);

    // Filled once by the type's initializer, before any thread can read it.
    private static readonly Dictionary<int, string> m_names = ProtoNames();

    private static Dictionary<int, string> ProtoNames()
    {
        Dictionary<int, string> names = new Dictionary<int, string>();
        foreach (FieldInfo f in typeof(ProtoDef).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            if (f.FieldType == typeof(int) && !f.IsLiteral && !names.ContainsKey((int)f.GetValue(null)))
            {
                names[(int)f.GetValue(null)] = f.Name;
            }
        }
        return names;
    }

    public static string ProtoName(int id)
    {
        string name;
        return m_names.TryGetValue(id, out name) ? name : "?";
    }

    /// <summary>
    /// Encodes proto as sent by userid (V3, or V1 asking for an ack) and sends it to the server. An unprinted send
    /// (a device's periodic push) asks for no ack.
    /// </summary>
    public static void Send(UdpClient udp, int userid, int protoid, object proto, bool v1, bool print = true)
    {
        SendProtoEvent sev = new SendProtoEvent(protoid, userid);
        sev.proto = proto;
        IByteBuffer buf;
        if (v1)
        {
            // The V1 encoder numbers its packets through the server's Retransmis, a gate-service object: a gate
            // service that never runs is registered for it.
            if (BaseService.Find(Const.GateService) == null)
            {
                ServiceManager.Instance.AddService(Const.GateService, new GateService());
            }
            ushort seq = 0;
            sev.bUDPReliable = print;
            buf = ProtoV1Encoder.Encode(sev, ref seq);
        }
        else
        {
            buf = ProtoV3Encoder.Encode(sev);
        }
        SendBuffer(udp, buf);
        if (print)
        {
            Console.WriteLine("-> [{0}] {1} {2} {3}", userid, protoid, ProtoName(protoid), Dump(proto));
        }
    }

    public static void SendBuffer(UdpClient udp, IByteBuffer buf)
    {
        byte[] bytes = new byte[buf.ReadableBytes];
        buf.ReadBytes(bytes);
        udp.Send(bytes, bytes.Length, Server);
    }

    /// <summary>
    /// Decodes one datagram and prints it. A V1 packet that asks for an ack is acked; an ack itself is printed
    /// and gives null.
    /// </summary>
    public static RecvProtoEvent Receive(UdpClient udp)
    {
        IPEndPoint from = null;
        byte[] data = udp.Receive(ref from);
        IByteBuffer buf = Unpooled.WrappedBuffer(data);
        DecoderSelecType type = ProtoDecoderSelection.DecoderSelection(buf);
        RecvProtoEvent ev = null;
        if (type == DecoderSelecType.V3_Decoder)
        {
            ev = ProtoV3Decoder.Decode(buf);
        }
        else if (type == DecoderSelecType.V1_Decoder)
        {
            ev = ProtoV1Decoder.Decode(buf);
        }
        if (ev == null)
        {
            int headerLen = ProtoManager.GetV3HeaderLen();
            ProtoV3Header header = data.Length >= headerLen + 2 ? (ProtoV3Header)ProtoManager.BytesToStruct(data, 0, typeof(ProtoV3Header)) : null;
            Console.WriteLine("<- {0} bytes not decoded ({1}, robot protocol id 0x{2:X}, body {3})", data.Length, type,
                header != null ? header.protoid : 0,
                header != null ? BitConverter.ToString(data, headerLen, data.Length - headerLen - 2) : "");
            return null;
        }

        ProtoV1Header v1 = ev.header as ProtoV1Header;
        if (v1 != null && v1.pack_type == 1)
        {
            Console.WriteLine("<- [{0}] ack of seq {1} ({2})", ev.userid, ev.proto, ProtoName(ev.id));
            return null;
        }
        Console.WriteLine("<- [{0}] {1} {2} {3}", ev.userid, ev.id, ProtoName(ev.id), Dump(ev.proto));
        if (v1 != null && v1.ack_type == 1)
        {
            SendBuffer(udp, ProtoV1Encoder.ACKEncode(ev));
            Console.WriteLine("-> [{0}] ack of seq {1}", ev.userid, v1.seqnum);
        }
        return ev;
    }

    public static string Dump(object o)
    {
        if (o == null)
        {
            return "{}";
        }
        Type t = o.GetType();
        if (t.IsPrimitive || t.IsEnum || o is string)
        {
            return o.ToString();
        }
        Array arr = o as Array;
        if (arr != null)
        {
            List<string> items = new List<string>();
            for (int i = 0; i < arr.Length && i < 8; i++)
            {
                items.Add(Dump(arr.GetValue(i)));
            }
            return "[" + string.Join(",", items) + (arr.Length > 8 ? ",...(" + arr.Length + ")" : "") + "]";
        }
        List<string> parts = new List<string>();
        foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            parts.Add(f.Name + "=" + Dump(f.GetValue(o)));
        }
        foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            if (p.GetIndexParameters().Length == 0)
            {
                parts.Add(p.Name + "=" + Dump(p.GetValue(o)));
            }
        }
        return "{" + string.Join(" ", parts) + "}";
    }
}
