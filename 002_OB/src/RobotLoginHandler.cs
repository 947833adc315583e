/*
 * Handles robot login on the gate. A request locks a session for the robot's endpoint, completion
 * acknowledges and unlocks it, and removal drops it. Acks use the V1 encoder in STM32 game style
 * and V3 otherwise.
 */
using System.Net;

public class RobotLoginHandler : GateServiceObject
{
	private GateManager m_gate;

	public RobotLoginHandler()
	{
		m_gate = GateManager.Instance;
	}

	public override void Start()
	{
		AddEvent(EventDef.RobotLoginReq, OnRobotLoginReq);
		AddEvent(EventDef.RobotLoginComplete, OnRobotLoginComplete);
		AddEvent(EventDef.RemoveRobotSession, OnRemoveRobotSession);
	}

	private void OnRobotLoginReq(RobotLoginReqEvent ev)
	{
		int port;
		// A robot counts as a simulator only if both its identifier and the top 16 bits of
		// robot_version match fixed values. Its reply port is then the low 16 bits (a low half of
		// 8080 gives port 8080); real robots use 60000.
		if (ev.robotIdentifier == 826366246 && ev.robotVersion >> 16 == 12609)
		{
			port = (int)(ev.robotVersion & 0xFFFF);
			Shell.LogWarning_Game(LogType.Log_All, 0, "模拟器战车[{0}]请求登录!", ev.userid);
		}
		else
		{
			port = 60000;
			Shell.LogWarning_Game(LogType.Log_All, 0, "真实战车[{0}]请求登录!", ev.userid);
		}

		var ep = (IPEndPoint)ev.endPoint;
		// This overwrites the port on the endpoint object carried by the request, and the session
		// stores that endpoint.
		ep.Port = port;

		if (m_gate.m_session.AddLockedSession(ev.userid, ep, null))
		{
			RobotLoginInitEvent rev = new RobotLoginInitEvent(ev.userid);
			rev.type = ev.robotType;
			PostEvent(2, rev);
		}
		else
		{
			//锁定失败

			RobotLoginAck ack = new RobotLoginAck();
			// A refused lock is reported to the robot as result 1 and to service 2 as a failure
			// event carrying its identifier.
			ack.result = 1;

			SendProtoEvent sev = new SendProtoEvent(ProtoDef.RobotLoginAck, ev.userid);
			sev.proto = ack;
			ushort seq_no = 0;
			if (DataManager.Instance.GameStyle == GameStyleType.GameStyle_STM32)
			{
				m_gate.SendRobotUdp_Force(ev.userid, ProtoV1Encoder.Encode(sev, ref seq_no));
			}
			else
			{
				//ProtoV3协议
				m_gate.SendRobotTcp_Force(ev.userid, ProtoV3Encoder.Encode(sev));
			}

			RobotLoginFailEvent fev = new RobotLoginFailEvent(ev.userid);
			fev.robotID = ev.userid;
			fev.cpuID = ev.robotIdentifier;
			PostEvent(2, fev);

			Shell.LogError_Game(LogType.Log_All, ev.userid, "robot login failed userid : {0}", ev.userid);
		}
	}

	private void OnRobotLoginComplete(RobotLoginCompleteEvent ev)
	{//向机器人发送登录完成ack
		RobotLoginAck ack = new RobotLoginAck();
		ack.result = (uint)0;

		SendProtoEvent sev = new SendProtoEvent(ProtoDef.RobotLoginAck, ev.userid);
		sev.proto = ack;
		ushort seq_no = 0;
		if (DataManager.Instance.GameStyle == GameStyleType.GameStyle_STM32)
		{
			m_gate.SendRobotUdp_Force(ev.userid, ProtoV1Encoder.Encode(sev, ref seq_no));
		}
		else
		{
			//ProtoV3协议
			m_gate.SendRobotUdp_Force(ev.userid, ProtoV3Encoder.Encode(sev));
		}
		Shell.LogError_Debug(LogType.Log_Debug, 0, "Robot {0} Login Completed Send Ack", ev.userid);
		// Unlocking only after the ack keeps the session locked for the whole login handshake.
		m_gate.m_session.UnlockSession(ev.userid);
	}

	private void OnRemoveRobotSession(RemoveRobotSessionEvent ev)
	{
		m_gate.m_session.RemoveSession(ev.userid);
	}
}
