/*
 * Handles a client login request by registering a locked session for the user on its channel and
 * answering with a success or duplicate ack. On success it then unlocks the session and posts a
 * login-init event; on a duplicate it closes the channel shortly afterwards.
 */
using Com.Velmera.UC;
using DotNetty.Transport.Channels;
using DotNetty.Transport.Channels.Sockets;
using System.Threading;
using System.Threading.Tasks;

public class ClientLoginHandler : GateServiceObject
{
    private GateManager m_gate;

    public ClientLoginHandler()
    {
        m_gate = GateManager.Instance;
    }

    public override void Start()
    {
        AddEvent(EventDef.ClientLoginReq, OnClientLoginReq);
    }

    private void OnClientLoginReq(ClientLoginReqEvent ev)
    {
        bool loginSus = false;

        // A false return from AddLockedSession is treated as a duplicate login for that user id,
        // and the ack carries enResult_Duplicate.
        if (m_gate.m_session.AddLockedSession(ev.userid, null, ev.channel))
        {
            loginSus = true;
        }
        else
        {
            loginSus = false;
        }

        SendProtoEvent sendEv = new SendProtoEvent(ProtoDef.LoginClientAck, ev.userid);
        ClientLoginAck ack = new ClientLoginAck();
        if (loginSus)
            ack.result = (uint)tagLoginResult.enResult_Success;
        else
            ack.result = (uint)tagLoginResult.enResult_Duplicate;
        sendEv.proto = ack;

        m_gate.SendClientTcp_Force(ev.userid, ProtoClientEncoder.Encode(sendEv));

        if(loginSus)
        {
            m_gate.m_session.UnlockSession(ev.userid);

            Shell.LogSuc_Game(LogType.Log_GameProc, 0, "client_login  userid : " + ev.userid);
            ClientLoginInitEvent initEv = new ClientLoginInitEvent(ev.userid);
            PostEvent(EventID.ClientLoginReq, initEv);
        }
        else
        {
            //重复登录 主动关闭
            Task t = new Task(() =>
            {
                // The close runs on a pool thread, so the handler does not block during the 300 ms
                // pause. The pause gives the duplicate ack written above time to go out before the
                // close, and datagram channels are left open.
                Thread.Sleep(300);  

                if (!(ev.channel is IDatagramChannel))
                    ev.channel.CloseAsync();
            });
            t.Start();
            
        }
    }

}
