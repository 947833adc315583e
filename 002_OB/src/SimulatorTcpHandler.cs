/*
 * Handles one simulator TCP connection. Incoming bytes accumulate in a private buffer, complete
 * messages are decoded and posted to the service registered for their id, and leftover partial
 * bytes are moved to the buffer start for the next read. Login requests are rewrapped with the
 * channel attached. When the connection drops, the session bound to the channel is removed and a
 * logout notice is posted.
 */
using System;
using DotNetty.Transport.Channels;
using DotNetty.Buffers;
using DotNetty.Common.Utilities;

public class SimulatorTcpHandler : ChannelHandlerAdapter
{
    public override void ChannelRegistered(IChannelHandlerContext context)
    {
        gate = GateManager.Instance;
        // This is only the initial capacity, and the buffer grows as writes need; it is released
        // in ChannelInactive or ExceptionCaught.
        m_buffer = Unpooled.Buffer(1024 * 10);
    }

    public override void ChannelRead(IChannelHandlerContext context, object message)
    {
        m_buffer.WriteBytes((IByteBuffer)message);

        RecvProtoEvent ev = null;
        do
        {
            // Decode returns null once no complete message remains, which ends the loop.
            ev = ProtoSimulatorDecoder.Decode(m_buffer);
            if (ev != null)
            {
                if (ev.id == 0)
                {
                    Shell.LogError_Game(LogType.Log_GameProc, 0, "收到模拟器0号协议");
                }

                if (ev.id == ProtoDef.SimulatorLoginReq)
                {
                    // The channel travels with the event so the handling service receives the
                    // connection together with the user id.
                    SimulatorLoginReqEvent e = new SimulatorLoginReqEvent(((SimulatorClientProto.SimulatorLoginReq)ev.proto).UserId);
                    e.channel = context.Channel;
                    gate.PostEvent(gate.GetEventServiceID(EventDef.SimulatorLoginReq), e);
                }
                else
                {
                    gate.PostEvent(gate.GetEventServiceID(ev.id), ev);
                }
                continue;
            }
        }
        while (ev != null);

        // Compaction example: with ReaderIndex 30 and 5 unread bytes, those 5 are copied to
        // positions 0-4 and the indices set to (0, 5), so consumed data never piles up.
        if (m_buffer.ReadableBytes > 0 && m_buffer.ReaderIndex > 0)
        {
            //前移数据
            for (int i = 0; i < m_buffer.ReadableBytes; i++)
            {
                m_buffer.Array[i] = m_buffer.Array[m_buffer.ArrayOffset + m_buffer.ReaderIndex + i];
            }
            int lastIndex = m_buffer.ReadableBytes;
            m_buffer.Clear();
            m_buffer.SetIndex(0, lastIndex);
        }
        else if (m_buffer.ReadableBytes == 0)
        {
            m_buffer.Clear();
        }

        // The inbound bytes were copied into m_buffer, so the message's own reference is released
        // here.
        ReferenceCountUtil.Release(message);
    }

    public override void ChannelInactive(IChannelHandlerContext context)
    {
        if (m_buffer != null)
        {
            m_buffer.Release();
            m_buffer = null;
        }

        // -1 means no session was bound to this channel, so no logout is posted.
        int _userid = gate.m_session.RemoveSessionByTcpChannel(context.Channel);
        if (_userid != -1)
        {
            SimulatorLogoutNotifyEvent disEvent = new SimulatorLogoutNotifyEvent(_userid);
            disEvent.simulatorUserID = _userid;
            disEvent.status = 2;
            GateManager.Instance.PostEvent(2, disEvent);
            Shell.LogWarning_Debug(LogType.Log_All, 0, "模拟器[{0}]离线", _userid);
        }
        base.ChannelInactive(context);
    }

    public override void ExceptionCaught(IChannelHandlerContext context, Exception exception)
    {
        if (m_buffer != null)
        {
            m_buffer.Release();
            m_buffer = null;
        }
        Shell.LogError_Game(LogType.Log_GameProc, 0, "{0}\n{1}", exception.Message, exception.StackTrace);
        // Closing the channel leads to ChannelInactive, which finds m_buffer null and skips a
        // second release.
        context.CloseAsync();
    }

    private GateManager gate = null;
    private IByteBuffer m_buffer = null;
}
