/*
 * Measures round-trip delay and packet loss between the server and one robot, and logs and records
 * the reports of both the downlink and uplink tests. StartSendPackage arms the downlink run.
 * Update, called each game tick, then posts one timestamped packet per interval until m_count runs
 * out, followed by a completion message. RecvAck matches echoed packets by seq and sums their
 * delay, and RecvDownReport combines those marks with the robot's report into log lines and a CSV
 * row. For the uplink, SendTestStartUpAck only records count and interval and replies, while
 * RecvUpReport logs and records the robot's figures. Both report paths divide by m_fixCount, so a
 * start call must come first.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;


/// <summary>
/// 机器人时延检测类（下行）
/// </summary>
public class RobotTimeDelay : GameServiceObject
{
    /// <summary>
    /// 包序号
    /// </summary>
    uint m_seq = 0;

    /// <summary>
    /// 机器人id
    /// </summary>
    public int robotId;

    /// <summary>
    /// 统计用
    /// </summary>
    bool[] m_hashAck;

    /// <summary>
    /// 发送时间间隔(秒)
    /// </summary>
    float m_interval;
    /// <summary>
    /// 发送总次数
    /// </summary>
    int m_count;
    /// <summary>
    /// 初始化的总次数
    /// </summary>
    int m_fixCount;

    /// <summary>
    /// 当前累积时间
    /// </summary>
    float m_curtime;

    /// <summary>
    /// 累积延时
    /// </summary>
    float m_totalTolerance;

    /// <summary>
    /// 是否发送
    /// </summary>
    bool bSend = false;

    /// <summary>
    /// 开始发包
    /// </summary>
    /// <param name="_count">发送次数</param>
    /// <param name="_millisec">发送间隔时间ms</param>
    public void StartSendPackage(int _count, int _millisec)
    {
        // Converted to seconds because Update compares it with the summed deltaTime; e.g. 50 ms
        // becomes 0.05.
        m_interval = _millisec / 1000f;
        m_count = _count;
        m_fixCount = _count;
        // One ack flag per packet; each new start replaces the array, clearing the flags.
        m_hashAck = new bool[_count];

        bSend = true;
    }

    /// <summary>
    /// 发送数据
    /// </summary>
    void SendData()
    {
        TestTimeDelayDownData data = new TestTimeDelayDownData();
        // The send time travels in the packet and returns in the ack, so delay is measured on the
        // server clock alone.
        data.curTime = DateTime.Now.ToBinary();
        // seq keeps counting across starts, and RecvAck uses it as the index into m_hashAck.
        data.seq = m_seq++;

        PostProto(ProtoDef.TestTimeDelayDownData, data, robotId);
    }

    /// <summary>
    /// 通知发送结束
    /// </summary>
    void SendComplete()
    {
        TestTimeDelayDownComplete data = new TestTimeDelayDownComplete();
        data.count = (uint)m_fixCount;

        PostProto(ProtoDef.TestTimeDelayDownComplete, data, robotId);
    }


    /// <summary>
    /// 收到ack回包
    /// </summary>
    public void RecvAck(TestTimeDelayDownData ack)
    {
        // An ack before the test starts, or with an out-of-range seq, is ignored. A duplicate ack
        // is ignored too.
        if (m_hashAck == null || ack.seq >= (uint)m_hashAck.Length) return;
        if (m_hashAck[ack.seq]) return;

        DateTime recvTime = DateTime.FromBinary(ack.curTime);
        TimeSpan span = DateTime.Now - recvTime;

        // Example: a packet acked 35 ms after its stamp adds 35 to m_totalTolerance.
        float totoalTimeDelay = (float)span.TotalMilliseconds;

        m_totalTolerance += totoalTimeDelay;
        m_hashAck[ack.seq] = true;
    }

    public void RecvDownReport(TestTimeDelayDownRecord report)
    {
        Statistic(report);
    }

    /// <summary>
    /// 统计
    /// </summary>
    void Statistic(TestTimeDelayDownRecord report)
    {
        List<int> lossSeq = new List<int>();
        int lossCnt = 0;
        // Needs m_hashAck from StartSendPackage. Every slot without an ack counts as lost, and its
        // seq is kept for the CSV row.
        for (int i = 0; i < m_hashAck.Length; ++i)
        {
            if (m_hashAck[i]) continue;
            lossSeq.Add(i);
            lossCnt++;
        }

        // Example: 100 packets with 4 unacked give 0.04.
        float lossPercentage = (float)lossCnt / m_fixCount;
        // Averaged over acked packets only, so 96 acks totalling 960 ms give 10 ms. If every
        // packet is lost, the float division is 0/0 and yields NaN.
        float aveTolerance = m_totalTolerance / (m_fixCount - lossCnt);

        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "**********************下行测试Server结果**********************");
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "机器人id：" + robotId);
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "总包数：" + m_fixCount);
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "串口延时：" + report.uartDelay);
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "串口丢包数量：" + report.uartLossCnt);
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "串口丢包率：" + report.uartLossCnt / (float)m_fixCount);
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "Wifi丢包数量：" + report.wifiLossCnt);
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "Wifi丢包率：" + report.wifiLossCnt / (float)m_fixCount);
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "丢包数：" + lossCnt);
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "丢包概率：" + lossPercentage);
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "平均延时(ms)：" + aveTolerance);
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "**************************************************************");

        StringBuilder sb = new StringBuilder();
        foreach (var seq in lossSeq)
        {
            sb.Append(seq + ";");
        }

        // Appends one row per run: robot id, time, packet count, interval in seconds, serial and
        // WiFi loss rates, and the rate of losses beyond the WiFi count (4 lost, 1 WiFi, 100 sent
        // gives 0.03). The row ends with loss count, loss rate, serial delay, average delay and
        // the ';'-terminated lost seqs.
        File.AppendAllText(TestTimeDelayManager.Instance.downTestPath,
            string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11}\n", robotId,
                    DateTime.Now.ToShortTimeString(),
                    m_fixCount,
                    m_interval,
                    report.uartLossCnt / (float)m_fixCount,
                    report.wifiLossCnt / (float)m_fixCount,
                    (lossCnt - report.wifiLossCnt) / (float)m_fixCount,
                    lossCnt,
                    lossPercentage,
                    report.uartDelay,
                    aveTolerance,
                    sb.ToString()),
            Encoding.Default);
    }
    #region 上行
    /// <summary>
    /// Stores count and interval for RecvUpReport but leaves bSend false, so Update sends nothing;
    /// the robot receives the interval in milliseconds.
    /// </summary>
    public void SendTestStartUpAck(int _count, int _millisec)
    {
        m_interval = _millisec / 1000f;
        m_count = _count;
        m_fixCount = _count;
        TestTimeDelayUpStartAck ev = new TestTimeDelayUpStartAck();
        ev.count = (uint)_count;
        ev.interval = (uint)_millisec;

        PostProto(ProtoDef.TestTimeDelayUpStart, ev, robotId);
    }

    public void RecvUpReport(TestTimeDelayUpRecord report)
    {
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "*********************上行测试MainBoard结果********************");
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "机器人id：" + robotId);
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "总包数：" + m_fixCount);
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "平均延时：" + report.globalDelay);
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "串口延时：" + report.uartDelay);
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "串口丢包数量：" + report.uartLossCnt);
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "串口丢包率：" + report.uartLossCnt / (float)m_fixCount);
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "Wifi丢包数量：" + report.wifiLossCnt);
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "Wifi丢包率：" + report.wifiLossCnt / (float)m_fixCount);
        Shell.LogWarning_Debug(LogType.Log_Debug, 0, "**************************************************************");

        StringBuilder sb = new StringBuilder();
        // Zero entries in wifiLossTab are skipped; each nonzero entry is listed with a trailing
        // ';'.
        for (int i = 0; i < report.wifiLossTab.Length; ++i)
        {
            if (report.wifiLossTab[i] == 0) continue;

            sb.Append(report.wifiLossTab[i] + ";");
        }
        // Columns: robot id, time, packet count, interval in seconds, global delay, serial delay,
        // serial loss count and rate, WiFi loss count and rate, then the listed WiFi table
        // entries.
        File.AppendAllText(TestTimeDelayManager.Instance.upTestPath,
            string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10}\n", robotId,
                    DateTime.Now.ToShortTimeString(),
                    m_fixCount, m_interval,
                    report.globalDelay, report.uartDelay,
                    report.uartLossCnt, report.uartLossCnt / (float)m_fixCount,
                    report.wifiLossCnt, report.wifiLossCnt / (float)m_fixCount,
                    sb.ToString()),
            Encoding.Default);
    }

    #endregion

    public override void Update()
    {
        if (!bSend) return;

        m_curtime += GameService.deltaTime;

        // At most one packet goes out per call, even if deltaTime spans several intervals.
        // Subtracting the interval keeps the remainder, so the spacing averages out to m_interval.
        if (m_curtime >= m_interval)
        {
            m_curtime -= m_interval;
            // Completion goes out one interval after the last packet. With count 3, the first
            // three intervals send packets, and the fourth sends SendComplete and disarms.
            if (m_count <= 0)
            {
                bSend = false;
                SendComplete();
            }
            else
            {
                SendData();
                m_count--;
            }
        }
    }
}
