/*
 * Drives login to the server through the two event loops. Connect posts a StartConnectEvent to the
 * network loop, and when ConnectSuccessEvent reaches the main loop, Login sends a login request. A
 * reply with result 0 sets DataManager.LoginStatus to LOGINED, which stops GameManager's reconnect
 * timer, and a disconnect puts the status back to NORMAL so the timer resumes. Outgoing payloads
 * get a header, plus CRC checks in SendProtoV3, and are posted to the network loop as a
 * SendProtoEvent.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Text;
using UnityEngine;


public class NetManager
{   
        private DataManager           m_data;
        private static NetManager m_instance;
        private string m_ip;
        private int m_port;

        private NetManager ()
        {
            m_data = DataManager.Instance;
            // These handlers run on whichever thread drains MainLoop, which GameManager does each
            // frame in Update.
            ThreadPool.MainLoop.RegisterMessage(EventDef.EVD_CONNECT_SUCCESS, new Action<ConnectSuccessEvent>(OnConnectSuccess));
            ThreadPool.MainLoop.RegisterMessage(EventDef.EVD_DISCONNECT_SUCCESS, new Action<DisConnectSuccessEvent>(OnDisconnectSuccess));
            ThreadPool.MainLoop.RegisterMessage (EventDef.UI_LOGIN_STATUS, new Action<UILoginStatusEvent>(OnLoginState));
            ThreadPool.MainLoop.RegisterMessage(ProtoDef.LoginClientAck, new Action<RecvProtoEvent>(OnLoginAck));
        }
        
        void OnLoginState(UILoginStatusEvent ev)
        {
            Debug.Log(ev.status);
        }
        
        void OnLoginAck(RecvProtoEvent ev)
        {
        	// Only result 0 changes state; 1 and any other code just log.
        	ClientLoginAck Ack = ev.proto as ClientLoginAck;
            if (Ack.result == 0)
            {
                m_data.LoginStatus = DataManager.LOGIN_STATUS_LOGINED;
                Debug.Log("登录服务器成功.");
            }
            else if (Ack.result == 1)
            {
                Debug.Log("服务器已经存在该用户.");
            }
            else
            {
                Debug.Log("登录失败.");
            }  
        }

        void OnConnectSuccess(ConnectSuccessEvent ev)
        {
            Debug.Log("TCP 链接成功.");
            Login();
        }

        public static NetManager Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new NetManager();
                return m_instance;
            }
        }

        // Login
        public void Login()
        {
            Debug.Log("正在登陆...");
            ClientLoginReq stClientLoginReq = new ClientLoginReq();
            // "ServerUI" is padded with NUL characters to 16, which gives a 16-byte name field.
            stClientLoginReq.client_name = Encoding.UTF8.GetBytes("ServerUI".PadRight(16, '\0'));//服务器ui
            stClientLoginReq.client_version = 1;
            // With MCFlag 1 or above the id is ClientID.MIN_VALUE plus MCFlag minus 1, so flag 1
            // gives MIN_VALUE and flag 3 gives MIN_VALUE + 2. The default -1, or 0, uses
            // SERVER_UI. SendProto picks sender_id the same way.
            if (MCConfig.Instance.MCFlag >= 1)//通过决赛建模辅助工具MC连接Referee时，将修改此项内容，方便通讯
                stClientLoginReq.user_id = (byte)((byte)ClientID.MIN_VALUE + MCConfig.Instance.MCFlag - 1);
            else
                stClientLoginReq.user_id = (byte)ClientID.SERVER_UI;
            byte[] bindata = ProtoManager.StructToBytes(stClientLoginReq);
            SendProto(ProtoDef.LoginClientReq, bindata);
        }

        public void Logout()
        {
        }

        /// <summary>
        /// Walks every address of the host and returns the last IPv4 one, or an empty string if
        /// there is none.
        /// </summary>
        public string GetLocalIP()
        {
            string strLocalIP = String.Empty;
            string name = Dns.GetHostName();            
            IPAddress[] addrs = Dns.GetHostEntry(name).AddressList;
            foreach (IPAddress ipa in addrs)
            {
                if (ipa.AddressFamily.ToString() == "InterNetwork")
                {
                    strLocalIP = ipa.ToString();
                }
            }

            return strLocalIP;
        }

        //发送至PC
        public void SendProto(int cmdid, byte[] data)
        {
        	ProtoClientHeader header = new ProtoClientHeader();
            
            header.prefix = 241;
            header.cmd_type = (ushort) cmdid;
            if (MCConfig.Instance.MCFlag >= 1)//通过决赛建模辅助工具MC连接Referee时，将修改此项内容，方便通讯
                header.sender_id = (byte)((byte)ClientID.MIN_VALUE + MCConfig.Instance.MCFlag - 1);
            else
                header.sender_id = (byte)ClientID.SERVER_UI;            
            header.data_length = (ushort)data.Length;

            // The buffer is the header length plus the payload, with the header bytes first and
            // the payload right after. This assumes StructToBytes yields exactly GetPCHeaderLen
            // bytes for the header.
            int len = ProtoManager.GetPCHeaderLen() + header.data_length;
            byte[] bindata = new byte[len];
            byte[] hdata = ProtoManager.StructToBytes(header);
            Array.Copy(hdata, 0, bindata, 0, hdata.Length);//复制到目标bindata数组中
            Array.Copy(data, 0, bindata, hdata.Length, data.Length);
            SendProtoEvent sevent = new SendProtoEvent(cmdid);
            sevent.package = bindata;
            ThreadPool.NetLoop.PostMessage(sevent);
        }

        public void SendProtoV3(int cmdid, byte[] data)
        {
            ProtoV3Header header = new ProtoV3Header();
            int len = ProtoManager.GetV3HeaderLen();
            header.cmd_id = (ushort)cmdid;
            header.flag = 0x5A;
            robot_property_t robot;
            robot.type = 0x40;
            robot.id = 0;
            header.robot = robot;
            header.receiver = new module_propert_t();
            header.seq_num = 0x00;
            header.crc8 = 0x00;
            header.data_length = (ushort)data.Length;
            byte[] bindata = ProtoManager.StructToBytes(header);

            // CRC8 covers all header bytes but the last and is stored in that last byte. This
            // assumes the serialized header is GetV3HeaderLen bytes long with crc8 at its end.
            byte crc8 = CRCCheck.GetCRC8(bindata, 0, len - 1);
            bindata[len - 1] = crc8;

            // The total is the header, the payload and a two-byte CRC16, so a 10-byte payload
            // after an h-byte header gives h + 12. The CRC16 covers everything before its own two
            // bytes.
            int DataLen = bindata.Length + header.data_length + 2;
            byte[] v3byteDatas = new byte[DataLen];//总包长度：SOF（1字节）+LENG（2字节）+SEQ（1字节）+CRC（1字节）+DATA（不超过1024字节）+CRC2 （2字节）=x

            Array.Copy(bindata, 0, v3byteDatas, 0, bindata.Length);
            Array.Copy(data, 0, v3byteDatas, bindata.Length, header.data_length);
            ushort CRC16 = CRCCheck.GetCRC16(v3byteDatas, 0, DataLen - 2);


            byte[] btCrc16 = ProtoManager.StructToBytes(CRC16);
            Array.Copy(btCrc16, 0, v3byteDatas, DataLen - 2, btCrc16.Length);

            SendProtoEvent sevent = new SendProtoEvent(cmdid);
            sevent.package = v3byteDatas;
            ThreadPool.NetLoop.PostMessage(sevent);
        }

    // connect server
    public void Connect (string serverIp, int port)
        {
            m_ip = serverIp;
            m_port = port;
            StartConnectEvent ev = new StartConnectEvent ();
            ev.ipAddress = serverIp;
            ev.port = port;
            ThreadPool.NetLoop.
                PostMessage (ev);
        }

        void OnConnectSuccess(TcpClient client)
        {
            Debug.Log("Connect Server Success");
        }

        /// <summary>
        /// The close request is queued for the network thread, but the status event is dispatched
        /// at once on the calling thread through SendMessage.
        /// </summary>
        public void CloseConnect()
        {
            ThreadPool.NetLoop.PostMessage(new CloseConnectEvent());
            UILoginStatusEvent ev = new UILoginStatusEvent();
            ev.status = "未登录";
            ThreadPool.MainLoop.SendMessage(ev);            
        }

        /// <summary>
        /// Only a logged-in client is reset to NORMAL, which makes GameManager start reconnecting
        /// every 3 seconds.
        /// </summary>
        void OnDisconnectSuccess(DisConnectSuccessEvent ev)
        {
            Debug.Log("Disconnect Server");
            //断开链接
            if (m_data.LoginStatus == DataManager.LOGIN_STATUS_LOGINED)
            {
                m_data.LoginStatus = DataManager.LOGIN_STATUS_NORMAL;//断链需要发起登录
            }
        }

        public void StartListenUDPPort()
        {
            ThreadPool.NetLoop.PostMessage(new StartListenUDPEvent());           
        }

        public void StopListenUDPPort()
        {
            
        }
}
