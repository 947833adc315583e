/*
 * Holds the live data of one supply station, its event queue and its current state object, and
 * broadcasts a status sync about once a second. Update marks the station offline after more than 3
 * seconds without a SetConnection(1) call. Going offline drops the last report, so later syncs
 * show the station as disconnected. Pushed events wait in the queue until the idle state takes
 * them. SetStatus swaps states by destroying the old object before building and initialising the
 * new one.
 */
using DotNetty.Buffers;
using System;
using System.Collections.Generic;

public class SupplyEnv : GameServiceObject
{
    /// <summary>
    /// Station id; the code treats 32 and 33 as red stations and 34 and 35 as blue ones.
    /// </summary>
    public int userid;
    public byte isOnline;
    /// <summary>
    /// Seconds since the last SetConnection(1) while online.
    /// </summary>
    public float offlineTime;
    /// <summary>
    /// Countdown to the next periodic sync, reset to 1 second each time it fires.
    /// </summary>
    public float updateTime;

    public uint remainingBox;
    public uint readyBox;
    public uint freedBox;
    public uint bulletLeakNum;
    public int usedBulletsNum;

    /// <summary>
    /// Boxes the current freed request was cut to; the freed state sets and clears it.
    /// </summary>
    public byte makeFreedNum;
    public byte maker;
    public byte curFreedNum;
    public byte isInFreed;



    /// <summary>
    /// Last FailState seen, so a log line is written only when the value changes.
    /// </summary>
    private byte errorLevel;
    private bool needShellOnLine = true;
    private SupplyBaseStatus status;
    private DataManager m_data = null;
    private Queue<SupplyBaseEvent> evQue = null;
    /// <summary>
    /// Latest station report; null while offline, which makes UpdateSupplyData send connect 0.
    /// </summary>
    public SupplyStateReport report;
    private SupplyManager parent;

    public SupplyEnv(int _userId)
    {
        userid = _userId;
        parent = SupplyManager.Instance;
    }

    public override void Start()
    {
        m_data = DataManager.Instance;
        evQue = new Queue<SupplyBaseEvent>();
        // The queue must exist before the first state is set, since the idle state reads it in its
        // Update.
        SetStatus(typeof(SupplyIdleStatus));
    }

    public override void Update()
    {
        if (isOnline == 1)
        {
            offlineTime += GameService.deltaTime;
            // Only an online station counts up, so this fires once for each drop rather than every
            // frame.
            if (offlineTime > 3)
                SetConnection(0);
        }
        updateTime -= GameService.deltaTime;
        if (updateTime < 0)
        {
            updateTime = 1;
            UpdateSupplyData(report);
        }
        // With no report the check is skipped and errorLevel keeps its last value.
        if (report != null && errorLevel != report.FailState)
        {
            errorLevel = report.FailState;
            if (errorLevel == 0)
                Shell.LogWarning_Debug(LogType.Log_All, 0, "{0} 无错误", Utility.GetSupplyID(userid));
            else if (errorLevel == 1)
                Shell.LogWarning_Debug(LogType.Log_All, 0, "{0} 错误", Utility.GetSupplyID(userid));
            else if (errorLevel == 2)
                Shell.LogWarning_Debug(LogType.Log_All, 0, "{0} 致命错误", Utility.GetSupplyID(userid));
            else
                Shell.LogWarning_Debug(LogType.Log_All, 0, "{0} 错误类型未知 Type:{1}", Utility.GetSupplyID(userid), errorLevel);
        }
    }

    public void ResetBullets()
    {
        usedBulletsNum = 0;
        makeFreedNum = 0;
        curFreedNum = 0;
    }

    public void SetConnection(byte _isOnline)
    {
        isOnline = _isOnline;
        if (isOnline == 1)
        {
            offlineTime = 0;
            // Limits the online log to the first call after start or after going offline.
            if (needShellOnLine)
            {
                Shell.LogWarning_Game(LogType.Log_GameProc, userid, "{0}上线", Utility.GetSupplyID(userid));
                needShellOnLine = false;
            }
        }
        if (isOnline == 0)
        {
            needShellOnLine = true;
            report = null;
            Shell.LogWarning_Game(LogType.Log_GameProc, userid, "{0}离线", Utility.GetSupplyID(userid));
        }
    }

    public void SetStatus(Type type,params object[] args)
    {
        if (status != null)
        {
            status.DestroySelf();
            status = null;
        }
        // The args go to the state's constructor, so their types must match it, e.g. a
        // SupplyFreedEvent for SupplyFreedStatus. Init may call SetStatus again, as the freed
        // state does when no bullets are left; the later state then replaces this one.
        status = (SupplyBaseStatus)Activator.CreateInstance(type, args);
        status.Init(this);
    }

    /// <summary>
    /// With no state object the station reads as idle.
    /// </summary>
    public SupplyStatus GetStatus()
    {
        if (status != null)
            return status.state;
        else
            return SupplyStatus.Idle;
    }

    public void SetNullStatus()
    {
        if (status != null)
            status.DestroySelf();
        status = null;
    }

    public bool PushSupplyEvent(SupplyBaseEvent ev)
    {
        // Past 100 queued events a warning is logged, but the event is still added and the method
        // still returns true.
        if (evQue.Count >= 100)
        {
            Shell.LogWarning_Game(LogType.Log_GameProc, userid, "{0}消息队列里的消息超过100", Utility.GetSupplyID(userid));
        }
        evQue.Enqueue(ev);
        return true;
    }

