/// <summary>
/// A lazily created singleton that owns four SupplyEnv stations (array slots 1–4, built with ids
/// 32–35) and routes supply control messages into their event queues. Start must run before Update
/// or any handler, because it creates the array, the data reference and the subscriptions. Game
/// progress changes clear queues, queue reloads and set two team bullet pools. During progress 5,
/// those pools are refilled every AddBulletTimeSpan seconds. Station reports are copied onto the
/// matching SupplyEnv. Non-60 senders are gated on progress and pool checks.
/// </summary>
public class SupplyManager : GameServiceObject
{
    private static SupplyManager m_ins = null;
    public static SupplyManager Instance
    {
        get
        {
            if ((m_ins) == null)
                m_ins = new SupplyManager();
            return m_ins;
        }
    }
    /// <summary>
    /// Slot 0 stays null, so station numbers 1–4 index directly. CheckSupplyId rejects 0.
    /// </summary>
    public SupplyEnv[] supplyArr;
    private DataManager m_data;

    private bool isCountdownTiem;
    private float countdownTime;

    /// <summary>
    /// Pools for student bullet requests. This class only sets, refills and compares them with
    /// zero.
    /// </summary>
    public int redLeftBullets;
    public int blueLeftBullets;

    public override void Start()
    {
        countdownTime = 0;
        isCountdownTiem = false;

        supplyArr = new SupplyEnv[5];

        m_data = DataManager.Instance;

        supplyArr[1] = new SupplyEnv(32);
        supplyArr[2] = new SupplyEnv(33);
        supplyArr[3] = new SupplyEnv(34);
        supplyArr[4] = new SupplyEnv(35);
        AddEvent(ProtoDef.SupplyControl_ClearBullets, OnControl_ClearBullets);
        AddEvent(ProtoDef.SupplyControl_Export, OnControl_Export);
        AddEvent(ProtoDef.SupplyControl_FreedBullets, OnControl_FreedBullets);
        AddEvent(ProtoDef.SupplyControl_ReloadBullets, OnControl_ReloadBullets);
        AddEvent(ProtoDef.SupplyControl_ClearScale, OnControl_ClearScale);
        AddEvent(ProtoDef.SupplyStateReport, OnUpdateSupplyState);
        AddEvent(ProtoDef.SupplyClearScaleAck, OnSupplyClearScaleAck);
        AddEvent(EventDef.NotifyGameProgress, OnNotifyGameProgress);

        AddEvent(ProtoDef.MakeBulletsReq, OnStuMakeBullets);
    }

    public override void Update()
    {
        // The countdown ticks only during progress 5. The flag itself is cleared only on progress
        // 2.
        if (this.isCountdownTiem && this.m_data.progress == 5)
        {
            countdownTime -= GameService.deltaTime;
            // The timer resets to the full span instead of adding, so the negative overshoot is
            // dropped. With a span of 60, each pool gains AddBulletNum about every 60 seconds.
            if (countdownTime < 0)
                OnCountdownTimeCallback();
        }
    }

    private void OnNotifyGameProgress(NotifyGameProgressEvent ev)
    {
        // idle状态清除弹药
        if (ev.progress == 2)
        {
            // On progress 2, pending events are dropped before reload(1) is queued, so the reload
            // is next for each station. The scale-clear request follows. Progress 2 also reaches
            // the else branch below, which zeroes the pools.
            this.StopCountdownTime();
            supplyArr[1].ClearQue();
            supplyArr[2].ClearQue();
            supplyArr[3].ClearQue();
            supplyArr[4].ClearQue();

            supplyArr[1].PushSupplyEvent(new SupplyReloadEvent(1));
            supplyArr[2].PushSupplyEvent(new SupplyReloadEvent(1));
            supplyArr[3].PushSupplyEvent(new SupplyReloadEvent(1));
            supplyArr[4].PushSupplyEvent(new SupplyReloadEvent(1));

            this.SendSupplyClearScaleReq();
        }
        // 倒计时、比赛开始、下半场，都会装填子弹
        if (ev.progress == 3 || ev.progress == 5 || ev.progress == 4)
        {
            // These reload(0) events are added behind whatever is already queued; the queue is not
            // cleared here.
            supplyArr[1].PushSupplyEvent(new SupplyReloadEvent(0));
            supplyArr[2].PushSupplyEvent(new SupplyReloadEvent(0));
            supplyArr[3].PushSupplyEvent(new SupplyReloadEvent(0));
            supplyArr[4].PushSupplyEvent(new SupplyReloadEvent(0));
        }
        // 比赛开始
        if (ev.progress == 5)
        {
            // Only progress 5 fills the pools and restarts the countdown from a full span. Every
            // other progress zeroes the pools.
            redLeftBullets = SupplyConfig.StartBulletNum;
            blueLeftBullets = SupplyConfig.StartBulletNum;

            supplyArr[1].ResetBullets();
            supplyArr[2].ResetBullets();
            supplyArr[3].ResetBullets();
            supplyArr[4].ResetBullets();
            this.StartCountdownTime();
        }
        // 其他状态都要清除子弹
        else
        {
            redLeftBullets = 0;
            blueLeftBullets = 0;

            supplyArr[1].ResetBullets();
            supplyArr[2].ResetBullets();
            supplyArr[3].ResetBullets();
            supplyArr[4].ResetBullets();
        }
    }

