/*
 * Receives robot datagrams, picks the V1 or V3 decoder from the packet contents, and posts each
 * decoded message to the service mapped from its id. Login requests in either protocol become a
 * RobotLoginReqEvent carrying the sender endpoint, robot type, identifier and version, which
 * RobotLoginHandler uses to choose the reply port. V1 packets also get retransmission handling
 * through service 1.
 */
using System;
using DotNetty.Buffers;
using DotNetty.Transport.Channels;
using DotNetty.Common.Utilities;
using DotNetty.Transport.Channels.Sockets;

public class RobotUdpHandler : ChannelHandlerAdapter
{
	private GateManager gate = null;

	public override void ChannelRegistered(IChannelHandlerContext context)
	{
		gate = GateManager.Instance;
	}

	public override void ChannelRead(IChannelHandlerContext context, object message)
	{
		DatagramPacket packet = message as DatagramPacket;

		DecoderSelecType decoderType = ProtoDecoderSelection.DecoderSelection(packet.Content);
		if (decoderType == DecoderSelecType.V1_Decoder)
		{
			V1ProtoHandle(packet);
		}
		else if (decoderType == DecoderSelecType.V3_Decoder)
		{
			V3ProtoHandle(packet);
		}
		else
		{
			// Packets matching neither protocol are only logged, and they are still released
			// below.
			Shell.LogWarning_Game(LogType.Log_All, 0, "UDP ChannelRead Error: {0}", decoderType);
		}

		ReferenceCountUtil.Release(message);
	}

	private void V3ProtoHandle(DatagramPacket packet)
	{
		RecvProtoEvent ev = ProtoV3Decoder.Decode(packet.Content);
		// Packets that fail to decode are dropped without a log.
		if (ev == null)
			return;

		ProtoV3Header header = ev.header as ProtoV3Header;
		if (ev.id == ProtoDef.RobotLoginReq)
		{
			RobotLoginReqEvent loginEv = new RobotLoginReqEvent(ev.userid);
			RobotLoginReq proto = ev.proto as RobotLoginReq;
			// The sender endpoint is passed on unchanged here; RobotLoginHandler later overwrites
			// its port.
			loginEv.endPoint = packet.Sender;
			loginEv.robotType = header.robot.type;
			loginEv.robotIdentifier = proto.robotIdentifier;
			loginEv.robotVersion = proto.robot_version;
			gate.PostEvent(gate.GetEventServiceID(EventDef.RobotLoginReq), loginEv);
		}
		else
		{
			gate.PostEvent(gate.GetEventServiceID(ev.id), ev);
		}
	}

	private void V1ProtoHandle(DatagramPacket packet)
	{
		RecvProtoEvent ev = ProtoV1Decoder.Decode(packet.Content);
		if (ev == null)
			return;

		ProtoV1Header header = ev.header as ProtoV1Header;
		if (header.pack_type == 1)//重传应答数据包
		{
			// A retransmission reply goes only to service 1 and is never dispatched by message id.
			gate.PostEvent(1, new RecvRetransmissionAckEvent(ev));
		}
		else
		{
			if (header.ack_type == 1)
			{//需要应答的重传数据包(无论是不是主动上传ACK错误的重传数据包都会发送应答包)
				// The ack request is posted first, and the packet is still dispatched normally
				// below.
				gate.PostEvent(1, new SendRetransmissionAckEvent(ev));
				Shell.LogWarning_Game(LogType.Log_All, 0, "Server回复Robot[{0}]重传标记包(cmdid = 0x{1:X})ACK", ev.userid, header.protoid);
			}

			if (ev.id == ProtoDef.RobotLoginReq)
			{
				RobotLoginReqEvent loginEv = new RobotLoginReqEvent(ev.userid);
				RobotLoginReq proto = ev.proto as RobotLoginReq;
				loginEv.endPoint = packet.Sender;
				loginEv.robotType = header.robot.type;
				loginEv.robotIdentifier = proto.robotIdentifier;
				loginEv.robotVersion = proto.robot_version;
				gate.PostEvent(gate.GetEventServiceID(EventDef.RobotLoginReq), loginEv);
			}
			else
			{
				gate.PostEvent(gate.GetEventServiceID(ev.id), ev);
			}
		}
	}

	public override void ExceptionCaught(IChannelHandlerContext context, Exception exception)
	{
		Shell.LogError_Game(LogType.Log_GameProc, 0, "{0}\n{1}", exception.Message, exception.StackTrace);
	}
}
