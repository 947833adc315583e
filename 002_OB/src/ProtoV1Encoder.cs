/*
 * Builds V1 frames: a ProtoV1Header struct, the serialized payload, then a little-endian CRC16
 * over header and payload. Encode takes a SendProtoEvent, draws a new sequence number from
 * Retransmis and hands it back through the ref parameter. ACKEncode answers a received frame by
 * echoing its sequence number. Both methods serialize the header twice: once to compute the CRC8
 * over its first three bytes, and again after storing that CRC8. Both also write sender type 128
 * with id 0.
 */
using DotNetty.Buffers;
using System;
using System.Net.Sockets;

/// <summary>
/// V1协议格式编码器
/// </summary>
public static class ProtoV1Encoder
{
    /// <summary>
    /// 编码SendProtoEvent
    /// </summary>
    /// <param name="ev"></param>
    public static IByteBuffer Encode(SendProtoEvent ev, ref ushort seqNum)
    {
        if (ev == null)
            return null;

        IByteBuffer buf = Unpooled.Buffer();//动态缓冲区

        byte[] headerBytes = null;//协议头
        byte[] dataBytes = null;//数据块

        //1.读取proto块
        if (ev.protoid == ProtoDef.Communication_ServerToRobot)
        {
            //组播协议
            byte[] phaseOne = ProtoManager.StructToBytes((object)ev.proto);
            // For Communication_ServerToRobot, the payload is the proto bytes immediately followed
            // by the studata bytes.
            byte[] phaseTwo = ProtoManager.StructToBytes((object)ev.studata);
            dataBytes = Utility.MergeByteArray(phaseOne, phaseTwo);
        }
        else //协议用于从Client到Robot的单播或Robot到Server的协议
            dataBytes = ProtoManager.StructToBytes((object)ev.proto);

        int headerLen = ProtoManager.GetV1HeaderLen(); //协议头长度 18
        int dataLen = 0;
        if (dataBytes != null)
            dataLen = dataBytes.Length;//数据块长度

        //2.构造协议头
        var header = new ProtoV1Header();
        header.flag = 0x5A;
        header.datalen = (ushort)dataLen;
        header.version = 1;

        // ack_type keeps its default value unless bUDPReliable is set.
        if (ev.bUDPReliable) //给服务器使用，让服务器发送可靠的UDP包
            header.ack_type = 1;
        // Every call uses up a new sequence number, and the caller receives it through seqNum.
        ushort newSeqNum = Retransmis.Instance.GetSeqNum();
        header.seqnum = newSeqNum;
        seqNum = newSeqNum; //给发送者传出参数

        // A robot known to DataManager supplies its type and id directly; any other user id is
        // resolved by UserIDConvertor.
        if (ev.userid < DataManager.Instance.robots.Length && DataManager.Instance.robots[ev.userid] != null)
        {
            header.robot.type = (byte)DataManager.Instance.robots[ev.userid].type;
            header.robot.id = (byte)(UserIDConvertor.GetRobotID(ev.userid));
        }
        else
        {
            // 此时应该是给多播或者广播协议赋值
            UserIDConvertor.GetRobotTypeAndID(ev.userid, ref header.robot.type, ref header.robot.id);
        }

        header.receiver.type = ev.module_type;
        header.receiver.id = ev.module_id;

        header.sender.type = 128;
        header.sender.id = 0;

        //协议号，如果发送给640个机器人的，那么把协议号映射成640个的范围中的某个协议；用于Robot辨认自己关心的消息
        header.protoid = (ushort)RobotProtoIDConvertor.GetRobotCmdID(ev.protoid); //协议号转化成了可以让裁判系统专门识别的STU协议。
        // This serialization only feeds the CRC8 below, since crc8 has not been set yet.
        headerBytes = ProtoManager.StructToBytes((object)header);

        //3.计算协议头crc8
        header.crc8 = CRCCheck.GetCRC8(headerBytes, 0, 3);//CRC8取自审查字段

        //4.重新编码协议头
        headerBytes = ProtoManager.StructToBytes((object)header);

        //5.拼凑数据块
        buf=buf.WithOrder(ByteOrder.LittleEndian);
        // coderbufIndex marks where the frame starts, so the CRC16 covers exactly header plus
        // data. With the 18-byte header and 10 data bytes, that is 28 bytes, and the frame with
        // its checksum is 30 bytes.
        int coderbufIndex = buf.WriterIndex;
        if (headerBytes != null)
            buf.WriteBytes(headerBytes);
        if (dataBytes != null)
            buf.WriteBytes(dataBytes);

        //6.计算协议CRC16
        ushort crc16 = CRCCheck.GetCRC16(buf.Array, buf.ArrayOffset + coderbufIndex, headerLen + dataLen);
        // The CRC16 goes after the data, low byte first.
        buf.WriteUnsignedShortLE(crc16);

        return buf;//字节缓冲
    }

    /// <summary>
    /// 编码收到的协议的ACK包
    /// </summary>
    /// <param name="ev"></param>
    public static IByteBuffer ACKEncode(RecvProtoEvent ev)
    {
        if (ev == null)
            return null;

        // The received event's header has to be a ProtoV1Header, or this cast throws.
        ProtoV1Header protoHeader = (ProtoV1Header)ev.header;

        IByteBuffer buf = Unpooled.Buffer();//动态缓冲区

        int headerLen = ProtoManager.GetV1HeaderLen(); //协议头长度 18
        // The ACK body is only the received sequence number, serialized.
        byte[] dataBytes = ProtoManager.StructToBytes(protoHeader.seqnum);
        int dataLen = dataBytes.Length;//数据块长度

        //2.构造协议头
        var header = new ProtoV1Header();
        header.flag = 0x5A;
        header.datalen = (ushort)dataLen;
        header.version = 1;
        header.pack_type = 1; //ACK包
        header.ack_type = 0; //不用返回ACK，只是一个回应包

        // Sequence number, protoid and robot fields are copied from the received header so the
        // peer can match the ACK, and the receiver is set to the original sender.
        header.seqnum = protoHeader.seqnum;
        header.protoid = protoHeader.protoid;

        header.robot.type = protoHeader.robot.type;
        header.robot.id = protoHeader.robot.id;
        header.receiver.type = protoHeader.sender.type;
        header.receiver.id = protoHeader.sender.id;

        header.sender.type = 128;
        header.sender.id = 0;

        byte[] headerBytes = ProtoManager.StructToBytes(header);

        //3.计算协议头crc8
        header.crc8 = CRCCheck.GetCRC8(headerBytes, 0, 3);//CRC8取自审查字段

        //4.重新编码协议头
        headerBytes = ProtoManager.StructToBytes(header);

        //5.拼凑数据块
        buf = buf.WithOrder(ByteOrder.LittleEndian);
        int coderbufIndex = buf.WriterIndex;
        if (headerBytes != null)
            buf.WriteBytes(headerBytes);
        buf.WriteBytes(dataBytes);

        //6.计算协议CRC16
        ushort crc16 = CRCCheck.GetCRC16(buf.Array, buf.ArrayOffset + coderbufIndex, headerLen + dataLen);
        buf.WriteUnsignedShortLE(crc16);

        return buf;//字节缓冲
    }
}