    public void ClearQue()
    {
        evQue.Clear();
    }


    /// <summary>
    /// Returns the oldest event, or null when the queue is empty.
    /// </summary>
    public SupplyBaseEvent GetEvent()
    {
        if (evQue.Count == 0)
            return null;
        else
            return evQue.Dequeue();
    }

    public void SetSupplyReportTime(ushort time)
    {
        SetSupplyStateReq proto = new SetSupplyStateReq();
        proto.reportTime = time;
        proto.reportReq = 0;
        // reportReq is 0 here, and the command id is converted to its robot form before sending.
        PostProto(RobotProtoIDConvertor.GetRobotCmdID(ProtoDef.SetSupplyStateReq),proto, userid);
    }

    /// <summary>
    /// Builds one sync for the server UI and all clients from the station's own counters plus the
    /// report's failure state and flags. A null report sends only the id, connect 0 and an all-zero
    /// error code array.
    /// </summary>
    public void UpdateSupplyData(SupplyStateReport proto)
    {
        SupplyStatusSync proto2 = new SupplyStatusSync();
        proto2.supplyId = (byte)userid;
        proto2.errorCodeArr = new byte[20];
        if (proto == null)
        {
            proto2.connect = (byte)0;
        }
        else
        {
            proto2.connect = (byte)1;
            proto2.usableBox = (byte)readyBox;
            proto2.usedBox = (byte)freedBox;
            // Usable bullets come from the team pool in SupplyManager; other ids leave the field
            // unset.
            if (userid == 32 || userid == 33)
                proto2.usableBullets = parent.redLeftBullets;
            if (userid == 34 || userid == 35)
                proto2.usableBullets = parent.blueLeftBullets;
            proto2.usedBullets = usedBulletsNum;
            proto2.nextaddBullets = SupplyConfig.AddBulletNum;
            proto2.makeFreedBox = makeFreedNum;
            proto2.curFreedBox = curFreedNum;
            proto2.bulletLeakNum = bulletLeakNum;
            proto2.errortype = proto.FailState;
            // A reloading flag in the report overrides the state and is sent as 1.
            if (proto.IsReloading == 1)
                proto2.state = (byte)1;
            else
                proto2.state = (byte)status.state;

            proto2.errorCodeArr = GetErrorCodeArr();
            proto2.rfid_robotIdArr = GetRFIDRobotIdArr();
        }



        PostProto(ProtoDef.UpdateSupplyDataSync, proto2, UserID.ServerUI);
        PostProto(ProtoDef.UpdateSupplyDataSync, proto2, UserID.CLIENTS_ALL);

    }

    /// <summary>
    /// Slot i holds i when robot i owns the station's matching resurgence point, else 0. The whole
    /// array is 0 when that point is not captured or the id is not 32 to 35; slot 0 is 0 either
    /// way.
    /// </summary>
    private byte[] GetRFIDRobotIdArr()
    {
        byte[] ret = new byte[20];
        ResurgenceLocManager mgr = null;
        if (userid == 32)
            mgr = RFIDManager.Instance.RedResurgenceLocMgr1;
        if (userid == 33)
            mgr = RFIDManager.Instance.RedResurgenceLocMgr2;
        if (userid == 34)
            mgr = RFIDManager.Instance.BlueResurgenceLocMgr1;
        if (userid == 35)
            mgr = RFIDManager.Instance.BlueResurgenceLocMgr2;
        if (mgr == null || !mgr.bCapture)
            return ret;
        else
        {
            for (int i = 0; i < mgr.ownerIdArray.Length; i++)
            {
                if (mgr.ownerIdArray[i])
                {
                    ret[i] = (byte)i;
                    continue;
                }
            }
            return ret;
        }
    }

    /// <summary>
    /// Packs one error code per raised flag from the front, in a fixed order, and leaves the rest
    /// 0; e.g. IsInit 0 with Box1 1 gives 1, 9, then zeros. At most ten flags can be raised, which
    /// fits within 20 slots, and with none raised the array stays all zeros.
    /// </summary>
    private byte[] GetErrorCodeArr()
    {
        int index = 0;
        byte[] ret = new byte[20];
        if (report.IsInit == 0)
        {
            ret[index] = 1;
            index++;
        }
        if (report.IsShutdowm == 1)
        {
            ret[index] = 3;
            index ++;
        }
        if (report.BulletGear0 == 1)
        {
            ret[index] = 5;
            index++;
        }
        if (report.BulletGear1 == 1)
        {
            ret[index] = 6;
            index++;
        }
        if (report.Loadselector0 == 1)
        {
            ret[index] = 7;
            index++;
        }
        if (report.Box0 == 1)
        {
            ret[index] = 8;
            index++;
        }
        if (report.Box1 == 1)
        {
            ret[index] = 9;
            index++;
        }
        if (report.Box2 == 1)
        {
            ret[index] = 10;
            index++;
        }
        if (report.Relase == 1)
        {
            ret[index] = 11;
            index++;
        }
        if (report.Scales == 1)
        {
            ret[index] = 12;
            index++;
        }
        if (index == 0)
        {
            ret[index] = 0;
        }
        return ret;
    }
}
