    /// <summary>
    /// Reload state. It sends a single start or stop request and returns to idle on any ack from
    /// its station, accepted or not.
    /// </summary>
    class SupplyReloadStatus : SupplyBaseStatus
    {
        /// <summary>
        /// Event that opened this state; its cammand is sent as reloadEnable, and the logs treat 1
        /// as start and any other value as stop.
        /// </summary>
        private SupplyReloadEvent evt = null;

        public SupplyReloadStatus(SupplyReloadEvent _evt)
        {
            evt = _evt;
            // Set in the constructor, so any sync sent from base Init already reports Reloading.
            state = SupplyStatus.Reloading;
        }

        public override void Init(SupplyEnv _parent)
        {
            base.Init(_parent);
            string str = evt.cammand == 1 ? "打开" : "关闭";
            Shell.LogInfo_Game(LogType.Log_GameProc, parent.userid, "{0} - 状态切换 - {1}装填状态", Utility.GetSupplyID(parent.userid), str);
            // The handler is registered before the request goes out and is removed in OnDestroy.
            AddEvent(ProtoDef.SupplyReloadAck, OnSupplyReloadAck);
            SendSupplyReloadReq();
        }

        public override void Update()
        {
            // Only the base ack timeout runs here, returning to idle if no ack comes in time.
            base.Update();
        }

        private void SendSupplyReloadReq()
        {
            SupplyReloadReq proto = new SupplyReloadReq();
            // Fixed box count sent with every reload request.
            proto.boxReloadNum = 45;
            proto.reloadEnable = evt.cammand;
            PostProto(ProtoDef.SupplyReloadReq, proto, parent.userid);
            NetObjectManager.TryNotifySimulatorDev(ProtoDef.SupplyReloadReq, proto, parent.userid);
            StartProtoAckTiming();
            if (evt.cammand == 1)
            {
                Shell.LogInfo_Game(LogType.Log_GameProc, parent.userid, "服务器请求{0}开始装填", Utility.GetSupplyID(parent.userid));
            }
            else
            {
                Shell.LogInfo_Game(LogType.Log_GameProc, parent.userid, "服务器请求{0}关闭装填", Utility.GetSupplyID(parent.userid));
            }
        }

        private void OnSupplyReloadAck(RecvProtoEvent ev)
        {
            // Acks for other stations are ignored.
            if (ev.userid != parent.userid) return;
            StopProtoAckTiming();
            SupplyReloadAck proto = (SupplyReloadAck)ev.proto;
            if (proto.isAccept == 0)
            {
                if (evt.cammand == 1)
                {
                    Shell.LogWarning_Game(LogType.Log_GameProc, parent.userid, "{0}拒绝了装填子弹请求", Utility.GetSupplyID(parent.userid));
                }
                else
                {
                    Shell.LogWarning_Game(LogType.Log_GameProc, parent.userid, "{0}拒绝了关闭装填请求", Utility.GetSupplyID(parent.userid));
                }
            }
            else
            {
                // An accepted stop request writes no log line.
                if (evt.cammand == 1)
                {
                    Shell.LogWarning_Game(LogType.Log_GameProc, parent.userid, "{0}开始装填子弹", Utility.GetSupplyID(parent.userid));
                }
            }
            parent.SetStatus(typeof(SupplyIdleStatus));
        }

        public override void OnDestroy()
        {
            RemoveEvent(ProtoDef.SupplyReloadAck, OnSupplyReloadAck);

        }
    }
