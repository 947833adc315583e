/*
 * Packs a SendProtoEvent into the simulator wire format: a 2-byte length, a 2-byte protocol id,
 * then the protobuf payload. The length counts the id plus the payload.
 */
using DotNetty.Buffers;
using Google.Protobuf;
using System;
using System.Text;
using System.Net.Sockets;

public static class ProtoSimulatorEncoder
{
    /// <summary>
    /// 编码SendProtoEvent
    /// </summary>
    /// <param name="ev"></param>
    public static IByteBuffer Encode(SendProtoEvent ev )
    {
        if (ev == null)
            return null;

        IByteBuffer buf = Unpooled.Buffer();//动态缓冲区

       
        byte[] protoBytes = ProtobufConverter.Serializes((IMessage)ev.proto);//数据块

        // An oversized payload is logged and no buffer is returned.
        if (protoBytes.Length > 65535)
        {
            Shell.LogErrorOnConsole("模拟器包长度过长");
            return null;
        }


        //注意一下模拟器的协议组织：len len pl pl proto，其中len代表长度，pl代表协议号
        ushort len = (ushort)(protoBytes.Length + 2);
        byte[] lenB   = BitConverter.GetBytes(len);//数据块长度
        byte[] protoB = BitConverter.GetBytes((ushort)ev.protoid);
        // For example, a 10-byte payload gives len 12 and a 14-byte array, with the length at
        // offset 0, the protocol id at 2 and the payload from 4.
        byte[] res_arr = new byte[len+2];

        System.Array.Copy(lenB, 0, res_arr, 0, lenB.Length);
        System.Array.Copy(protoB, 0, res_arr, 2, protoB.Length);
        System.Array.Copy(protoBytes, 0, res_arr, 4, protoBytes.Length);


        buf = buf.WithOrder(ByteOrder.LittleEndian);
        if (res_arr != null)
            buf.WriteBytes(res_arr);

        return buf;//字节缓冲
    }

}
