/*
 * Turns a send event into a robot-protocol frame: header, payload, then a little-endian CRC16 over
 * both, the same layout ProtoV3Decoder checks. After the struct is serialized, the header's last
 * byte is filled with a CRC8 of the bytes before it. A 5-byte payload gives a frame of headerLen +
 * 7 bytes.
 */
using System;
using DotNetty.Buffers;

public static class ProtoV3Encoder
{
    /// <summary>
    /// 将事件编码为网络协议
    /// </summary>
    public static IByteBuffer Encode( SendProtoEvent ev )
    {
        if( ev == null )
            return null;

        IByteBuffer output = Unpooled.Buffer( );

        byte[] headerBytes = null;
        byte[] msgbytes = null;
        if (ev.protoid == ProtoDef.Communication_ServerToRobot)
        {
            byte[] datapart = ProtoManager.StructToBytes(ev.proto);
            msgbytes = Utility.MergeByteArray(datapart, (byte[])ev.studata);
        } else
            msgbytes = ProtoManager.StructToBytes( ev.proto );

        
        int headerLen = ProtoManager.GetV3HeaderLen();

        int datalen = 0;
        if (msgbytes != null)
        {
            datalen = msgbytes.Length;
        }

        ProtoV3Header header = new ProtoV3Header();
        header.flag = 0x5A;
        header.datalen = (ushort)datalen;
        header.seqnum = 0;

        //机器人协议
        UserIDConvertor.GetRobotTypeAndID(ev.userid, ref header.robot.type, ref header.robot.id);

        header.receiver.type = ev.module_type;
        header.receiver.id = ev.module_id;
        header.sender.type = 128;
        header.sender.id = 0;

        header.protoid = (ushort)RobotProtoIDConvertor.GetRobotCmdID(ev.protoid);

        // Zeroed here; the real CRC8 is written into the serialized bytes below.
        header.crc8 = (byte)0;

        headerBytes = ProtoManager.StructToBytes(header);

        headerBytes[ headerLen - 1] = CRCCheck.GetCRC8(headerBytes, 0, headerLen - 1);
        output = output.WithOrder(ByteOrder.LittleEndian);


        int index = output.WriterIndex;
        if ( headerBytes != null )
            output.WriteBytes(headerBytes);

        if ( msgbytes != null )
            output.WriteBytes(msgbytes);




        // Computed from index, the writer position before the header, over header plus payload.
        ushort crc16 = CRCCheck.GetCRC16(output.Array, output.ArrayOffset + index, headerLen + datalen);
        output.WriteUnsignedShortLE( crc16 );

        return output;
    }
}