    private void OnUpdateSupplyState(RecvProtoEvent ev)
    {
        SupplyStateReport proto = (SupplyStateReport)ev.proto;

        // Maps a reporting userid to an array slot: 32 → 1 and 35 → 4. Ids that map outside 0–4,
        // or to the empty slot 0, are ignored.
        int supplyIndex = ev.userid - 32 + 1;
        if (supplyIndex < 0 || supplyIndex >= supplyArr.Length || supplyArr[supplyIndex] == null)
            return;

        // Any report marks the station as connected before its counters are copied.
        this.supplyArr[supplyIndex].SetConnection(1);

        this.supplyArr[supplyIndex].report = proto;
        this.supplyArr[supplyIndex].remainingBox = proto.box_remainingNum;
        this.supplyArr[supplyIndex].readyBox = proto.box_readyNum;
        this.supplyArr[supplyIndex].freedBox = proto.box_freedNum;
        this.supplyArr[supplyIndex].bulletLeakNum = proto.bullet_leakNum;
        this.supplyArr[supplyIndex].isInFreed = proto.isInFreed;
    }

    private void SendSupplyClearScaleReq()
    {
        Shell.LogInfo_Game(LogType.Log_GameProc, 0, "服务器请求全部补给站清扫子弹称");
        // The request has no body; only the message id and the target station matter.
        this.PostProto(ProtoDef.SupplyClearScaleReq, null, supplyArr[1].userid);
        this.PostProto(ProtoDef.SupplyClearScaleReq, null, supplyArr[2].userid);
        this.PostProto(ProtoDef.SupplyClearScaleReq, null, supplyArr[3].userid);
        this.PostProto(ProtoDef.SupplyClearScaleReq, null, supplyArr[4].userid);
    }

    private void OnSupplyClearScaleAck(RecvProtoEvent ev)
    {
        SupplyClearScaleAck proto = (SupplyClearScaleAck)ev.proto;
        Shell.LogInfo_Game(LogType.Log_GameProc, 0, "收到补给站清扫子弹称Ack");
    }

    private void StartCountdownTime()
    {
        countdownTime = SupplyConfig.AddBulletTimeSpan;
        isCountdownTiem = true;
    }

    private void OnCountdownTimeCallback()
    {
        countdownTime = SupplyConfig.AddBulletTimeSpan;
        this.redLeftBullets += SupplyConfig.AddBulletNum;
        this.blueLeftBullets += SupplyConfig.AddBulletNum;
    }

    private void StopCountdownTime()
    {
        isCountdownTiem = false;
        countdownTime = 0;
    }


