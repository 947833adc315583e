/*
 * Cuts one client frame at a time out of a shared receive buffer. It resyncs to the first 0xF1
 * byte and reads the header struct in place. When the frame is still incomplete it returns null
 * without consuming anything, so ClientTcpHandler can call it in a loop and keep the leftover
 * bytes for the next read.
 */
using DotNetty.Buffers;
using DotNetty.Transport.Channels;
using System;

public static class ProtoClientDecoder
{
    /// <summary>
    /// 解析数据包，完成后input的index位于包尾
    /// </summary>
    public static RecvProtoEvent Decode(IByteBuffer input)
    {
        int headerLen = ProtoManager.GetPCHeaderLen();
        if (input.ReadableBytes < headerLen)
            return null;

        input = input.WithOrder(ByteOrder.LittleEndian); //little endian
        input.MarkReaderIndex();

        // Skips any bytes before the first 0xF1; if none is found, the whole buffer is consumed
        // and the length check below returns null.
        ReloacateHeader(ref input);

        if (input.ReadableBytes < headerLen) return null;

        input.MarkReaderIndex();
        ProtoClientHeader header = (ProtoClientHeader)ProtoManager.BytesToStruct(input.Array, input.ArrayOffset + input.ReaderIndex, typeof(ProtoClientHeader)); //读取缓存首地址的协议头
        // Incomplete frame: the reader index stays on the 0xF1 byte, so the next call retries once
        // more data has arrived.
        if (input.ReadableBytes < headerLen + header.datalen)
        {
            return null;
        }

        //Parse
        if (header.prefix != 0xF1 || header.protoid == 0)
        {
            // Drops every buffered byte, not only this frame.
            input.SkipBytes(input.ReadableBytes);
            return null;
        }

        Object msgStruct = null;
        byte[] studata = null;

        Type type = ProtoDef.GetType( header.protoid );

        if (type == null)
            msgStruct = null;
        else
        {
            if (type == typeof(RobotCommunicationReq))
            {
                int dataStartIndex = Utility.GetStructSize(typeof(RobotCommunicationReq));
                if (header.datalen < dataStartIndex)
                {
                    input.SkipBytes(headerLen + header.datalen);
                    return null;
                }
                // The payload is the fixed request struct followed by raw bytes; with a 20-byte
                // payload and an 8-byte struct, the last 12 bytes land in studata.
                studata = new byte[header.datalen - dataStartIndex];
                Array.Copy(input.Array, input.ArrayOffset + input.ReaderIndex + headerLen + dataStartIndex, studata, 0, studata.Length);
            }
            msgStruct = ProtoManager.BytesToStruct( input.Array, input.ArrayOffset + input.ReaderIndex + headerLen, type );
        }

        input.SkipBytes(headerLen + header.datalen);
        RecvProtoEvent ev = new RecvProtoEvent(header.protoid, header.sender_id);
        ev.header = header;
        ev.proto = msgStruct;
        ev.studata = studata;
        return ev;

    }

    
    private static bool ReloacateHeader(ref IByteBuffer input)
    {
        int index = input.ReaderIndex;
        int len = input.ReadableBytes;
        int offset = input.ArrayOffset;
        for ( int i = 0; i < len; i++)
        {
            if( input.Array[offset + index + i] == 0xF1)
            {
                input.SkipBytes(i);
                return true;
            }
        }
        input.SkipBytes(len);
        return false;
    }
}
