/*
 * Builds a V3 frame for a query with sequence number 0. The frame is a fixed header carrying the
 * command id mapped from the protocol id, then the serialized payload, then a little-endian CRC16
 * over header and payload.
 */
using System;
using DotNetty.Buffers;

public static class ProtoV3QueryEncoder
{
    public static IByteBuffer Encode(SendProtoEvent ev)
    {
        if (ev == null) return null;

        IByteBuffer buffer = Unpooled.Buffer();
        byte[] headerBytes = null;
        byte[] databytes = ProtoManager.StructToBytes(ev.proto);

        int headerLen = ProtoManager.GetV3HeaderLen();
        int len = 0;
        if (databytes != null)
        {
            len = databytes.Length;
        }

        //协议头

        ProtoV3Header header = new ProtoV3Header();
        header.flag = 90;
        header.datalen = (ushort)len;
        header.seqnum = 0;//query don't has sequence id
        header.robot.type = 0xFF;
        header.robot.id = 0xFF;
        header.receiver.type = 0xFF;
        header.receiver.id = 0xFF;
        header.sender.type = 0x80;
        header.sender.id = 0;
        header.protoid = ((ushort)RobotProtoIDConvertor.GetRobotCmdID(ev.protoid));
        header.crc8 = 0;

        headerBytes = ProtoManager.StructToBytes(header);
        // CRC8 covers every header byte before the last, and the last byte holds the checksum.
        headerBytes[headerLen - 1] = CRCCheck.GetCRC8(headerBytes, 0, headerLen - 1);

        buffer = buffer.WithOrder(ByteOrder.LittleEndian);

        int index = buffer.WriterIndex;

        if (headerBytes != null)
            buffer.WriteBytes(headerBytes);
        if (databytes != null)
            buffer.WriteBytes(databytes);

        // The CRC16 starts at the writer position taken before the header, so it spans headerLen +
        // len bytes; a 10-byte payload gives a frame of headerLen + 12 bytes.
        ushort crc16 = CRCCheck.GetCRC16(buffer.Array, buffer.ArrayOffset + index, headerLen + len);
        buffer.WriteUnsignedShortLE(crc16);

        return buffer;
    }
}
