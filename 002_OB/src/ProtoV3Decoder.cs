/*
 * Decodes one robot-protocol frame laid out as header, payload and a little-endian CRC16. It
 * checks the 0x5A flag, a CRC8 over the header and the CRC16 over header plus payload. The sender
 * is turned into a user id through UserIDConvertor, and the robot command id into a ProtoDef id.
 * Every outcome, success or failure, ends with input.Clear(), so each buffer is treated as holding
 * exactly one frame and any bytes past it are discarded.
 */
using System;
using DotNetty.Buffers;

public static class ProtoV3Decoder
{
    /// <summary>
    /// 解析数据包，ProtoEvent里还储存了数据部分的字节流
    /// </summary>
    public static RecvProtoEvent Decode(IByteBuffer input)
    {
        int headerLen = ProtoManager.GetV3HeaderLen();
        if (input.ReadableBytes < headerLen)
            return null;

        input = input.WithOrder(ByteOrder.LittleEndian);
        input.MarkReaderIndex();

        int index = input.ReaderIndex;

        ProtoV3Header header = (ProtoV3Header)ProtoManager.BytesToStruct( input.Array, input.ArrayOffset + index, typeof(ProtoV3Header) ); //读取缓存首地址的协议头
        if ( header.flag != 0x5A )
        {
            input.Clear();
            return null;
        }

        //crc8 check
        if (header.crc8 != CRCCheck.GetCRC8(input.Array, input.ArrayOffset + index, headerLen - 1 ))
        {
            Shell.LogError_Game(LogType.Log_GameProc, 0, "crc8 failed, protoid : {0}", header.protoid);
            input.Clear();
            return null;
        }

        // Unlike the client decoder, this one discards a short frame instead of keeping it; with
        // datalen 10, the buffer needs headerLen + 12 bytes.
        if ( input.ReadableBytes < headerLen + header.datalen + 2 ) //后面跟数据包的crc
        {
            input.Clear();
            return null;
        }

        //crc16 check
        input.ResetReaderIndex();
        // Jumps past header and payload to read the trailing CRC16; the reset that follows puts
        // the reader back at the frame start.
        input.SkipBytes( headerLen + header.datalen );
        ushort crc16 = input.ReadUnsignedShortLE();
        input.ResetReaderIndex();
        if (crc16 != CRCCheck.GetCRC16(input.Array, input.ArrayOffset + index, headerLen + header.datalen ) )
        {
            Shell.LogError_Game(LogType.Log_GameProc, 0, "crc16 failed, protoid : {0}", header.protoid);
            input.Clear();
            return null;
        }

        int userid = UserIDConvertor.GetRobotUserID(header.robot.type, header.robot.id);

        int protoid = RobotProtoIDConvertor.GetProtoDefCmdID(header.protoid);
        if (protoid == 0)
        {
            input.Clear();
            return null;
        }

        Object msgStruct = null;
        byte[] studata = null;

        Type type = ProtoDef.GetType( protoid);

        if (type == null)
            msgStruct = null;
        else
        {
            if (type == typeof(RobotCommunicationReq))
            {
                int dataStartIndex = Utility.GetStructSize(typeof(RobotCommunicationReq));
                if (header.datalen < dataStartIndex)
                {
                    input.Clear();
                    return null;
                }
                studata = new byte[header.datalen - dataStartIndex];
                Array.Copy(input.Array, input.ArrayOffset + index + headerLen + dataStartIndex, studata, 0, studata.Length);
            }
            msgStruct = ProtoManager.BytesToStruct( input.Array, input.ArrayOffset + index + headerLen, type );
        }

        input.Clear();

        RecvProtoEvent ev = new RecvProtoEvent(protoid, userid);
        ev.header = header;
        ev.proto = msgStruct;
        ev.studata = studata;

       

        return ev;

    }
}
