#define SimulatorOn

using DotNetty.Buffers;
using DotNetty.Common.Utilities;
using DotNetty.Transport.Channels;
using System;

/// <summary>
/// TCP的事件处理类
/// </summary>
public class ClientTcpHandler: ChannelHandlerAdapter
{
    GateManager gate = null;
    IByteBuffer m_buffer = null;

    public override void ChannelRegistered(IChannelHandlerContext context)
    {
        gate = GateManager.Instance;
        m_buffer = DotNetty.Buffers.Unpooled.Buffer(1024 * 10);
    }

    //此方法会在从客户端收到数据时被调用
    public override void ChannelRead(IChannelHandlerContext context, Object message)
    {
        m_buffer.WriteBytes((IByteBuffer)message);

        RecvProtoEvent ev = null;
        while (true)
        {
            ev = ProtoClientDecoder.Decode(m_buffer);
            if (ev != null)
            {
#if SimulatorOn
                if (ev.id == 0)
                {
                    ProtoClientHeader cliheader = (ProtoClientHeader)ev.header;
                    Shell.LogError_Game(LogType.Log_GameProc, 0, "收到客户端0号协议, Senderid: {0}, Receiverid: {1}, Protoid:{2}, Data长度：{3}, PreFix: {4}",
                        cliheader.sender_id, cliheader.receiver_id, cliheader.protoid, cliheader.datalen, cliheader.prefix);
                }
#endif
                if (ev.id == ProtoDef.LoginClientReq)
                {
                    ClientLoginReqEvent loginEvent = new ClientLoginReqEvent(ev.userid);
                    loginEvent.channel = context.Channel;
                    gate.PostEvent(gate.GetEventServiceID(EventDef.ClientLoginReq), loginEvent);
                } else
                {
                    gate.PostEvent(gate.GetEventServiceID(ev.id), ev);
                }

            }
            else
            {
                break;
            }
        }
        if( m_buffer.ReadableBytes > 0 && m_buffer.ReaderIndex > 0)
        {
            for (int i = 0; i < m_buffer.ReadableBytes; i++)
            {
                m_buffer.Array[i] = m_buffer.Array[m_buffer.ArrayOffset + m_buffer.ReaderIndex + i];
            }
            int count = m_buffer.ReadableBytes;
            m_buffer.Clear();
            m_buffer.SetIndex(0, count);
        }
        else if (m_buffer.ReadableBytes == 0)
        {
            m_buffer.Clear();
        }

        ReferenceCountUtil.Release(message);
    }

    public override void ChannelInactive(IChannelHandlerContext context)
    {
        if (m_buffer != null)
        {
            m_buffer.Release();
            m_buffer = null;
        }
        int clientid = gate.m_session.RemoveSessionByTcpChannel(context.Channel);
        if( clientid != -1)
        {
            ClientStatusNotifyEvent ev = new ClientStatusNotifyEvent(clientid);
            ev.clientID = clientid;
            ev.status = 2;

            GateManager.Instance.PostEvent(2, ev);
        }
        base.ChannelInactive(context);
    }

    //捕获到异常处理
    public override void ExceptionCaught(IChannelHandlerContext context, Exception exception)
    {
        if (m_buffer != null)
        {
            m_buffer.Release();
            m_buffer = null;
        }
        Shell.LogError_Game(LogType.Log_GameProc, 0, "{0}\n{1}", exception.Message, exception.StackTrace);
        context.CloseAsync();
    }
}


/// <summary>
/// 处理客户端的协议核心类，相当于逻辑主线程
/// </summary>
public class GateService : BaseService
{
    GateManager m_mgr = null;

    #region UnityManager
    protected override void Awake()
    {
        base.Awake();
    }

    public override void Init()
    {
        m_mgr = GateManager.Instance;
        base.Init();
    }

    protected override void Start()
    {
        base.Start();
    }

    public override void OnCloseService()
    {
        ServiceObject.Destroy(m_mgr);
    }

    #endregion

    #region 异步循环逻辑
    /// <summary>
    /// 该方法中没有Unity的API调用
    /// </summary>
    public static float deltaTime = 0;
    public override void RunUpdateLoop()
    {
       
        BaseEvent ev = null;
        System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
        int sleeptime = 20;
        while (true)
        {
            watch.Restart();
            
            m_updloop.Update();
            do
            {
                if (watch.ElapsedMilliseconds >= sleeptime)
                    break;
                ev = m_evloop.GetEvent();
                if (ev == null)
                {
                    System.Threading.Thread.Sleep(1);
                    continue;
                }
                if (ev.id == 0)
                {
                    Shell.LogErrorOnConsole("ev.id == 0, 线程正常退出");
                    return;
                }
                m_evloop.SendEvent(ev);

            } while (true);
            int digital = (int)watch.ElapsedMilliseconds;
            if (digital >= sleeptime && digital <= sleeptime + 20)
            {
                sleeptime = sleeptime - digital + 20;
            }
            else if(digital > sleeptime + 20)
            {
                digital = sleeptime;
                sleeptime = 20;
            }
            deltaTime = digital / 1000f;
        }
    }

    #endregion

}
