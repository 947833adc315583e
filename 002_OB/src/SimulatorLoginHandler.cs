/*
 * Handles simulator login on the gate: Start subscribes the handler, which accepts only ids in the
 * simulator range that can be added as a locked session. It always replies with an ack whose
 * Result is 0 on success or 1 on failure. On success the session is then unlocked and an init
 * event posted; on failure the channel is closed.
 */
using System.Threading.Tasks;
using DotNetty.Buffers;
using DotNetty.Transport.Channels;


public class SimulatorLoginHandler : GateServiceObject
{
    private GateManager m_gate;

    public SimulatorLoginHandler()
    {
        m_gate = GateManager.Instance;
    }

    public override void Start()
    {
        AddEvent(EventDef.SimulatorLoginReq, OnSimulatorLoginReq);
    }


    //模拟器登录请求处理
    private void OnSimulatorLoginReq(SimulatorLoginReqEvent ev)
    {
        bool bok = false;
        // A simulator logs in only under a simulator id (101-120), not as a robot, device or client.
        if (ev.userid >= UserID.SIMULATOR_INDEX_RED1 && ev.userid <= UserID.SIMULATOR_INDEX_BLUE10
            && m_gate.m_session.AddLockedSession(ev.userid, null, ev.channel))
        {
            bok = true;
        }
        else
        {
            bok = false;
        }

        //返回登录结果
        SendProtoEvent rsp = new SendProtoEvent(ProtoDef.SimulatorLoginAck, ev.userid);
        SimulatorClientProto.SimulatorLoginAck protoinfo = new SimulatorClientProto.SimulatorLoginAck();
        if (bok)
            protoinfo.Result = 0;
        else
            protoinfo.Result = 1;
        rsp.proto = protoinfo;

        // Sent before UnlockSession, so the ack precedes unlocking and the init event.
        m_gate.SendSimulatorTcp_Force(ev.userid, ProtoSimulatorEncoder.Encode(rsp));


        if (bok)
        {
            m_gate.m_session.UnlockSession(ev.userid);
            Shell.LogSuc_Game(LogType.Log_GameProc, 0, "模拟器[{0}]登录", ev.userid);
            SimulatorLoginInitEvent t = new SimulatorLoginInitEvent(ev.userid);

            PostEvent(2, t);
        }
        else
        {
            // Closing on a separate task after 300 ms keeps the handler from blocking and leaves
            // the failure ack time to be written first.
            Task t = new Task(
                () =>
                {
                    System.Threading.Thread.Sleep(300);
                    ev.channel.CloseAsync();
                });
            t.Start();
        }
    }
}
