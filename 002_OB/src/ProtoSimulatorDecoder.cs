/*
 * Takes one simulator packet from a DotNetty buffer and builds a RecvProtoEvent with a
 * deserialized protobuf body. A frame is a little-endian 2-byte length followed by that many
 * bytes: a 2-byte protocol id, then the payload.
 */
using System;
using System.Net.Sockets;
using DotNetty.Buffers;
/// <summary>
/// 仅用于模拟器通讯，编解码器
/// </summary>
public static class ProtoSimulatorDecoder
{
    /// <summary>
   /// 解析byte数据
   /// </summary>
   /// <param name="input">Byte数据</param>
   /// <returns></returns>
    public  static RecvProtoEvent Decode(IByteBuffer input)
    {
        input = input.WithOrder(ByteOrder.LittleEndian);
        input.MarkReaderIndex(); //标记完成解码的数据情况
        if (input.ReadableBytes < 2) //长度字段不完整
            return null;

        // The length is peeked without moving the reader index, so an incomplete frame leaves the
        // buffer as it was for the next call. For example, a length of 10 needs 12 readable bytes.
        int len = input.GetUnsignedShortLE(input.ReaderIndex);

        if (input.ReadableBytes < len + 2) //不满足包体
            return null;

        if (len < 2) //包体不足以容纳协议号
        {
            input.SkipBytes(len + 2);
            Shell.LogErrorOnConsole("Simulator packet length invalid.");
            return null;
        }

        input.SkipBytes(2);//跳过数据长度字段
        int protoid = input.ReadUnsignedShortLE();


        RecvProtoEvent recvEvent = new RecvProtoEvent(protoid, -1);
        recvEvent.header = null;

        byte[] dataBytes = new byte[len - 2];

        input.ReadBytes(dataBytes, 0, dataBytes.Length);

        Type protoType = ProtoDef.GetType(protoid);

        object recvProto = null;
        // An unknown protocol id or a failed deserialization leaves proto null; the event is still
        // returned after the error log.
        if (protoType != null)
            recvProto = ProtobufConverter.Deserialize(dataBytes, protoType);

        if (recvProto == null)
		{
            Shell.LogErrorOnConsole("Protobuf.Deserialize Error.");
		}
        recvEvent.proto = recvProto; //等同于业务协议解析结果

        return recvEvent;
    }

}
