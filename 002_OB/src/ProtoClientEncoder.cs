/*
 * Builds one client frame in a new unpooled buffer. The frame is a header with prefix 0xF1, zero
 * sender and receiver ids, the protocol id and the payload length, followed by the payload bytes,
 * with no checksum.
 */
using DotNetty.Transport.Channels;
using System;
using DotNetty.Buffers;

public static class ProtoClientEncoder
{
    public static IByteBuffer Encode( SendProtoEvent ev )
    {
        if ( ev == null )
            return null;

        IByteBuffer output = Unpooled.Buffer( );

        byte[] headerBytes = null;
        byte[] msgbytes = null;
        if (ev.protoid == ProtoDef.Communication_ServerToClient)
        {
            byte[] datapart = ProtoManager.StructToBytes(ev.proto);
            // Server-to-client relay messages carry the struct bytes followed by the raw studata
            // bytes.
            msgbytes = Utility.MergeByteArray(datapart, (byte[])ev.studata);
        }
        else
            msgbytes = ProtoManager.StructToBytes( ev.proto );

        int headerLen = ProtoManager.GetPCHeaderLen();

        ProtoClientHeader header = new ProtoClientHeader();
        header.prefix = 0xF1;
        header.receiver_id = 0;
        header.sender_id = 0;

        header.protoid = (ushort)ev.protoid;

        if (msgbytes == null)
        {
            header.datalen = 0;
        }
        else
        {
            // Cast to ushort; the header field holds at most 65535.
            header.datalen = (ushort)msgbytes.Length;
        }

        
        headerBytes = ProtoManager.StructToBytes(header);
        output = output.WithOrder(ByteOrder.LittleEndian);

        if (headerBytes != null)
            output.WriteBytes(headerBytes);
        if (msgbytes != null)
            output.WriteBytes(msgbytes);
        return output;
    }
}
