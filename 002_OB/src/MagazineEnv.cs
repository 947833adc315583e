/*
 * Tracks the bullet allowance for the device addressed by userID and reports it once per second as
 * MagazineAck while progress is 5. During battle, Update walks MagazineConfig.Config in order and
 * adds each entry's bulletNum once passTime reaches that entry's time. ManualAddBullet adds more
 * on request and sends immediately. A move to progress 1, 2, 4, 5 or 6 zeroes every counter and
 * sends a reset-mode message.
 */
using System;

public class MagazineEnv : GameServiceObject
{
    private float m_time = 0;

    public int userID;

    private int configIndex = 0;

    public int m_TotalBulletsNumber = 0;

    public int m_CurBullesNumber = 0;

    const float CircleTime = 1;

    private DataManager m_data = DataManager.Instance;

    public byte online = 0;

    public int status = 0;

    public UInt16 priErrorCode;

    public UInt16 subErrorCode;

    public MagazineEnv(int _userID)
        : base()
    {
        userID = _userID;
        AddEvent(EventDef.NotifyGameProgress, new Action<NotifyGameProgressEvent>(OnNotifyGameProgress));

        Shell.LogInfo_Game(LogType.Log_All, 0, "Magazine[{0}] Create Success.", userID);
    }

    private void OnNotifyGameProgress(NotifyGameProgressEvent ev)
    {
        switch (ev.progress)
        {
            case 1:
            case 2:
            case 4:
            case 5:
            case 6:
                Reset();
                break;
        }
    }

    public void Reset()
    {
        m_TotalBulletsNumber = 0;
        m_CurBullesNumber = 0;
        configIndex = 0;
        m_time = 0;

        ResetMagazineProto();
    }

    /// <summary>
    /// 比赛开始时，加弹机构中发送弹药数量为0。
    /// </summary>
    public override void Update()
    {
        if (m_data.progress != 5)
            return;
        //比赛时间 > 配置表设定时间 则开始增加子弹总数 每次增加配置表设定数
        if (configIndex < MagazineConfig.Config.Length && m_data.passTime >= MagazineConfig.Config[configIndex].time)
        {
            // Only one entry is applied per frame and configIndex never moves back. Several
            // entries that are all due are therefore added over consecutive frames, and each entry
            // is added once.
            m_TotalBulletsNumber += MagazineConfig.Config[configIndex].bulletNum;//子弹总数增加
            configIndex++;//指向下一次时间
            //输出日志记录
            Shell.LogInfo_Game(LogType.Log_All, 0, "加弹机构[{0}]要求加弹 : {1},Battble_pass_time: {2}", userID, m_TotalBulletsNumber, m_data.passTime);
        }

        //周期性发送数据协议
        m_time += GameService.deltaTime;
        if (m_time >= CircleTime)
        {
            m_time -= CircleTime;
            SendMagazineProto();
        }
    }

    public override void OnDestroy()
    {
        RemoveEvent(EventDef.NotifyGameProgress, new Action<NotifyGameProgressEvent>(OnNotifyGameProgress));
    }

    private void SendMagazineProto()
    {
        tMagazineDownLinkData send = default(tMagazineDownLinkData);
        send.status = 0x00;//待机模式
        send.push_bullets = (ushort)m_CurBullesNumber;
        // Counts are cast to ushort, so a total above 65535 wraps.
        send.apped_bullets = (ushort)m_TotalBulletsNumber;

        PostProto(ProtoDef.MagazineAck, send, userID);
    }

    private void ResetMagazineProto()
    {
        tMagazineDownLinkData send = default(tMagazineDownLinkData);
        send.status = 0x01;//复位模式
        PostProto(ProtoDef.MagazineAck, send, userID);
    }

    //手动加弹
    public void ManualAddBullet(int num)
    {
        // Zero or negative amounts are ignored and nothing is sent.
        if (num <= 0)
            return;
        m_TotalBulletsNumber += num;
        //发送数据
        SendMagazineProto();
        //日志输出
        Shell.LogInfo_Game(LogType.Log_All, 0, "加弹机构[{0}]手动加弹 : {1},Battble_pass_time: {2}", userID, m_TotalBulletsNumber, m_data.passTime);
    }
}
