/*
 * Relays messages between robots and clients of the same team, and defines bit masks per user id.
 * MaskDef fills its static masks when the type is first used, through the private instance held in
 * self. Start must run on RobotCommunicationManager before any message arrives, since it sets the
 * lookup utility and the handler table. Each incoming request is then validated, logged and
 * forwarded according to its receiver's type.
 */
using System;

namespace SelvaVel
{

    public class MaskDef
    {
        public static uint RedRobotMask;
        public static uint BlueRobotMask;
        public static uint RedClientMask;
        public static uint BlueClientMask;

        public static uint RedStuPCMask;
        public static uint BlueStuPCMask;
        private uint[] maskArr = null;
        private MaskDef()
        {
            // Index i holds bit i-1 for i from 1 to 19 and index 0 stays 0, so user id 3 maps to
            // 4.
            maskArr = new uint[20];
            maskArr[1] = 1;
            for (int i = 2; i < 20; i++)
            {
                maskArr[i] = (maskArr[i - 1] << 1);
            }
            Init();
        }

        /// <summary>
        /// Worked values: red robots 1 to 8 give 0xFF, blue robots 11 to 18 give 0x3FC00, red
        /// clients 1 to 6 give 0x3F and blue clients 11 to 16 give 0xFC00; the StuPC masks copy the
        /// client masks.
        /// </summary>
        private void Init()
        {
            RedRobotMask = 0;
            for (uint i = 1; i <= 8; i++)
            {
                RedRobotMask |= maskArr[i];
            }

            BlueRobotMask = 0;
			for (uint i = 11; i <= 18; i++)
            {
                BlueRobotMask |= maskArr[i];
            }

            RedClientMask = 0;
            for (uint i = 1; i <= 6; i++)
            {
                RedClientMask |= maskArr[i];
            }

            BlueClientMask = 0;
            for (uint i = 11; i <= 16; i++)
            {
                BlueClientMask |= maskArr[i];
            }
            RedStuPCMask = RedClientMask;
            BlueStuPCMask = BlueClientMask;
        }

        /// <summary>
        /// True when the mask has the user's bit set, e.g. IsOpen(RedRobotMask, 3) is true and
        /// IsOpen(RedRobotMask, 11) is false; userid must lie in 0 to 19 to index maskArr.
        /// </summary>
        public static bool IsOpen(uint mask, int userid)
        {
            return (mask & self.maskArr[userid]) != 0;
        }

        /// <summary>
        /// Declared last, but the mask fields have no initializers of their own, so the values the
        /// constructor writes are the ones kept.
        /// </summary>
        private static MaskDef self = new MaskDef();
    }
    public class RobotCommunicationManager : GameServiceObject
    {
        private static RobotCommunicationManager m_ins = null;

        /// <summary>
        /// Created on first access and shared after that.
        /// </summary>
        public static RobotCommunicationManager Instance
        {
            get
            {
                if (m_ins == null)
                    m_ins = new RobotCommunicationManager();
                return m_ins;
            }
        }

        /// <summary>
        /// Indexed by the receiver's type: 1 robot, 2 client, 3 supply, 4 StuPC; slot 0 stays
        /// empty.
        /// </summary>
        private Action<RobotCommunicationReq, Object>[] evtArr = null;
        private CommunicationUtility commutiliy;
        public RobotCommunicationManager()
        {

        }

        public override void Start()
        {
            commutiliy = CommunicationUtility.Instance;
            // Both the robot protocol and the client protocol lead to the same handler.
            AddEvent(ProtoDef.Communication_RobotToServer, OnCommunication);
            AddEvent(ProtoDef.Communicaton_ClientToServer, OnCommunication);

            evtArr = new Action<RobotCommunicationReq, Object>[5];
            evtArr[1] = OnSendToRobot;
            evtArr[2] = OnSendToClient;
            evtArr[3] = OnSendToSupply;//现在用不到
			evtArr[4] = OnSendToStuPC;
        }

        private void OnCommunication(RecvProtoEvent ev)
        {
			if (ev == null || ev.proto == null)
                return;
            RobotCommunicationReq proto = (RobotCommunicationReq)ev.proto;
            if (!IsValidCommunicaton(proto))
                return;
            string decs = string.Format("收到车间通信 - {0} 发给 {1}", commutiliy[proto.senderid].title, commutiliy[proto.receiverid].title);
            Shell.LogSuc_Game(LogType.Log_Debug, 0, decs);
            // The receiver's type selects the forwarding handler, which passes on the request and
            // its studata.
            evtArr[(commutiliy[proto.receiverid].type)](proto,ev.studata);
        }

        private void OnSendToRobot(RobotCommunicationReq req,Object studata)
        {
            SendProtoEvent ev = new SendProtoEvent(ProtoDef.Communication_ServerToRobot, commutiliy[req.receiverid].userid);
            ev.proto = req;
            ev.studata = studata;
            PostProto(ev);
        }

        private void OnSendToClient(RobotCommunicationReq req, Object studata)
        {
            SendProtoEvent ev = new SendProtoEvent(ProtoDef.Communication_ServerToClient, commutiliy[req.receiverid].userid);
            ev.proto = req;
            ev.studata = studata;
            PostProto(ev);
        }

		private void OnSendToStuPC(RobotCommunicationReq req, Object studata)
        {
			// StuPC receivers get the same server-to-client protocol as clients, addressed to the
			// receiver's user id.
			SendProtoEvent ev = new SendProtoEvent(ProtoDef.Communication_ServerToClient, commutiliy[req.receiverid].userid);
            ev.proto = req;
            ev.studata = studata;
            PostProto(ev);
        }

        /// <summary>
        /// Supply receivers pass validation, but nothing is forwarded to them.
        /// </summary>
        private void OnSendToSupply(RobotCommunicationReq req, Object studata)
        {
        }

        /// <summary>
        /// Rejects a request whose sender or receiver id is unknown to the utility, or whose two
        /// ends are on different teams, logging the reason.
        /// </summary>
        private bool IsValidCommunicaton(RobotCommunicationReq req)
        {
            if (commutiliy[req.senderid] == null)
            {
                Shell.LogError_Game(LogType.Log_GameProc,0, "Error - 车间通信 - 发送者ID错误");
                return false;
            }
            if (commutiliy[req.receiverid] == null)
            {
                Shell.LogError_Game(LogType.Log_GameProc, 0, "Error - 车间通信 - 接收者ID错误");
                return false;
            }
			if (commutiliy[req.senderid].team != commutiliy[req.receiverid].team)
            {
                string sender = commutiliy[req.senderid].title;
                string receiver = commutiliy[req.receiverid].title;
                Shell.LogError_Game(LogType.Log_GameProc, 0, "Error - 车间通信 - 只允许给己方队友发送, 发送者：{0}\t接收者：{1}", sender,receiver);
                return false;
            }
			return true;
        }



    }
}
