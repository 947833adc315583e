/*
 * Runs latency and loss tests against robots 1-8 and 11-18. Starting a test resets one
 * RobotTimeDelay per robot id, writes a fresh CSV with a header row, and starts either downlink
 * sending or uplink reporting. Acks and reports arriving as protocol events are routed by sender
 * userid to the matching RobotTimeDelay, and uplink data packets are echoed straight back as acks.
 */
using System;
using System.IO;

public class TestTimeDelayManager : GameServiceObject
{
    private static TestTimeDelayManager m_instance;
    public static TestTimeDelayManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new TestTimeDelayManager();
            }
            return m_instance;
        }
    }

    public int waitMilliSeconds;
    public int packageCount;
    public RobotTimeDelay[] robotsDelay;
    public string downTestPath;
    public string upTestPath;

    public override void Start()
    {
        // The handlers index robotsDelay by ev.userid, so they need a test to have been started
        // (the array is null before that) and a userid below 20.
        AddEvent(ProtoDef.TestTimeDelayDownDataAck, OnTestTimeDelayDownAck);
        AddEvent(ProtoDef.TestTimeDelayDownRecord, OnTestTimeDelayDownRecord);
        AddEvent(ProtoDef.TestTimeDelayUpData, OnTestTimeDelayUpData);
        AddEvent(ProtoDef.TestTimeDelayUpRecord, OnTestTimeDelayUpRecord);
    }

    private void InitRobotTimeDelay()
    {
        // Trackers from an earlier test are destroyed before the array is replaced, so each test
        // starts from new objects.
        if (robotsDelay!=null)
        {
            for (int i = 0; i < robotsDelay.Length; i++)
            {
                if (robotsDelay[i]!=null)Destroy(robotsDelay[i]);
            }
        }
        // Twenty slots indexed directly by robot id; ids 0, 9, 10 and 19 get trackers that the
        // test loops never drive.
        robotsDelay = new RobotTimeDelay[20];
        for (int i = 0; i < robotsDelay.Length; i++)
        {
            robotsDelay[i] = new RobotTimeDelay();
            robotsDelay[i].robotId = i;
        }
    }

    public void StartDownTestDelay(int _count ,int _millisec)
    {
        InitRobotTimeDelay();
        // The file name holds the count and the interval in seconds, formatted with the current
        // culture; for example, 100 and 500 ms give "down-(100c 0.5i)" followed by the timestamp.
        downTestPath = string.Format("down-({0}c {1}i){2}.csv", _count, _millisec / 1000f,
            DateTime.Now.ToString("yyy-MM-dd-HH-mm-ss"));
        // Deleting first ensures the header row is the first line before later appends.
        if (File.Exists(downTestPath))
        {
            File.Delete(downTestPath);
        }
        File.AppendAllText(downTestPath,"机器人id,时间,发包总量,时间间隔(s),串口丢包率,wifi丢包率,上行丢包数,总丢包数(ms),总丢包率(Server),串口延时(ms),平均延时(Server),wifi丢包序号\n" ,System.Text.Encoding.Default);
        SendTestData(_count,_millisec);
    }

    public void StartUpTestDelay(int _count, int _millisec)
    {
        InitRobotTimeDelay();
        upTestPath = string.Format("up-({0}c {1}i){2}.csv", _count, _millisec / 1000f,
            DateTime.Now.ToString("yyy-MM-dd-HH-mm-ss"));
        if (File.Exists(upTestPath))
        {
            File.Delete(upTestPath);
        }
        File.AppendAllText(upTestPath, "机器人id,时间,发包总量,时间间隔(s),总延时(主控ms),串口延时(ms),串口丢包数量,串口丢包率,wifi丢包数量,wifi丢包率,wifi丢包序号\n", System.Text.Encoding.Default);
        SendTestStartUpAck(_count,_millisec);
    }

    private void SendTestData(int _count, int _millisec)
    {

        for (int i = 1; i <= 8; i++)
        {
            robotsDelay[i].StartSendPackage(_count,_millisec);
        }
        for (int i = 11; i <= 18; i++)
        {
            robotsDelay[i].StartSendPackage(_count, _millisec);
        }
    }

    private void OnTestTimeDelayDownAck(RecvProtoEvent ev)
    {
        // The as-cast yields null if the payload is another type, and that null is passed on to
        // RecvAck.
        TestTimeDelayDownData info = ev.proto as TestTimeDelayDownData;
        robotsDelay[ev.userid].RecvAck(info);
    }
    private void OnTestTimeDelayDownRecord(RecvProtoEvent ev)
    {
        TestTimeDelayDownRecord info = ev.proto as TestTimeDelayDownRecord;
        robotsDelay[ev.userid].RecvDownReport(info);
    }

    public void SendTestStartUpAck(int _cout, int _inteval)
    {
        for (int i = 1; i <= 8; i++)
        {
           //機器人循环開始發包
            robotsDelay[i].SendTestStartUpAck(_cout, _inteval);
        }
        for (int i = 11; i <= 18; i++)
        {
            robotsDelay[i].SendTestStartUpAck(_cout, _inteval);
        }
    }

    private void OnTestTimeDelayUpData(RecvProtoEvent ev)
    {
        // Echoes the received proto back to its sender as TestTimeDelayUpDataAck.
        PostProto(ProtoDef.TestTimeDelayUpDataAck, ev.proto, ev.userid);
    }
    private void OnTestTimeDelayUpRecord(RecvProtoEvent ev)
    {
        TestTimeDelayUpRecord info = ev.proto as TestTimeDelayUpRecord;
        robotsDelay[ev.userid].RecvUpReport(info);
    }
}