    private void OnStuMakeBullets(RecvProtoEvent ev)
    {
        ProtoV3Header header = (ProtoV3Header)ev.header;

        StuSupplyCtrl proto = (StuSupplyCtrl)ev.proto;

        // Student requests are accepted only in GameMode 2 during progress 5, and only when the
        // header's robot matches the robot named in the request.
        if (this.m_data.GameMode != 2)
            return;

        if (m_data.progress != 5)
            return;

        if (header.robot.id != proto.robotid)
            return;

        bool deny = false;
        // supplyid 1 draws on the red pool and 2 on the blue pool. A pool at zero denies the
        // request, but a positive pool is not checked against the bullet count asked for.
        if (proto.supplyid == 1 && redLeftBullets == 0)
            deny = true;
        if (proto.supplyid == 2 && blueLeftBullets == 0)
            deny = true;
        if (deny)
        {
            Shell.LogWarning_Game(LogType.Log_GameProc, proto.supplyid, "请求已拒绝：学生请求{0}加弹，学生可用子弹为0", GetSupplyName((int)proto.supplyid));
            return;
        }

        int supplyIndex = 0;
        // Student supply 1 goes to slot 1 (id 32), and supply 2 goes to slot 3 (id 34).
        if (proto.supplyid == 1) supplyIndex = 1;
        if (proto.supplyid == 2) supplyIndex = 3;
        supplyArr[supplyIndex].PushSupplyEvent(new SupplyFreedEvent((int)proto.bullets,proto.robotid));
    }

    #region 客户端控制

    /// <summary>
    /// 判断补给站是否存在
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private bool CheckSupplyId(int id)
    {
        // A valid id is a slot within the array that holds a station. Anything else is logged as a
        // bad command.
        if (id >= 0 && id < supplyArr.Length && supplyArr[id] != null)
            return true;
        else
        {
            Shell.LogError_Game(LogType.Log_GameProc, id, "{0} 补给站控制命令错误", id);
            return false;
        }
    }

    // 控制装填
    private void OnControl_ReloadBullets(RecvProtoEvent ev)
    {
        ProtoClientHeader header = (ProtoClientHeader)ev.header;
        SupplyControl_ReloadBullets proto = (SupplyControl_ReloadBullets)ev.proto;

        if (!CheckSupplyId(proto.supplyId))
            return;
        // Reloading is allowed only at progress 1, 2 or 6.
        if (this.m_data.progress != 2 && this.m_data.progress != 1 && this.m_data.progress != 6)
        {
            Shell.LogErrorOnConsole("非空闲、3分钟倒计时、比赛结束，不可装填子弹");
            return;
        }
        // While the last report shows reloading, only command 1 is refused. Other commands still
        // go through.
        if (supplyArr[proto.supplyId].report != null && supplyArr[proto.supplyId].report.IsReloading == 1)
        {
            if (proto.command == 1)
            {
                Shell.LogErrorOnConsole("已经正在装填子弹，不可重复操作");
                return;
            }
        }
        // The sender check comes after the progress and reload checks, so those rejections are
        // logged for any sender.
        if (header.sender_id != 60)
        {
            Shell.LogErrorOnConsole("装填子弹只能由裁判发起");
            return;
        }

        // Clearing the queue first makes this reload the next event the station handles.
        supplyArr[proto.supplyId].ClearQue();
        supplyArr[proto.supplyId].PushSupplyEvent(new SupplyReloadEvent(proto.command));
    }

    // 控制清弹
    private void OnControl_ClearBullets(RecvProtoEvent ev)
    {
        ProtoClientHeader header = (ProtoClientHeader)ev.header;
        SupplyControl_ClearBullets proto = (SupplyControl_ClearBullets)ev.proto;

        if (!CheckSupplyId(proto.supplyId))
            return;
        if (this.m_data.progress != 2 && this.m_data.progress != 1 && this.m_data.progress != 6)
            return;
        // Clearing requires the station to be Idle and not reloading. Every rejection in this
        // handler returns without logging.
        if ((byte)supplyArr[proto.supplyId].GetStatus() != (byte)SupplyStatus.Idle)
            return;
        if (supplyArr[proto.supplyId].report != null && supplyArr[proto.supplyId].report.IsReloading == 1)
            return;
        if (header.sender_id != 60)
            return;

        // Order matters: reload(0) is queued ahead of the clear event, on an emptied queue.
        supplyArr[proto.supplyId].ClearQue();
        supplyArr[proto.supplyId].PushSupplyEvent(new SupplyReloadEvent(0));
        supplyArr[proto.supplyId].PushSupplyEvent(new SupplyClearEvent());
    }

