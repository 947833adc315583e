/*
 * Handles technical-challenge messages. A device upload is stored per user in DataManager, an
 * emergency message kicks the named robot, and a control request is repacked into a fixed 32-byte
 * payload and forwarded to one robot. Start registers the three handlers and caches the
 * RobotManager and DataManager singletons that the handlers read.
 */
using System;

public class ChallengeManager : GameServiceObject
{
    private static ChallengeManager m_instance;
    public static ChallengeManager Instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new ChallengeManager();
            return m_instance;
        }
    }

    private ChallengeManager()
    {
    }
    private RobotManager m_robotMgr;
    private DataManager m_data;
    public override void Start()
    {
        AddEvent(ProtoDef.TechRoboCtrlReq, OnTechRoboCtrlReq);
        AddEvent(ProtoDef.TechRoboEmer, OnTechRoboEmer);
        AddEvent(ProtoDef.TechRobotDeviceUploadReq, OnTechRoboDeviceUploadReq);
        m_robotMgr = RobotManager.Instance;
        m_data = DataManager.Instance;
    }

    private void OnTechRoboDeviceUploadReq(RecvProtoEvent ev)
    {
        ProtoV3Header dataHead = (ProtoV3Header)ev.header;
        int userid = ev.userid;
        if (ev.proto == null)
            return;
        TechDeviceToServer_t techDeviceToServer_t = (TechDeviceToServer_t)ev.proto;

        // Replaces the whole stored array for this user. The indexer expects
        // TechChanllengeStudentData to already hold an entry for userid.
        m_data.TechChanllengeStudentData[userid].data_arr = techDeviceToServer_t.userData;
    }

    //机器人自爆指令
    private void OnTechRoboEmer(RecvProtoEvent ev)
    {
        if (ev.proto == null)
            return;
        TechRoboEmer techEmer = ev.proto as TechRoboEmer;
        m_robotMgr.KickRobot(techEmer.robot_id);
    }

    private void OnTechRoboCtrlReq(RecvProtoEvent ev)
    {
        if (ev.proto == null)
            return;
        TechRoboCtrlReq techCtrl = ev.proto as TechRoboCtrlReq;
        TechSeverToDevice_t techCtrl_t2d = new TechSeverToDevice_t();

        byte[] tochcontrolbuf = ProtoManager.StructToBytes(techCtrl);

        byte[] tochcontrolbuf2 = new byte[32];
        // The serialized request fills the front of the 32-byte buffer and the rest stays zero. A
        // request longer than 32 bytes makes Array.Copy throw.
        Array.Copy(tochcontrolbuf, tochcontrolbuf2, tochcontrolbuf.Length);

        techCtrl_t2d.userData = tochcontrolbuf2;

        byte id = techCtrl.robots_id;
        // The target is always resolved in the red camp, whichever side the request came from.
        int robotUserId = UserIDConvertor.GetRobotUserID((byte)Camp.Camp_Red, id);

        PostProto(ProtoDef.TechRobotDeviceCtrlAck, techCtrl_t2d, robotUserId);

    }
}
