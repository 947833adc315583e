/*
 * Runs the client's network I/O on a background worker thread. It registers connect, close and
 * send handlers on the net EventLoop, then loops, handing queued events to the loop and, whenever
 * the queue is empty, polling the TCP stream and UDP socket. Received TCP bytes accumulate in
 * m_tcpcache until a whole header-plus-body packet is present. Each packet is unmarshalled by
 * ProtoManager into the type ProtoDef maps its cmd_type to, and is posted to ThreadPool.MainLoop
 * as a RecvProtoEvent. Connection results and disconnects are also reported to the main loop as
 * events.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using UnityEngine;

public class NetThread : WorkerThread
{
    private TcpClient m_tcpclient;
    private NetworkStream m_tcpstream;
    /// <summary>
    /// Bytes from index 0 up to m_tcpcacheLen are unparsed data; each read fills only the free
    /// space after them.
    /// </summary>
    private byte[] m_tcpcache = new byte[10240];
    private int m_tcpcacheLen;//当前数据字节数

    private UdpClient m_udpclient;
    private byte[] m_udpcache = new byte[10240];
    private int m_udpcacheLen;
    /// <summary>
    /// Set while a BeginConnect is outstanding so repeated start requests are ignored; cleared in
    /// OnConnectResult whether the connect succeeded or failed.
    /// </summary>
    private bool m_bConnecting;

    public NetThread(EventLoop loop)
        : base(loop)
    {
    }

    protected override void WorkerProc()
    {
        Debug.Log("NetThread Start");
        
        EventLoop loop = ThreadPool.NetLoop;

        //TCP启动侦听端口，发送连接请求，关闭tcp连接
        loop.RegisterMessage(EventDef.SendProto, new Action<SendProtoEvent>(OnSendProto));
        loop.RegisterMessage(EventDef.EVD_START_CONNECT, new Action<StartConnectEvent>(OnStartConnect));
        loop.RegisterMessage(EventDef.EVD_CLOSE_CONNECT, new Action<CloseConnectEvent>(OnCloseConnect));
        loop.RegisterMessage(EventDef.EVD_NETTHREADCONNECT_RESULT, new Action<IAsyncResult>(OnConnectResult));

        // Each pass takes one event; a null means the queue is empty, and that idle time is spent
        // polling both sockets.
        while (true)
        {
            BaseEvent notice = loop.GetMessage();
            if (notice == null)
            {
                try
                {
                    bool bRecvData1 = false;
                    bool bRecvData2 = false;

                    if (!OnReceiveTCPProto())
                    {
                        bRecvData1 = true;
                    }
                    if (!OnReceiveUDPProto())
                    {
                        bRecvData2 = true;
                    }

                    // Sleep only when neither socket yielded data; with no connection both polls
                    // return false and the thread wakes every 10 ms, while arriving data is polled
                    // without pausing.
                    if (bRecvData1 && bRecvData2)
                    {
                        Thread.Sleep(10);
                    }
                }
                catch
                {
                    // Any receive failure discards the partly buffered bytes of both sockets, so
                    // parsing restarts from an empty buffer on the next pass.
                    m_udpcacheLen = 0;
                    m_tcpcacheLen = 0;
                    Debug.LogError("Recv TCP or UDP Error");
                    //错误时也接着做，没有什么其他可以做的了 请求端应该等待网络错误控制且不再等待
                }
                continue;
            }

            // The QuitThreadEvent posted by ExitThreadAsync ends the loop, after which OnDestroy
            // closes the TCP link.
            if (notice.id ==  EventDef.EVD_QUIT_THREAD)
            {
                break;
            }

            // Every other event is passed to loop.SendMessage on the loop whose handlers were
            // registered above.
            loop.SendMessage(notice);
        }

        OnDestroy();

        Debug.Log("Exit NetThread");
    }

    private void OnDestroy()
    {
        // Teardown on thread exit; it acts only when the client still reports Connected.
        if (m_tcpclient != null && m_tcpclient.Connected)
        {
            m_tcpclient.Client.Disconnect(false);
            m_tcpstream.Close();
            m_tcpclient.Close();
            m_tcpstream = null;
            m_tcpclient = null;
        }
    }

    /// <summary>
    /// Reached through OnConnectCallback or as the handler for EVD_NETTHREADCONNECT_RESULT. A
    /// completed connect on a live client opens the stream and posts ConnectSuccessEvent, and any
    /// other outcome posts a UILoginStatusEvent with a failure text.
    /// </summary>
    private void OnConnectResult(IAsyncResult ar)
    {
        if(ar.IsCompleted && m_tcpclient != null && m_tcpclient.Connected)
        {
            // Stream writes give up after 50 ms, and a failed write makes OnSendProto close the
            // connection.
            m_tcpclient.SendTimeout = 50;
            m_tcpstream = m_tcpclient.GetStream();
            ConnectSuccessEvent ev2 = new ConnectSuccessEvent();
            ev2.tcpclient = m_tcpclient;
            ThreadPool.MainLoop.PostMessage(ev2);

            Debug.Log("Tcp Ready");
        }
        else
        {
            Debug.Log("Tcp Failed");
            UILoginStatusEvent ev2 = new UILoginStatusEvent();
            ev2.status = "TCP连接失败";
            ThreadPool.MainLoop.PostMessage(ev2);
        }
        m_bConnecting = false;
    }
    private void OnStartConnect(StartConnectEvent evin)
    {
        string ipAddress = evin.ipAddress;
        int port = evin.port;
        try
        {
            if (m_bConnecting)
            {
                //已经开始连接则不重新开始连接
                return;
            }
            // An already-open link is reported again as a success instead of reconnecting.
            if (m_tcpclient != null && m_tcpclient.Connected)
            {
                ConnectSuccessEvent ev2 = new ConnectSuccessEvent();
                ev2.tcpclient = m_tcpclient;
                ThreadPool.MainLoop.PostMessage(ev2);
                return;
            }
            m_tcpclient = new TcpClient();
            // The connect completes asynchronously in OnConnectCallback; m_bConnecting is set only
            // after BeginConnect returns, so a throw leaves it false.
            m_tcpclient.BeginConnect(ipAddress, port, OnConnectCallback, null);
            m_bConnecting = true;
        }
        catch (ArgumentNullException ae)
        {
            // A bad address drops the half-made client before the pending events are discarded.
            m_tcpclient = null;
            m_tcpstream = null;
            Debug.LogErrorFormat("ArgumentNullException: {0}", ae);

            //清除消息队列
            m_loop.ClearMessageQueue();
        }
        catch (SocketException se)
        {
            m_tcpclient = null;
            m_tcpstream = null;
            Debug.LogErrorFormat("SocketException: {0}", se);

            //清除消息队列
            m_loop.ClearMessageQueue();			
        }
    }

    private void OnConnectCallback(IAsyncResult ar)
    {
        OnConnectResult(ar);
    }

    /// <summary>
    /// Closes the socket, stream and client in that order and posts DisConnectSuccessEvent to the
    /// main loop even when there was no client. The event argument is not read, which lets
    /// OnSendProto pass null, and exceptions are swallowed.
    /// </summary>
    private void OnCloseConnect(CloseConnectEvent ev)
    {
        try
        {

            if (m_tcpclient != null)
            {
                // A link that never connected or was already lost has nothing to disconnect.
                if (m_tcpclient.Connected)
                    m_tcpclient.Client.Disconnect(false);
                if (m_tcpstream != null)
                    m_tcpstream.Close();
                m_tcpclient.Close();
                m_tcpstream = null;
                m_tcpclient = null;
            }
			
            ThreadPool.MainLoop.PostMessage(new DisConnectSuccessEvent());
            Debug.Log("TCP\u3000disconnected");
        }
        catch { }
    }

    /// <summary>
    /// Writes one already-serialized packet; with no open stream the packet is dropped, and a write
    /// error tears the connection down.
    /// </summary>
    private void OnSendProto(SendProtoEvent ev)
    {
        byte[] package = ev.package;
        try
        {
            if (m_tcpstream != null)
            {
                m_tcpstream.Write(package, 0, package.Length);
            }
        }
        catch
        {
            OnCloseConnect(null);
        }
    }

    /// <summary>
    /// Returns true only when bytes were read and parsed; false means no stream or nothing
    /// available, which the polling loop counts as idle.
    /// </summary>
    private bool OnReceiveTCPProto()
    {
        if (m_tcpstream == null)
        {
            return false;
        }

        if(!m_tcpstream.DataAvailable)
        {
            return false;
        }

        // Appends into the free tail of the cache; for example with 100 bytes held, at most 10140
        // more are read.
        m_tcpcacheLen += m_tcpstream.Read(m_tcpcache, m_tcpcacheLen, m_tcpcache.Length - m_tcpcacheLen);
        // An empty cache after a read is treated as an error, which the polling loop catches and
        // answers by resetting both buffers.
        if (m_tcpcacheLen == 0)
        {
            throw new System.Exception("OnReceiveProto No Data\n");
        }

        SearchTCPPackage();

        return true;
    }

    /// <summary>
    /// Extracts and posts as many complete packets as the cache holds. It returns when the
    /// remainder is shorter than a header or than the length its header announces, keeping that
    /// partial tail for the next read.
    /// </summary>
    private void SearchTCPPackage()
    {
        //包头
        int headerLen = Marshal.SizeOf(typeof(ProtoClientHeader));
        while (true)
        {
            if (m_tcpcacheLen < 0)
            {
                throw new System.Exception("SearchPackage m_index < 0");
            }

            if (m_tcpcacheLen == 0)
            {
                return;
            }

            if (m_tcpcacheLen < headerLen)
            {
                return;
            }

            // A packet must begin with byte 0xF1; otherwise bytes are skipped up to the next 0xF1,
            // and the length is checked again because the skip can leave too little.
            if (m_tcpcache[0] != 0xF1)
            {
                RelocateTcpHeader();
            }
            if (m_tcpcacheLen < headerLen)
            {
                return;
            }
            ProtoClientHeader header = (ProtoClientHeader)ProtoManager.BytesToStruct(
                                                    m_tcpcache, 0, typeof(ProtoClientHeader));
            // Example: if header plus data_length is 30 bytes and 50 are buffered, the first 30
            // form the packet and the other 20 are shifted to the front below; with only 25
            // buffered it waits for more.
            if (m_tcpcacheLen < headerLen + header.data_length)
            {
                return;
            }

            byte[] package = new byte[headerLen + header.data_length];
            Array.Copy(m_tcpcache, package, package.Length);

            RecvProtoEvent ev = new RecvProtoEvent(header.cmd_type);

            Type type = ProtoDef.GetType(header.cmd_type);
            // An unknown cmd_type is logged and its packet dropped, so the packets after it are
            // still read.
            if (type == null)
            {
                Debug.LogError(String.Format("收到新的cmd_id {0} datalength {1},在ServerUI中未定义",
                    header.cmd_type, header.data_length));
                Array.Copy(m_tcpcache, package.Length, m_tcpcache, 0, m_tcpcacheLen - package.Length);
                m_tcpcacheLen = m_tcpcacheLen - package.Length;
                continue;
            }

            // The body is read from just after the header using the layout for this cmd_type; if
            // the body is shorter than that layout, BytesToStruct returns null and the event is
            // still posted with a null proto.
            object stObj = ProtoManager.BytesToStruct(package, headerLen, type);
            ev.proto = stObj;
            if (stObj == null)
            {
                Debug.Log("ob == NULL");
            }

            ThreadPool.MainLoop.PostMessage(ev);

            if (m_tcpcacheLen == package.Length)
            {
                m_tcpcacheLen = 0;
                return;
            }
            else
            {
                Array.Copy(m_tcpcache, package.Length, m_tcpcache, 0, m_tcpcacheLen - package.Length);
                m_tcpcacheLen = m_tcpcacheLen - package.Length;
            }
        }
    }

    private void OnStartListenUDP()
    {
        try
        {
            if (m_udpclient != null)
            {
                OnStopListenUDP();
            }

            Debug.Log("Udp Ready");
        }
        catch (Exception ex)
        {
            m_udpclient = null;
            Debug.Log(ex.Message);
        }
    }

    private void OnStopListenUDP()
    {
        try
        {
            if (m_udpclient != null)
            {
                m_udpclient.Close();
                m_udpclient = null;
                Debug.Log("Udp Closed");
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }


    /// <summary>
    /// Each poll takes one whole datagram, copies it into m_udpcache and walks through it; the
    /// length is reset afterwards, so no bytes carry over between datagrams.
    /// </summary>
    private bool OnReceiveUDPProto()
    {	
        if (m_udpclient == null)
        {
            return false;
        }

        if (m_udpclient.Available == 0)
        {
            return false;
        }

        IPEndPoint remoteHost = null;
        byte[] recvBytes = m_udpclient.Receive(ref remoteHost);
        Array.Copy(recvBytes, m_udpcache, recvBytes.Length);
        m_udpcacheLen = recvBytes.Length;

        if (m_udpcacheLen == 0)
        {
            throw new System.Exception("OnReceiveProto No Data\n");
        }

        SearchUDPPackage();

        m_udpcacheLen = 0;

        return true;
    }

    /// <summary>
    /// Steps through the datagram packet by packet with the same header and data_length framing as
    /// TCP, but without the start-byte resync.
    /// </summary>
    private void SearchUDPPackage()
    {
        //包头
        int headerLen = Marshal.SizeOf(typeof(ProtoClientHeader));
        while (true)
        {
            if (m_udpcacheLen < 0)
            {
                throw new System.Exception("SearchPackage m_index < 0");
            }

            if (m_udpcacheLen == 0)
            {
                return;
            }

            if (m_udpcacheLen < headerLen)
            {
                return;
            }

            ProtoClientHeader header = (ProtoClientHeader)ProtoManager.BytesToStruct(m_udpcache, 0, typeof(ProtoClientHeader));
            if (m_udpcacheLen < headerLen + header.data_length)
            {
                return;
            }

            byte[] package = new byte[headerLen + header.data_length];
            Array.Copy(m_udpcache, package, package.Length);

            if (m_udpcacheLen == package.Length)
            {
                m_udpcacheLen = 0;
                return;
            }
            else
            {
                Array.Copy(m_udpcache, package.Length, m_udpcache, 0, m_udpcacheLen - package.Length);
                m_udpcacheLen = m_udpcacheLen - package.Length;
            }
        }
    }
    /// <summary>
    /// 重定向包头
    /// </summary>
    private void RelocateTcpHeader()
    {
        // Discards everything before the next 0xF1 after index 0. Example: 10 bytes with the
        // marker at index 4 leave 6 bytes, and with no marker at all i reaches m_tcpcacheLen and
        // the cache empties.
        int i = 1;
        //多余包在数据包后面
        for (; i < m_tcpcacheLen; i++)
        {
            if (m_tcpcache[i] == 0xF1)
            {
                break;
            }
        }
        Array.Copy(m_tcpcache, i, m_tcpcache, 0, m_tcpcacheLen - i);
        m_tcpcacheLen = m_tcpcacheLen - i;
    }
};