    // 控制放弹
    private void OnControl_FreedBullets(RecvProtoEvent ev)
    {
        ProtoClientHeader header = (ProtoClientHeader)ev.header;
        SupplyControl_FreedBullets proto = (SupplyControl_FreedBullets)ev.proto;

        if (!CheckSupplyId(proto.supplyId))
            return;
        // Sender 60 skips the progress and pool checks and builds the event with the true flag.
        // Other senders need progress 5 and a non-empty team pool.
        if (header.sender_id == 60)
        {
            supplyArr[proto.supplyId].PushSupplyEvent(new SupplyFreedEvent(proto.bulletsNum, true));
        }
        else
        {
            if (this.m_data.progress != 5)
                return;

            // 学生端发送加弹请求，可用剩余弹丸数为0，拒绝
            bool deny = false;
            // Slots 1–2 draw on the red pool and 3–4 on the blue pool.
            if (proto.supplyId == 1 || proto.supplyId == 2)
            {
                if (this.redLeftBullets == 0) deny = true;
            }
            if (proto.supplyId == 3 || proto.supplyId == 4)
            {
                if (this.blueLeftBullets == 0) deny = true;
            }
            if (deny)
            {
                Shell.LogWarning_Game(LogType.Log_GameProc, proto.supplyId, "请求已拒绝：学生请求{0}加弹，学生可用子弹为0", GetSupplyName((int)proto.supplyId));
                return;
            }
            supplyArr[proto.supplyId].PushSupplyEvent(new SupplyFreedEvent(proto.bulletsNum, proto.clientId));
        }
    }

    // 控制挡板
    private void OnControl_Export(RecvProtoEvent ev)
    {
        ProtoClientHeader header = (ProtoClientHeader)ev.header;
        SupplyControl_Export proto = (SupplyControl_Export)ev.proto;

        if (!CheckSupplyId(proto.supplyId))
            return;
        // Uses the same split as freeing: sender 60 is always queued with the true flag, and
        // others only during progress 5.
        if (header.sender_id == 60)
        {
            supplyArr[proto.supplyId].PushSupplyEvent(new SupplyExportEvent(proto.command, true));
        }
        else
        {
            if (this.m_data.progress != 5)
                return;

            supplyArr[proto.supplyId].PushSupplyEvent(new SupplyExportEvent(proto.command));
        }
    }

    // 让对饮补给站清扫子弹称
    private void OnControl_ClearScale(RecvProtoEvent ev)
    {
        SupplyControl_ClearScale proto = (SupplyControl_ClearScale)ev.proto;
        if (!CheckSupplyId((int)proto.supplyId))
            return;
        // Sent straight to the station, with no progress or sender check and no queueing.
        this.PostProto(ProtoDef.SupplyClearScaleReq, null, supplyArr[proto.supplyId].userid);
        Shell.LogWarning_Debug(LogType.Log_All, proto.supplyId, "{0}清扫子弹称", GetSupplyName((int)proto.supplyId));
    }

    private string GetSupplyName(int supplyid)
    {
        // Accepts either a slot number (1–4) or a station userid (32–35). Anything else gives an
        // empty name.
        if (supplyid == 1 || supplyid == 32)
            return "红方1号补给站";
        else if (supplyid == 2 || supplyid == 33)
            return "红方2号补给站";
        else if (supplyid == 3 || supplyid == 34)
            return "蓝方1号补给站";
        else if (supplyid == 4 || supplyid == 35)
            return "蓝方2号补给站";
        else
            return string.Empty;
    }

    #endregion
}

public class SupplyControlDef
{
    public const byte SetSupply = 0;
    public const byte Freed = 1;
    public const byte Export = 2;
}

public class SupplyActions
{
    public const byte Offline = 0;
    public const byte Online = 1;

    public const byte Unaccepted = 0;
    public const byte Accepted = 1;

    public const byte ExoprtClose = 0;
    public const byte ExoprtOpen = 1;

    public const byte ReloadTurnOff = 0;
    public const byte ReloadTurnOn = 1;

    public const byte No = 0;
    public const byte Yes = 1;
}

public class SupplyStating
{
    public const byte None = 0;
    public const byte NoInit = 1;
    public const byte Reloading = 2;
    public const byte Shutdown = 3;
    public const byte FailState = 4;
    public const byte BulletGear0 = 5;
    public const byte BulletGear1 = 6;
    public const byte LoadSelector0 = 7;
    public const byte Box0 = 8;
    public const byte Box1 = 9;
    public const byte Box3 = 10;
}
