    /// <summary>
    /// Opens or closes a supply station's export gate. The constructor takes the state from the
    /// event's val, and Init registers the ack handler and sends one request. Each ack either ends
    /// in idle or, when the gate reports open, starts a countdown of SupplyConfig.ExportTime; when
    /// it runs out, Update sends a close request. OnDestroy removes the handler so that a replaced
    /// state stops reacting to acks.
    /// </summary>
    public class SupplyExportStatus : SupplyBaseStatus
    {
        /// <summary>
        /// Whether the open-time countdown in tickTime is running.
        /// </summary>
        private bool isTick;
        private float tickTime;
        /// <summary>
        /// Triggering event; its val is kept for the whole state and decides how acks are read.
        /// </summary>
        private SupplyExportEvent evt = null;

        public SupplyExportStatus(SupplyExportEvent _evt)
        {
            evt = _evt;
            tickTime = 0;
            isTick = false;
            // A val other than 0 or 1 leaves state at its default.
            if (evt.val == 0)
                state = SupplyStatus.CloseExport;
            if (evt.val == 1)
                state = SupplyStatus.OpenExport;
        }

        public override void Init(SupplyEnv _parent)
        {
            base.Init(_parent);
            Shell.LogInfo_Game(LogType.Log_GameProc, parent.userid, "{0} - 状态切换 - 挡板状态", Utility.GetSupplyID(parent.userid));
            AddEvent(ProtoDef.SupplyExportAck, OnSupplyExportAck);
            // A close request is sent when the triggering event carried val 0, otherwise an open
            // request with value 1.
            OnSupplyExportReq(new SupplyExportEvent((byte)(evt.val == 0 ? 0 : 1)));
            SendProtoForStuInterface();
        }

        public override void Update()
        {
            // Keeps the base ack timeout running alongside the gate countdown.
            base.Update();
            if (isTick)
            {
                tickTime -= GameService.deltaTime;
                if (tickTime < 0)
                {
                    StopTickExportTiming();
                    // The countdown is stopped before the close request, so the request is sent
                    // only once.
                    OnSupplyExportReq(new SupplyExportEvent(0));
                }

            }
        }

        private void OnSupplyExportReq(SupplyExportEvent ev)
        {
            SupplyExportReq proto = new SupplyExportReq();
            proto.exportEnable = ev.val;
            PostProto(ProtoDef.SupplyExportReq, proto, parent.userid);
            NetObjectManager.TryNotifySimulatorDev(ProtoDef.SupplyExportReq, proto, parent.userid);
            // Each request restarts the ack timeout.
            StartProtoAckTiming();
            string decs = string.Empty;
            if (state == SupplyStatus.OpenExport)
            {
                decs = "打开";
            }
            if (state == SupplyStatus.CloseExport)
            {
                decs = "关闭";
                state = SupplyStatus.CloseExport;
            }
            Shell.LogInfo_Game(LogType.Log_GameProc, parent.userid, "服务器请求{0}{1}挡板", Utility.GetSupplyID(parent.userid), decs);
        }

        private void OnSupplyExportAck(RecvProtoEvent ev)
        {
            // Every station's state listens to the same protocol, so acks from other stations are
            // ignored.
            if (ev.userid != parent.userid) return;
            StopProtoAckTiming();
            SupplyExportAck proto = (SupplyExportAck)ev.proto;
            // Refusals are checked first. The timed close leaves evt.val unchanged, so after it an
            // ack reporting 0 for an open request also lands here and returns to idle.
            if (proto.nowState == 0 && evt.val == 1)
            {
                Shell.LogInfo_Game(LogType.Log_GameProc, parent.userid, "{0}拒绝了打开挡板要求", Utility.GetSupplyID(parent.userid));
                parent.SetStatus(typeof(SupplyIdleStatus));
                return;
            }

            if (proto.nowState == 1 && evt.val == 0)
            {
                Shell.LogInfo_Game(LogType.Log_GameProc, parent.userid, "{0}拒绝了关闭挡板要求", Utility.GetSupplyID(parent.userid));
                parent.SetStatus(typeof(SupplyIdleStatus));
                return;
            }

            if (proto.lastState == 0 && proto.lastState == proto.nowState)
            {
                Shell.LogInfo_Game(LogType.Log_GameProc, parent.userid, "{0}已关闭挡板", Utility.GetSupplyID(parent.userid));
                parent.SetStatus(typeof(SupplyIdleStatus));
                return;
            }

            // A gate that stays open, or one that becomes open, starts the countdown; the log
            // shows the full ExportTime.
            if (proto.lastState == 1 && proto.lastState == proto.nowState)
            {
                StartTickExportTiming();
                Shell.LogInfo_Game(LogType.Log_GameProc, parent.userid, "{0}已打开挡板，打开时间为{1}s", Utility.GetSupplyID(parent.userid), tickTime);
                return;
            }

            if (proto.nowState == 1)
            {
                StartTickExportTiming();
                Shell.LogInfo_Game(LogType.Log_GameProc, parent.userid, "{0}已打开挡板，打开时间为{1}s", Utility.GetSupplyID(parent.userid), tickTime);
                return;
            }

            // Any other ack that reports the gate closed ends the state.
            if (proto.nowState == 0)
            {
                Shell.LogInfo_Game(LogType.Log_GameProc, parent.userid, "{0}已关闭挡板", Utility.GetSupplyID(parent.userid));
                parent.SetStatus(typeof(SupplyIdleStatus));
                return;
            }
        }

        private void StartTickExportTiming()
        {
            tickTime = SupplyConfig.ExportTime;
            isTick = true;
        }

        private void StopTickExportTiming()
        {
            isTick = false;
            tickTime = 0;
        }

        public override void OnDestroy()
        {
            RemoveEvent(ProtoDef.SupplyExportAck, OnSupplyExportAck);
        }
    }
