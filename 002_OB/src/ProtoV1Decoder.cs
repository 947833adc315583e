/*
 * Turns the V1 frame at the buffer's reader index into a RecvProtoEvent. It checks the 0x5A flag,
 * a CRC8 over the first three header bytes, and a CRC16 over header plus body. It then maps the
 * header's robot fields and protocol id to a user id and an event id. Finally it either decodes
 * the body into a struct or keeps only a two-byte id. Any failed check clears the whole buffer and
 * returns null, and a successful pack_type 0 decode also clears it, so each call yields at most
 * one event.
 */
using DotNetty.Buffers;
using DotNetty.Codecs;
using DotNetty.Transport.Channels;
using System;

/// <summary>
/// 协议V1解码器，解决粘包和分包问题
/// </summary>
public static class ProtoV1Decoder
{
    public static RecvProtoEvent Decode(IByteBuffer input)
    {
        int headerLen = ProtoManager.GetV1HeaderLen();

        // Too few bytes for a header returns null with the buffer untouched, so those bytes remain
        // for a later call.
        if (input.ReadableBytes < headerLen)
            return null;

        input = input.WithOrder(ByteOrder.LittleEndian);
        input.MarkReaderIndex();
        int readerIndex = input.ReaderIndex;


        //解析头部
        ProtoV1Header header = (ProtoV1Header)ProtoManager.BytesToStruct(input.Array, input.ArrayOffset + readerIndex, typeof(ProtoV1Header));


        // The header was copied from the raw array, so the reader index is still at the frame
        // start for the offsets used below.
        if(header.flag != 0x5A)
        {
            input.Clear();
            return null;
        }


        //校验crc8
        if (!(header.crc8 == CRCCheck.GetCRC8(input.Array, input.ArrayOffset + readerIndex, 3)))
        {
            Shell.LogError_Game(LogType.Log_GameProc, 0, "crc8 failed, protoid : {0}", header.protoid);
            input.Clear();
            return null;
        }
        

        //包体数据不够,内在crc16无法校验
        if (input.ReadableBytes < headerLen + header.datalen + 2)
        {
            // Unlike the short-header case, a body or CRC16 that has not fully arrived clears the
            // buffer. A frame needs headerLen + datalen + 2 bytes, so datalen 10 needs headerLen +
            // 12.
            input.Clear();
            return null;
        }

        // Jumps from the mark past header and body to read the little-endian CRC16 stored right
        // after the body. It then resets, so later offsets are again relative to the frame start.
        input.ResetReaderIndex();
        input.SkipBytes(headerLen + header.datalen);
        ushort crc16Value = input.ReadUnsignedShortLE();
        input.ResetReaderIndex();


        //校验crc16
        if (!(crc16Value == CRCCheck.GetCRC16(input.Array, input.ArrayOffset + readerIndex, headerLen + header.datalen)))
        {
            Shell.LogError_Game(LogType.Log_GameProc, 0, "crc16 failed, protoid : {0}", header.protoid);

            input.Clear();
            return null;
        }

        //构建用户ID，通过协议域
        int userid = UserIDConvertor.GetRobotUserID(header.robot.type, header.robot.id);

        //构建事件
        int eventid = RobotProtoIDConvertor.GetProtoDefCmdID(header.protoid);
        // The event is built before its id is checked. An event id of 0 discards both the event
        // and the buffered bytes.
        RecvProtoEvent ev = new RecvProtoEvent(eventid, userid);
        ev.header = header;

        //无效协议类型，frame直接丢弃掉
        if (eventid == 0)
        {
            input.Clear();
            return null;
        }

        //透传协议只要记录协议id
        if (header.pack_type == 1)
        {
            // Pass-through frames keep only the first two body bytes as the proto value. Unlike
            // the decode branch, nothing here clears the buffer.
            ev.proto = BitConverter.ToUInt16(input.Array, input.ArrayOffset + readerIndex + headerLen);
        }
        //解码成协议结构体
        else if (header.pack_type == 0)
        {
            object protoobj = null;
            byte[] studata = null;
            Type cs_type = ProtoDef.GetType(eventid);
            //数据体为空 或 协议号未找到
            if (cs_type == null)
            {
                // An event type unknown to ProtoDef still produces an event, with a null proto and
                // no student data.
                protoobj = null;
            }
            else
            {
                //数据体长度不足以构成协议结构体，frame直接丢弃掉
                int structSize = Utility.GetStructSize(cs_type);
                // A body shorter than the target struct cannot be mapped onto it, so the frame is
                // logged and dropped.
                if (header.datalen < structSize)
                {
                    Shell.LogError_Game(LogType.Log_GameProc, 0, "datalen too short, protoid : {0}", header.protoid);
                    input.Clear();
                    return null;
                }

                //模拟器机器人命令需要单独操作学生数据部分
                if (cs_type == typeof(RobotCommunicationReq))
                {
                    // Bytes past the fixed request struct are the student data. For datalen 20 and
                    // an 8-byte struct, 12 bytes are copied starting 8 bytes into the body. The
                    // size check above keeps this length non-negative.
                    int offset = Utility.GetStructSize(typeof(RobotCommunicationReq));
                    studata = new byte[header.datalen - offset];

                    Array.Copy(input.Array, input.ArrayOffset + readerIndex + headerLen + offset, studata, 0, studata.Length);
                }
                protoobj = ProtoManager.BytesToStruct(input.Array, input.ArrayOffset + readerIndex + headerLen, cs_type);
            }
            // Clearing drops everything buffered, including any bytes that follow this frame.
            input.Clear();
            ev.proto = protoobj;
            ev.header = header;
            ev.studata = studata;

        }
        else
        {
            // Any pack_type other than 0 or 1 is logged and the buffer cleared.
            Shell.LogError_Game(LogType.Log_All, 0, "ProtoV1Decoder异常, header.pack_type = {0}", header.pack_type);
            input.Clear();
            return null;
        }

       
        return ev;
    }
}
