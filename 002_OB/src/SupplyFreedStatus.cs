    /// <summary>
    /// Releases bullet boxes from a supply station. Init turns the requested bullet count into
    /// whole boxes of 50, taking bullets from the team pool unless the event is server-controlled.
    /// It then asks the station to raise its freed-box counter by that many. Update tracks the
    /// boxes still to come; once the station is no longer releasing and the counter has reached the
    /// target, it waits 0.5 seconds and returns to idle. OnDestroy clears the station's freed
    /// counts and removes the ack handler.
    /// </summary>
    class SupplyFreedStatus : SupplyBaseStatus
    {
        private bool isTiming = false;
        private float timing = 0;
        /// <summary>
        /// Station's freedBox when the request was sent; the target is counted from this base.
        /// </summary>
        private uint freedNum = 0;
        private SupplyFreedEvent evt = null;

        public SupplyFreedStatus(SupplyFreedEvent _evt)
        {
            evt = _evt;
            state = SupplyStatus.Freed;
        }

        public override void Update()
        {
            base.Update();
            // Boxes still to come, e.g. a start of 3 with 2 requested gives a target of 5, so a
            // freedBox of 4 gives 1.
            parent.curFreedNum = (byte)((uint)freedNum + evt.freedNum - parent.freedBox);
            if (parent.isInFreed == 0 && parent.freedBox ==(byte)( (uint)freedNum + evt.freedNum))
            {
                if(!isTiming)
                    StartTiming();
            }
            if (isTiming)
            {
                timing += GameService.deltaTime;
                // The 0.5 s delay begins when the station is idle at the target and keeps running
                // even if the reading changes.
                if (timing > 0.5f)
                {
                    StopTiming();
                    OnSupplyFreedEnd();
                }
            }
        }

        public override void Init(SupplyEnv _parent)
        {
            base.Init(_parent);
            // The event's maker is copied to the station for the status reports.
            parent.maker = evt.maker;
            AddEvent(ProtoDef.SupplyFreedAck, OnSupplyFreedAck);
            Shell.LogInfo_Game(LogType.Log_GameProc, parent.userid, "{0} - 状态切换 - 释放状态", Utility.GetSupplyID(parent.userid));
            int useableBullets = GetUsableBullets();
            if (!evt.isServerCtrl)
            {
                // With an empty team pool, a non-server request returns to idle at once; the
                // nested SetStatus replaces this state, and the return skips sending.
                if (useableBullets == 0)
                {
                    parent.SetStatus(typeof(SupplyIdleStatus));
                    return;
                }
                int num = evt.freedNum;
                int actual = useableBullets;
                int sub;
                // The request is capped by the pool, e.g. 400 asked with 300 usable gives 300
                // bullets and 6 boxes, while 120 asked with 300 usable gives 120 bullets and 2
                // boxes, the leftover 20 being dropped by integer division.
                if (num > useableBullets)
                {
                    sub = useableBullets;
                    useableBullets = 0;
                    evt.freedNum = (sub/50);
                    parent.makeFreedNum = (byte)evt.freedNum;
                }
                else
                {
                    sub = num;
                    useableBullets -= num;
                    evt.freedNum = (sub / 50);
                    parent.makeFreedNum = (byte)evt.freedNum;
                }
                // The pool shrinks by the amount asked and is clamped at 0, which equals the
                // capped amount whenever the request was capped.
                SetUsableBullets(num);
                parent.usedBulletsNum += sub;
                Shell.LogInfo_Game(LogType.Log_GameProc, parent.userid, "请求{0}加弹{1}颗,可用子弹{2}颗,实际加弹{3}颗,剩余子弹{4}颗", Utility.GetSupplyID(parent.userid), num, actual, sub, useableBullets);
            }
            else
            {
                // Server-controlled events are only converted to boxes and leave the pool and the
                // used count alone.
                evt.freedNum /= 50;
            }
            SendSupplyFreedReq();
            SendProtoForStuInterface();
        }

        private void SendSupplyFreedReq()
        {
            freedNum = parent.freedBox;
            SupplyFreedReq proto = new SupplyFreedReq();
            // The target is an absolute box count: the current freedBox plus the boxes to release.
            proto.boxFreedNum = (byte)((uint)parent.freedBox + evt.freedNum);
            PostProto(ProtoDef.SupplyFreedReq, proto, parent.userid);
            NetObjectManager.TryNotifySimulatorDev(ProtoDef.SupplyFreedReq, proto, parent.userid);
            StartProtoAckTiming();
            Shell.LogInfo_Game(LogType.Log_GameProc, parent.userid, "服务器已向{0}请求释放{1}箱子弹箱", Utility.GetSupplyID(parent.userid), evt.freedNum);
        }



        private void OnSupplyFreedAck(RecvProtoEvent ev)
        {
            if (ev.userid != parent.userid) return;
            StopProtoAckTiming();
            SupplyFreedAck proto = (SupplyFreedAck)ev.proto;
            // An accepting ack only stops the timeout and logs; the state then ends through
            // Update.
            if (proto.isAccept == 0)
            {
                Shell.LogWarning_Game(LogType.Log_GameProc, parent.userid, "{0}拒绝了释放子弹请求", Utility.GetSupplyID(parent.userid));
                parent.SetStatus(typeof(SupplyIdleStatus));
            }
            else
            {
                
                string str = string.Format("{0}正在释放{1}箱子弹，正在等待释放完毕，还剩余{2}子弹可使用", Utility.GetSupplyID(parent.userid), evt.freedNum, GetUsableBullets());
                Shell.LogWarning_Game(LogType.Log_GameProc, parent.userid, str);
            }
        }

        private void OnSupplyFreedEnd()
        {
            Shell.LogWarning_Game(LogType.Log_GameProc, parent.userid, "{0}已经释放子弹完毕", Utility.GetSupplyID(parent.userid));
            parent.SetStatus(typeof(SupplyIdleStatus));
        }

        private int GetUsableBullets()
        {
            int useableBullets = 0;
            if (parent.userid == 32 || parent.userid == 33)
                useableBullets = SupplyManager.Instance.redLeftBullets;
            if (parent.userid == 34 || parent.userid == 35)
                useableBullets = SupplyManager.Instance.blueLeftBullets;
            return useableBullets;
        }

        /// <summary>
        /// Subtracts from the pool of the station's team and stores the result, never below 0; ids
        /// outside 32 to 35 change nothing.
        /// </summary>
        private void SetUsableBullets(int sub)
        {
            int useableBullets = 0;
            if (parent.userid == 32 || parent.userid == 33)
                useableBullets = SupplyManager.Instance.redLeftBullets;
            if (parent.userid == 34 || parent.userid == 35)
                useableBullets = SupplyManager.Instance.blueLeftBullets;
            useableBullets -= sub;
            if (useableBullets <= 0)
                useableBullets = 0;
            if (parent.userid == 32 || parent.userid == 33)
                SupplyManager.Instance.redLeftBullets = useableBullets;
            if (parent.userid == 34 || parent.userid == 35)
                SupplyManager.Instance.blueLeftBullets = useableBullets;	
        }

        private void StartTiming()
        {
            timing = 0f;
            isTiming = true;
        }

        private void StopTiming()
        {
            isTiming = false;
            timing = 0;
        }

        public override void OnDestroy()
        {
            // Zeroing these makes later syncs show no release in progress.
            parent.curFreedNum = 0;
            parent.makeFreedNum = 0;
            RemoveEvent(ProtoDef.SupplyFreedAck, OnSupplyFreedAck);
        }
    }
