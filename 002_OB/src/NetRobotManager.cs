/*
 * Lazily created singleton that tracks RobotNetObject instances. InstantiateRobot builds a robot
 * from a simulator's InstantiationReq and copies position, rotation quaternion, parent and owner
 * into its synced data. It then broadcasts an InstantiationAck with the new netId to all
 * simulators. DestroyRobotByUserId destroys every robot whose userId matches and logs each
 * removal.
 */
using System.Collections.Generic;

//机器人管理器
public class NetRobotManager : GameServiceObject
{
    static private NetRobotManager m_instance;           //对象管理
    static public NetRobotManager Instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new NetRobotManager();
            return m_instance;
        }
    }
    public List<RobotNetObject> robots;      //机器人管理

    private NetRobotManager()
    {
        robots = new List<RobotNetObject>();
    }
    //实例化机器人对象
    public void InstantiateRobot(SimulatorClientProto.InstantiationReq req)
    {
        RobotNetObject robot = new RobotNetObject();
        // The robot joins the list before its fields are filled and before the ack is posted.
        robots.Add(robot);
        robot.RtData.x = req.Position.X;
        robot.RtData.y = req.Position.Y;
        robot.RtData.z = req.Position.Z;
        robot.RtData.rx = req.Rotation.X;
        robot.RtData.ry = req.Rotation.Y;
        robot.RtData.rz = req.Rotation.Z;
        robot.RtData.rw = req.Rotation.W;
        robot.RtData.parentId = req.ParentId;
        robot.RtData.userId = req.UserId;

        SimulatorClientProto.InstantiationAck ack = new SimulatorClientProto.InstantiationAck();
        ack.UserId = robot.RtData.userId;
        ack.Position = req.Position;
        ack.Rotation = req.Rotation;
        ack.UserId = req.UserId;
        ack.ObjectType = 1;
        ack.ParentId = req.ParentId;
        ack.NetWorkId = robot.netId;

        PostProto(ProtoDef.InstantiationAck, ack, UserID.SIMULATOR_INDEX_ALL);

        Shell.LogInfo_Debug(LogType.Log_All, 0, "网络对象[{0}]已创建", robot.netId);

    }

    //根据 UserID 注销机器人
    public void DestroyRobotByUserId(int userId)
    {
        // Matches are gathered into a separate list first, so robots is never changed while the
        // first loop enumerates it. A user with no robots destroys nothing.
        List<RobotNetObject> list = new List<RobotNetObject>();
        foreach (RobotNetObject robot in robots)
        {
            if (robot.RtData.userId == userId)
            {
                list.Add(robot);
            }
        }

        foreach (RobotNetObject robot in list)
        {
            ServiceObject.Destroy(robot);
            Shell.LogErrorOnConsole("机器人[{0}]移除", robot.RtData.userId);
        }
    }
}
