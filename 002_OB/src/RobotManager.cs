/*
 * Holds the match's robot roster as one lazily created service object and drives it from protocol
 * messages, internal events and a per-frame Update. Start must run first: it builds the robots
 * array, caches DataManager and the other managers, and registers every handler. Per-robot data
 * lives both in each Robot's m_rdata and in m_data.robots. Status uploads refresh m_data.robots,
 * and Update reads it to total team HP every 0.1 s. Progress events rebuild the roster and apply
 * buffs, deaths update statistics and broadcast notices, and warnings spread HP and credit
 * penalties over a team's slots.
 */
using System;
using System.Collections.Generic;

public class RobotManager:GameServiceObject
	{
        /// <summary>
        /// 机器人数组
        /// </summary>
		public Robot[] robots;

		private RFIDManager m_rfidMgr;

        /// <summary>
        /// 智创RFID模块
        /// </summary>
		public ICRA_RFIDManager IcraRfidMoudle;

		private LightEffectManager m_lightEffectMgr;

		private AuraManager m_auraMgr;

        private DataManager m_data;

        /// <summary>
        /// Last game mode seen by CheckGameModeChange. It starts at 0, so a data mode of 0 on the
        /// first frames triggers no create or destroy.
        /// </summary>
        private int m_gameMode;

        /// <summary>
        /// Buff槽位数量
        /// </summary>
        public const int BuffSlotsSize = 8;

        /// <summary>
        /// 首次死亡位机制类
        /// </summary>
        public FirstDeathMechanism FirstRobotDeathMechanism;

        private static RobotManager m_instance;

        /// <summary>
        /// Created lazily on first access, and with the private constructor this is the only way to
        /// obtain the manager. Start still has to run before its handlers and Update can use
        /// m_data.
        /// </summary>
        public static RobotManager Instance
		{
			get
			{
				if (m_instance == null)
				{
					m_instance = new RobotManager();
				}
				return m_instance;
			}
		}
		private RobotManager()
        {
		}

        /// <summary>
        /// Builds the roster before caching m_data. InitRobots does not read m_data, but handlers
        /// and Update do. NotifyGameProgress is registered with two handlers, OnNotifyGameProgress
        /// and OnGameProgress.
        /// </summary>
        public override void Start()
        {
            InitRobots();
            m_data = DataManager.Instance;
            m_rfidMgr = RFIDManager.Instance;
            FirstRobotDeathMechanism = new FirstDeathMechanism();

            m_lightEffectMgr = LightEffectManager.Instance;
            m_auraMgr = AuraManager.Instance;
            AddEvent(ProtoDef.RobotStatusReq, OnRobotStatusReq);
			AddEvent(ProtoDef.CustomDataReq, OnCustomDataReq);
			AddEvent(ProtoDef.WeaponFireReq, OnWeaponFireReq);
			AddEvent(ProtoDef.OnHitReq, OnHitReq);
			AddEvent(ProtoDef.OrderServerReq, OnOrderServerReq);
			AddEvent(ProtoDef.ConfigTabReq, OnConfigTabReq);
			AddEvent(ProtoDef.QueryInfoResult, OnQueryRobotInfoResult);
			AddEvent(ProtoDef.AmorLifeReq, OnAmorLifeResult);
			AddEvent(ProtoDef.ClientVersionAck, OnClientVersionAck);
			AddEvent(ProtoDef.CMD_SYCN_TIME_REQUEST, OnRecvSyncTimeRequest);
			AddEvent(EventDef.AttackBuffAchieved, OnAttackBuffAchieved);
			AddEvent(EventDef.BigAttackBuffUnAchieved, OnBigAttackBuffUnAchieved);
			AddEvent(EventDef.RobotLoginInit, OnRobotLoginInit);
			AddEvent(EventDef.RobotMurdererNotify, OnRobotMurdererNotify);
			AddEvent(EventDef.NotifyGameProgress, OnNotifyGameProgress);
			AddEvent(EventDef.RobotLoginFail, OnRobotLoginFail);
			AddEvent(EventDef.ScheduleRev, OnScheduleRev);
            AddEvent(EventDef.NotifyGameProgress, OnGameProgress);
        }

		/// <summary>
		/// 检查游戏模式是否发生变化
		/// </summary>
		private void CheckGameModeChange()
		{
			// Runs every frame from Update but acts only when m_data.GameMode differs from the
			// cached value, so the RFID module is not rebuilt each frame.
			if (m_gameMode == m_data.GameMode)
				return;
			
            m_gameMode = m_data.GameMode;
			// Mode 2 always gets a fresh ICRA_RFIDManager, destroying any previous one first; any
			// other mode leaves the field null. Example: modes 0, then 2, then 1 create one module
			// at the 2 and destroy it at the 1.
			if (m_gameMode == 2)
			{
				// 创建Icra RFIDManager
                if (IcraRfidMoudle != null)
                {
                    Destroy(IcraRfidMoudle);
                    IcraRfidMoudle = null;
                }

                IcraRfidMoudle = new ICRA_RFIDManager();
            }
            else
			{
                // 删除Icra RFIDManager
                if (IcraRfidMoudle != null)
                {
                    Destroy(IcraRfidMoudle);
                    IcraRfidMoudle = null;
                }
            }
        }

        /// <summary>
        /// Seconds accumulated since the last HP sync. Update subtracts 0.1 instead of zeroing it,
        /// so leftover time carries into the next interval.
        /// </summary>
        private float sendRobotHPDeltaTime = 0;
        /// <summary>
        /// Seconds accumulated toward the next once-per-second economyMap sample, advanced only
        /// during battle.
        /// </summary>
        private float m_economy_map = 0;
        private void OnNotifyGameProgress(NotifyGameProgressEvent ev)
        {
            //开始比赛，初始化第一滴血数据
            if (ev.progress == Progress.InWarmUp || ev.progress == Progress.InReady || ev.progress == Progress.InCountdown || ev.progress == Progress.InBattle)
            {
                // Each of these four progress values re-arms first-blood detection for
                // OnRobotMurdererNotify. It also rebuilds the whole roster through InitRobots,
                // which keeps robot types by userid but destroys and recreates every Robot object.
                m_data.firstBlood = false;
                InitRobots();
            }

            //每次检查游戏阶段的更改，都要重置机器人状态机（比要刷新状态机，添加）
            for (var i = 0; i < robots.Length; i++)
            {
                // Null slots are skipped. Every remaining robot's state machine is refreshed
                // against the new progress, whether or not the roster was just rebuilt.
                if (robots[i] == null) continue;
                robots[i].m_rdata.m_robotStateMachine.ManualUpdateRtMachineByGameProgress();
            }
            

            //比赛阶段
            if (ev.progress == Progress.InBattle)
            {
                // At battle start, slots 8 and 18 get an invincibility buff. It is the permanent
                // key when slot 7 (or 17) has joined, otherwise the temporary key. Example: red
                // slot 7 absent while slot 8 has joined gives slot 8 the temporary buff.
                if (robots[8].m_rdata.m_robotStateMachine.JOINSTATE)
                {
                    if (robots[7].m_rdata.m_robotStateMachine.JOINSTATE)
	                {
                        AddBuffInTop(8, "基地永久无敌符");
                    }
                    else
	                {
                        AddBuffInTop(8, "基地临时无敌符");
                    }
                }
                if (robots[18].m_rdata.m_robotStateMachine.JOINSTATE)
                {
                    if (robots[17].m_rdata.m_robotStateMachine.JOINSTATE)
	                {
                        AddBuffInTop(18, "基地永久无敌符");
                    }
                    else
	                {
                        AddBuffInTop(18, "基地临时无敌符");
                    }
                }
            }
            //休息阶段
            if (ev.progress == Progress.InRest)
            {
                // Clears all buffs on slots 1-8 and 11-18 before giving each of them the
                // continuous invincibility buff, so battle buffs do not carry into the rest phase.
                ClearBuffInTop(191);
                AddBuffInTop(191, "持续无敌符");
            }
        }

        /// <summary>
        /// 检查机器人的死亡情况，并通知
        /// </summary>
        private void OnRobotMurdererNotify(RobotDeathKillerNotifyEvent ev)
        {
            // Stays InvalidAchievement unless the ace checks below find that the death left a team
            // with no HP.
            OB.RobotDeathNotify.Types.Achievement achievement = OB.RobotDeathNotify.Types.Achievement.InvalidAchievement;
            // Kill, death and assist tallies change only in battle. The experience, heal, records
            // and notifications further down run in every phase.
            if (m_data.progress == Progress.InBattle)//战斗阶段
            {
                //加死亡个数（只在战斗阶段加）
                if (ev.finalmurdererId != 0)//杀人者，并且不是基地
                {
                    robots[ev.finalmurdererId].m_rdata.killNum++;
                    m_data.teamInfo[GetTeamId(ev.finalmurdererId) - 1].killNum++;
                }
                m_data.teamInfo[GetTeamId(ev.deathRtId) - 1].deadNum++;
                robots[ev.deathRtId].m_rdata.deadNum++;
                //加助攻次数（只在战斗阶段加）
                if (ev.assistId != null)//助攻者
                {
                    for (int i = 0; i < ev.assistId.Count; i++)
                    {
                        robots[ev.assistId[i]].m_rdata.assistNum++;
                        m_data.teamInfo[GetTeamId(ev.assistId[i]) - 1].assistNum++;
                    }
                }
            }

            //记录英雄成就
            if (GetTeamId(ev.deathRtId) == 1 && robots[ev.deathRtId].m_rdata.type != 8)//红方
            {
                int sumMaxHp = 0;
                for (int i = 1; i < 8; i++)//检验，是否是最后一个车
                {
                    if (m_data.robots[i].m_robotStateMachine.JOINSTATE)
                    {
                        sumMaxHp += m_data.robots[i].curhp;
                    }
                }
                if (sumMaxHp == 0)
                {
                    achievement = OB.RobotDeathNotify.Types.Achievement.AceAchievementRed;
                }
            }
            else if(GetTeamId(ev.deathRtId) == 2 && robots[ev.deathRtId].m_rdata.type != 18)//蓝方
            {
                int sumMaxHp = 0;
                for (int i = 11; i < 18; i++)
                {
                    if (m_data.robots[i].m_robotStateMachine.JOINSTATE)
                    {
                        sumMaxHp += m_data.robots[i].curhp;
                    }
                }
                if (sumMaxHp == 0)
                {
                    achievement = OB.RobotDeathNotify.Types.Achievement.AceAchievementBlue;
                }
            }

            
            // The first death after OnNotifyGameProgress reset firstBlood is reported to OBManager
            // as Blood.First, and every later death as Blood.Normal.
            if (!m_data.firstBlood)//第一滴血
            {
                m_data.firstBlood = true;
                OBManager.Instance.SendOBEventDeath(ev.deathRtId, ev.finalmurdererId, 
                    robots[ev.deathRtId].m_rdata.deadReason, robots[ev.deathRtId].m_rdata.rtsData.detail, (int)Blood.First, (int)achievement);
            }
            else
            {
                OBManager.Instance.SendOBEventDeath(ev.deathRtId, ev.finalmurdererId, robots[ev.deathRtId].m_rdata.deadReason, robots[ev.deathRtId].m_rdata.rtsData.detail, (int)Blood.Normal, (int)achievement);
            }

            // Experience goes only to a real killer, in the amount the dead robot offers through
            // expOffer.
            if (ev.finalmurdererId != 0)//加经验
            {
                robots[ev.finalmurdererId].AddExp(robots[ev.deathRtId].m_rdata.expOffer);

                //哨兵击杀加血
                if(robots[ev.finalmurdererId].m_rdata.type == 4)
                {
                    robots[ev.finalmurdererId].HealByGuardKill((int)(robots[ev.deathRtId].m_rdata.expOffer*200f));
                }

                //发送实时数据
                RobotKillInfoEvent ev1 = new RobotKillInfoEvent(0);
                ev1.robotKillInfo = default(KillInfo);
                ev1.robotKillInfo.gameID = m_data.game_id;
                ev1.robotKillInfo.dead_time = robots[ev.deathRtId].m_rdata.deadTime;
                ev1.robotKillInfo.murder_id = ev.finalmurdererId;
                ev1.robotKillInfo.dead_id = ev.deathRtId;
                ev1.robotKillInfo.isFirstBlood = 0;
                SendEvent(ev1);
            }
            else
            {
                //发送实时数据
                RobotKillInfoEvent ev1 = new RobotKillInfoEvent(0);
                ev1.robotKillInfo = default(KillInfo);
                ev1.robotKillInfo.gameID = m_data.game_id;
                ev1.robotKillInfo.dead_time = robots[ev.deathRtId].m_rdata.deadTime;
                ev1.robotKillInfo.murder_id = ev.finalmurdererId;
                ev1.robotKillInfo.dead_id = ev.deathRtId;
                ev1.robotKillInfo.isFirstBlood = 0;
                SendEvent(ev1);
            }
            //通知客户端，机器人死亡
            {
                // Broadcast to all clients. Ids and deathReason are cast to byte, so they must
                // stay below 256 to survive the cast.
                RobotDeathNotify msg = new RobotDeathNotify();
                msg.bFirstBlood = FirstRobotDeathMechanism.Setter(ev.deathRtId, 0);
                msg.robotid_death = (byte)ev.deathRtId;
                msg.robotid_killer = (byte)ev.finalmurdererId;
                msg.deathReason = (byte)robots[ev.deathRtId].m_rdata.deadReason;
                PostProto(ProtoDef.RobotDeathNotify, msg, UserID.CLIENTS_ALL);
            }
            //记录最后致死机器人ID
            robots[ev.deathRtId].m_rdata.murderId = (byte)ev.finalmurdererId;
        }

        /// <summary>
        /// 机器人登录失败事件
        /// </summary>
        private void OnRobotLoginFail(RobotLoginFailEvent ev)
        {
            //机器人ID冲突
            int robotID = ev.userid;
            // The cpuID in m_data comes from the latest status upload in UpdateRobotUploadData. A
            // failed login reporting different hardware for the same id flags an id conflict; a
            // matching cpuID leaves the state unchanged.
            if (ev.cpuID != m_data.robots[robotID].cpuID)
            {
                robots[robotID].m_rdata.m_robotStateMachine.SetRobotIdConflict(true);
            }
        }

        /// <summary>
        /// 接收赛程表时间处理函数
        /// </summary>
        /// <param name="ev"></param>
        private void OnScheduleRev(ScheduleEvent ev)
        {
            // Both branches end in SendSchedule, so observers receive a schedule either way. On
            // failure, local defaults replace every field the success path would set.
            if (ev.success)
            {
                OB.GameScheduleResponse data = ev.scheduleData;
                m_data.stage = data.Stage;
                m_data.webID = data.GameId;
                m_data.currentRound = data.Round;
                m_data.totalRound = data.TotalRound;
                m_data.teamInfo[0].score = data.RedScore;
                m_data.teamInfo[1].score = data.BlueScore;

                // Cleared first so that a repeated schedule reply replaces the record list instead
                // of appending to it.
                m_data.records.Clear();
                for (int i = 0; i < data.Records.Count; i++)
                {
                    m_data.records.Add(data.Records[i]);
                }
                m_data.teamInfo[0].college_logo = data.RedTeam.CollegeLogo;
                m_data.teamInfo[0].college_name = data.RedTeam.CollegeName;
                
                m_data.teamInfo[0].team_draw = data.RedTeam.Draw;
                m_data.teamInfo[0].emblem = data.RedTeam.Emblem;
                m_data.teamInfo[0].team_web_id = data.RedTeam.Id;
                m_data.teamInfo[0].team_name = data.RedTeam.Name;

                m_data.teamInfo[1].college_logo = data.BlueTeam.CollegeLogo;
                m_data.teamInfo[1].college_name = data.BlueTeam.CollegeName;
                m_data.teamInfo[1].team_draw = data.BlueTeam.Draw;
                m_data.teamInfo[1].emblem = data.BlueTeam.Emblem;
                m_data.teamInfo[1].team_web_id = data.BlueTeam.Id;
                m_data.teamInfo[1].team_name = data.BlueTeam.Name;
                OBManager.Instance.SendSchedule();
            }
            else
            {
                //不同比赛阶段信息
                m_data.stage = "Local";
                // Fallback values: web id 0, round 1 of 3 and zero scores. Team web ids are 1 and
                // 2, college names are 红队 and 蓝队, and logos, draws, emblems and team names are
                // empty.
                m_data.webID = 0;
                m_data.currentRound = 1;
                m_data.totalRound = 3;

                m_data.teamInfo[0].score = 0;
                m_data.teamInfo[1].score = 0;

                m_data.records.Clear();

                m_data.teamInfo[0].college_logo = "";
                m_data.teamInfo[0].college_name = "红队";
                m_data.teamInfo[0].team_draw = "";
                m_data.teamInfo[0].emblem = "";
                m_data.teamInfo[0].team_web_id = 1;
                m_data.teamInfo[0].team_name = "";

                m_data.teamInfo[1].college_logo = "";
                m_data.teamInfo[1].college_name = "蓝队";
                m_data.teamInfo[1].team_draw = "";
                m_data.teamInfo[1].emblem = "";
                m_data.teamInfo[1].team_web_id = 2;
                m_data.teamInfo[1].team_name = "";
                OBManager.Instance.SendSchedule();
            }
        }

        /// <summary>
        /// 游戏进度变化
        /// </summary>
        /// <param name="ev"></param>
        private void OnGameProgress(NotifyGameProgressEvent ev)
        {
            // Runs on the same progress event as OnNotifyGameProgress. Countdown and battle both
            // send the names, so moving from countdown into battle sends them twice.
            if (ev.progress == Progress.InCountdown || ev.progress == Progress.InBattle)
            {
                SendSchoolNameToLog(m_data.teamInfo[0].team_name, m_data.teamInfo[1].team_name);
            }
        }

        /// <summary>
        /// 发送学校名称给LOG
        /// </summary>
        /// <param name="schoolName1"></param>
        /// <param name="schoolName2"></param>
        private void SendSchoolNameToLog(string schoolName1, string schoolName2)
        {           
            // Each name is UTF-8 encoded into a zero-filled 256-byte buffer. A null name makes
            // GetBytes throw, and an encoding longer than 256 bytes makes Array.Copy throw, so
            // names must fit that size.
            byte[] schoolNameTmpRed = System.Text.Encoding.UTF8.GetBytes(schoolName1);
            byte[] schoolNameTmpBlue = System.Text.Encoding.UTF8.GetBytes(schoolName2);
            byte[] schoolNameRed = new byte[256];
            byte[] schoolNameBlue = new byte[256];

            System.Array.Copy(schoolNameTmpRed, 0, schoolNameRed, 0, schoolNameTmpRed.Length);
            System.Array.Copy(schoolNameTmpBlue, 0, schoolNameBlue, 0, schoolNameTmpBlue.Length);

            SchoolNameTolog suc = new SchoolNameTolog();
            suc.schNameRed = schoolNameRed;
            suc.schNameBlue = schoolNameBlue;

            PostProto(ProtoDef.SchoolNameToLog, suc, UserID.ServerLog);
        }
        public void InitRobotByID(int id)
		{
			// Recreates one robot with its current userid and type. An empty slot stays empty
			// because userid and type remain -1 and the method returns early.
			int userid = -1;
			int type = -1;
			if (robots[id] != null)
			{
				userid = robots[id].m_rdata.userid;
				type = robots[id].m_rdata.type;

				                
                // The old robot's buffs are cleared and the object destroyed before the slot is
                // replaced.
                ClearBuffInTop(robots[id].m_rdata.userid);
                Destroy(robots[id]);
                robots[id] = null;
			}
			if (userid == -1 || type == -1)
				return;
            
            // Types 3, 4, 5 and 128 pass 0 as the factory's last argument and all other types pass
            // 1, the same split as the login path in OnRobotLoginInit.
            switch (type)
			{
			    case 3:
			    case 4:
			    case 5:
			    case 128:
				    robots[id] = RobotFactory.CreateRobot(userid, type, 0);
				    break;
			    default:
				    robots[id] = RobotFactory.CreateRobot(userid, type, 1);
				    break;
			}   
			
			// Reborn and death counts start at zero on the fresh robot. Base sync data is then
			// broadcast to target 195, as InitRobots and OnLoginSuccess also do.
			robots[id].m_rdata.rebornNum = 0;
			robots[id].m_rdata.deadNum = 0;

			ServerClientManager.Instance.SendServerBaseSyncData(195);
		}

		public void InitRobots()
		{
            //保存旧数据
            Dictionary<int, byte> previousData = new Dictionary<int, byte>();
            // Maps userid to type for every existing robot before destroying it, so RobotFactory
            // can recreate each id with its previous type. On the first call robots is null and
            // the map stays empty. If two robots share a userid, the later slot's type wins.
            if (robots != null)
            {
                for (int i = 0; i < robots.Length; i++)
                {
                    if (robots[i] != null)
                    {
                        ClearBuffInTop(robots[i].m_rdata.userid);
                        previousData[robots[i].m_rdata.userid] = (byte)robots[i].m_rdata.type;
                        Destroy(robots[i]);
                    }
                }
            }

            // A fresh 20-slot array. Only slots 1-8 and 11-18 are created, each passing the same
            // previousData map by ref to the factory.
            robots = new Robot[20];
            robots[1] = RobotFactory.CreateRobot(1,ref previousData, 1);
            robots[2] = RobotFactory.CreateRobot(2,ref previousData, 1);
            robots[3] = RobotFactory.CreateRobot(3,ref previousData, 1);
            robots[4] = RobotFactory.CreateRobot(4,ref previousData, 1);
            robots[5] = RobotFactory.CreateRobot(5,ref previousData, 1);
            robots[6] = RobotFactory.CreateRobot(6,ref previousData, 1);
            robots[7] = RobotFactory.CreateRobot(7,ref previousData, 1);
            robots[8] = RobotFactory.CreateRobot(8,ref previousData, 1);
            robots[11] = RobotFactory.CreateRobot(11,ref previousData, 1);
            robots[12] = RobotFactory.CreateRobot(12,ref previousData, 1);
            robots[13] = RobotFactory.CreateRobot(13,ref previousData, 1);
            robots[14] = RobotFactory.CreateRobot(14,ref previousData, 1);
            robots[15] = RobotFactory.CreateRobot(15,ref previousData, 1);
            robots[16] = RobotFactory.CreateRobot(16,ref previousData, 1);
            robots[17] = RobotFactory.CreateRobot(17,ref previousData, 1);
            robots[18] = RobotFactory.CreateRobot(18,ref previousData, 1);

			ServerClientManager.Instance.SendServerBaseSyncData(195);
		}

		public void FindRobot(int id)
		{
			// 192 blinks slots 1-7 and 193 blinks slots 11-17, while 191 covers 1-8 and 11-18. An
			// individual id blinks its own slot only when it is occupied.
			if (id == 192)
			{
				for (int i = 1; i < 8; i++)
				{
					robots[i].controlModule.LightBlink();
				}
			}
			else if (id == 193)
			{
				for (int i = 11; i < 18; i++)
				{
					robots[i].controlModule.LightBlink();
				}
			}
			else if (id == 191)
			{
				for (int i = 1; i <= 8; i++)
				{
					robots[i].controlModule.LightBlink();
				}
				for (int i = 11; i <= 18; i++)
				{
					robots[i].controlModule.LightBlink();
				}
			}
			else if (id >= 1 && id <= 20)
			{
				if (robots[id] == null)
					return;
				robots[id].controlModule.LightBlink();
			}			
		}

		public void KickRobot(int id)
		{
			// 191 kicks every occupied slot in 1-8 and 11-18, and a single id kicks only its own
			// slot. Empty slots are skipped either way.
			if (id == 191)
			{
				for (int i = 1; i <= 8; i++)
				{
					if (robots[i] == null)
						continue;
					robots[i].Kick();
				}
				for (int i = 11; i <= 18; i++)
				{
					if (robots[i] == null)
						continue;
					robots[i].Kick();
				}
			}
			else if (id >= 1 && id <= 20)
			{
				if (robots[id] == null)
					return;
				robots[id].Kick();
			}		
		}

		/// <summary>
		/// 踢掉某选手的客户端
		/// </summary>
		/// <param name="_clientIndex"></param>
		public void KickClient(int _clientIndex)
		{
			// 195 disconnects sessions 41-46 and 51-56. Any other index n maps to session 40 + n,
			// so index 3 disconnects session 43.
			if (_clientIndex == 195)//为不同客户端，批量填充ID
			{
				for (int i = 41; i <= 46; i++)
				{
					//断开Socket连接
					var _event = new RemoveSessionEvent(i);
					PostEvent(1, _event);
				}

				for (int i = 51; i <= 56; i++)
				{
					//断开Socket连接
					var _event = new RemoveSessionEvent(i);
					PostEvent(1, _event);
				}
			}
			else//为单个客户端，映射ID到不同客户端
			{
				int ID = 40 + _clientIndex;
				//断开Socket连接
				var _event = new RemoveSessionEvent(ID);
				PostEvent(1, _event);
			}
		}

		/// <summary>
		/// 踢掉某个具体的客户端
		/// </summary>
		/// <param name="_clientIndex"></param>
		private void KickSingleClient(int _clientIndex)
		{
			// Same 40 + index mapping as the single-client path of KickClient.
			int ID = 40 + _clientIndex;
			//断开Socket连接
			var _event = new RemoveSessionEvent(ID);
			PostEvent(1, _event);
		}
		public override void Update()
        {
			// 比赛开始后再根据条件决定是否创建或删除
            CheckGameModeChange();

            // Team HP totals are rebuilt at most once per frame, once 0.1 s has built up. With
            // frames of 0.07 s and 0.05 s, the second frame reaches 0.12, sends, and keeps 0.02.
            sendRobotHPDeltaTime += GameService.deltaTime;
            if (sendRobotHPDeltaTime > 0.1f)
            {
                int teamHitpoints1 = 0;
                int teamHitpoints1Total = 0;

                int teamHitpoints2 = 0;
                int teamHitpoints2Total = 0;

                // Only joined robots count: totalHP sums fixHp and currentHP sums curhp. Slots 1-8
                // go into teamInfo[0] and slots 11-18 into teamInfo[1], and a team with nobody
                // joined reports 0 of 0.
                for (int _robotIndex = 1; _robotIndex <= 8; _robotIndex++)
                {
                    if (m_data.robots[_robotIndex].m_robotStateMachine.JOINSTATE)
                    {
                        teamHitpoints1Total += m_data.robots[_robotIndex].fixHp;
                        teamHitpoints1 += m_data.robots[_robotIndex].curhp;
                    }
                }
                for (int _robotIndex = 11; _robotIndex <= 18; _robotIndex++)
                {
                    if (m_data.robots[_robotIndex].m_robotStateMachine.JOINSTATE)
                    {
                        teamHitpoints2Total += m_data.robots[_robotIndex].fixHp;
                        teamHitpoints2 += m_data.robots[_robotIndex].curhp;
                    }
                }

                m_data.teamInfo[0].totalHP = teamHitpoints1Total;
                m_data.teamInfo[0].currentHP = teamHitpoints1;

                m_data.teamInfo[1].totalHP = teamHitpoints2Total;
                m_data.teamInfo[1].currentHP = teamHitpoints2;

                // Team totals are written before OnSendHPData builds the per-robot sync packets.
                OnSendHPData();
                sendRobotHPDeltaTime -= 0.1f;
            }

            // During battle, one economyMap sample is taken per second: red totalHurt minus blue
            // totalHurt. Example: 1200 against 900 appends 300. The check is an if, so a long
            // frame still adds only one sample.
            if (m_data.progress == Progress.InBattle)
            {
                m_economy_map += GameService.deltaTime;
                if (m_economy_map > 1.0f)
                {
                    m_data.economyMap.Add(m_data.teamInfo[0].totalHurt - m_data.teamInfo[1].totalHurt);
                    m_economy_map -= 1.0f;
                }
            }
        }

		private void OnOrderServerReq(RecvProtoEvent ev)
		{
			// The command applies to the sending robot's own id. Command types other than the
			// three handled are ignored.
			order_server_event_t msg = (order_server_event_t)ev.proto;
			int robotId = ev.userid;

			switch ((OrderServerType)msg.orderServerType)
			{
				case OrderServerType.AddBuff:
					AddBuffInTop(robotId, (int)msg.buffid);
					break;
				case OrderServerType.RemoveBuff:
					RemoveBuffInTop(robotId, (int)msg.buffid);
					break;
				case OrderServerType.RemoveAllBuff:
					ClearBuffInTop(robotId);
					break;
			}
		}

		private void OnHitReq(RecvProtoEvent ev)
		{
			// Hit handling is delegated entirely to the robot in the sender's slot.
			on_hit_event_t proto = (on_hit_event_t)ev.proto;
			int userid = ev.userid;
            robots[userid].Proc_OnHit(proto.onHitType, proto.armorNumber, proto.press);
		}

		private void OnRobotStatusReq(RecvProtoEvent ev)
		{
			pkg_robot_status_t msg = (pkg_robot_status_t)ev.proto;
			int robotId = ev.userid;

			// Forwards the uploaded status block for the sender's slot to UpdateRobotUploadData.
			UpdateRobotUploadData(ev.userid, msg.status);
		}

		private void OnCustomDataReq(RecvProtoEvent ev)
		{
            student_custom msg = (student_custom)ev.proto;
			// Each upload overwrites the three custom values and the mask; nothing is accumulated.
			robots[ev.userid].m_rdata.customData1 = msg.data_0;            
            robots[ev.userid].m_rdata.customData2 = msg.data_1;
            robots[ev.userid].m_rdata.customData3 = msg.data_2;
			robots[ev.userid].m_rdata.mask = msg.mask;
		}

		private void OnWeaponFireReq(RecvProtoEvent ev)
		{
			weapon_fire_event_t msg = (weapon_fire_event_t)ev.proto;
			// bullet_type 1 updates the small shooter's frequency, speed and count, and type 2 the
			// big shooter's; both add one team shot. Any other type skips the counters but still
			// updates compass and is forwarded.
			if (msg.bullet_type == 1)//小弹丸
            {
                robots[ev.userid].m_rdata.curSmallFreq = msg.frequency;
                robots[ev.userid].m_rdata.curSmallSpeed = msg.speed;
                robots[ev.userid].m_rdata.bulletSum++;
                m_data.teamInfo[GetTeamId(ev.userid) - 1].shootNum += 1;
            }
            else if (msg.bullet_type == 2)//大弹丸
            {
                robots[ev.userid].m_rdata.curBigFreq = msg.frequency;
                robots[ev.userid].m_rdata.curBigSpeed = msg.speed;
                robots[ev.userid].m_rdata.golfSum++;
                m_data.teamInfo[GetTeamId(ev.userid) - 1].shootNum += 1;
            }
			robots[ev.userid].m_rdata.compass = msg.angle;
            // overlimitModule is optional per robot and is notified only when present.
            if (robots[ev.userid].overlimitModule != null)
                robots[ev.userid].overlimitModule.OnFire(msg);//射击事件通知

			SendFireEvToRecordServive(ev.userid, msg);
		}

        public void SendFireEvToRecordServive(int robotIndex , weapon_fire_event_t proto)
        {
            // attackID comes from a pre-increment of weapfireID, so each fire gets the next
            // number. The position is the robot's last uploaded one from m_data, not a value from
            // the fire message.
            AttackSrcDataReqEvent ev = new AttackSrcDataReqEvent(robotIndex);
            ev.attackSrcData.gameID = m_data.game_id;
            ev.attackSrcData.attackID = ++m_data.weapfireID;
            ev.attackSrcData.gametime = m_data.passTime;
            ev.attackSrcData.userId = robotIndex;
            ev.attackSrcData.x = m_data.robots[robotIndex].x;
            ev.attackSrcData.y = m_data.robots[robotIndex].y;
            ev.attackSrcData.z = m_data.robots[robotIndex].z;
            ev.attackSrcData.yaw = proto.angle;
            ev.attackSrcData.hitType = proto.bullet_type;
            ev.attackSrcData.speed = proto.speed;
            SendEvent(ev);
        } 
        
         //发送车载机器人配置表
        private void OnConfigTabReq(RecvProtoEvent ev)
        {
            // The table is chosen by the type of the robot already in the sender's slot, so a
            // login must have filled that slot before this request.
            int robotId = ev.userid;
			//根据机器人id获取机器人类型
            int robotType = robots[robotId].GetRobotType();
            SendConfigTab(robotId, robotType); 
        }

        private void OnAmorLifeResult(RecvProtoEvent ev)
        {
            // Replies to OnQueryAmorLife arrive here through the AmorLifeReq registration.
            // amor_life is a fraction logged as a percentage, so 0.875 prints 87.50%.
            AmorLife life = (AmorLife)ev.proto;
            Shell.LogSuc_Game(LogType.Log_Robot, ev.userid,
					"机器人:{0}, 装甲ID:{1}, 寿命:{2:0.00}%, 受小子弹击打次数{3}, 受高尔夫击打次数{4}, 受撞击次数{5},总计次数{6}",
					ev.userid, life.amorId, life.amor_life*100.0f, life.bullet_count, life.golf_count, life.collision_count, life.sum_check);
                 

            // Forwarded to the server UI without sum_check, which only reaches the log.
            AmorLifeNotify notify = new AmorLifeNotify();
            notify.amorId = life.amorId;
            notify.amor_life = life.amor_life;
            notify.bullet_count = life.bullet_count;
            notify.golf_count = life.golf_count;
            notify.collision_count = life.collision_count;
            PostProto(ProtoDef.AmorLifeNotify, notify, UserID.ServerUI);
        }


		/// <summary>
		/// 增益开启，分响应的处理
		/// </summary>
		/// <param name="ev">AttackAchievedEvent</param>
		public void OnAttackBuffAchieved(AttackAchievedEvent ev)
		{
            //红方小符开启
            if (ev.teamID == 1 && ev.runeType == 1)
            {
                // By the code, runeType 1 removes the team's small-rune aura and adds its big-rune
                // aura, and runeType 0 removes the big-rune aura and adds the small-rune aura. Any
                // other team or type only logs an error.
                if (m_auraMgr.RedSmallRuneAura != null)
                {
                    m_auraMgr.RedSmallRuneAura.DestroySelfCompletely();
                }
                m_auraMgr.AddRedBigRuneAura();
            }
            //红方大符开启
            else if (ev.teamID == 1 && ev.runeType == 0)
            {
                if (m_auraMgr.RedBigRuneAura != null)
                {
                    m_auraMgr.RedBigRuneAura.DestroySelfCompletely();
                }
                m_auraMgr.AddRedSmallRuneAura();
            }
            //蓝方小符开启
            else if (ev.teamID == 2 && ev.runeType == 1)
            {
                if (m_auraMgr.BlueSmallRuneAura != null)
                {
                    m_auraMgr.BlueSmallRuneAura.DestroySelfCompletely();
                }
                m_auraMgr.AddBlueBigRuneAura();
            }
            //蓝方大符开启
            else if (ev.teamID == 2 && ev.runeType == 0)
            {
                if (m_auraMgr.BlueBigRuneAura != null)
                {
                    m_auraMgr.BlueBigRuneAura.DestroySelfCompletely();
                }
                m_auraMgr.AddBlueSmallRuneAura();
            }
            else
            {
                Shell.LogError_Game(LogType.Log_GameProc, 0, "大符事件ERROR!");
            }
		}

		public void OnBigAttackBuffUnAchieved(BigAttackUnAchievedEvent ev)
		{            
            //红方小符结束
            if (ev.teamID == 1 && ev.runeType == 1)
            {
                // Each end case removes the aura the matching runeType adds in
                // OnAttackBuffAchieved: type 1 removes the big-rune aura and type 0 the small-rune
                // aura.
                if (m_auraMgr.RedBigRuneAura != null)
                {
                    m_auraMgr.RedBigRuneAura.DestroySelfCompletely();
                }
            }
            //红方大符结束
            else if (ev.teamID == 1 && ev.runeType == 0)
            {
                if (m_auraMgr.RedSmallRuneAura != null)
                {
                    m_auraMgr.RedSmallRuneAura.DestroySelfCompletely();
                }
            }
            //蓝方小符结束
            else if (ev.teamID == 2 && ev.runeType == 1)
            {
                if (m_auraMgr.BlueBigRuneAura != null)
                {
                    m_auraMgr.BlueBigRuneAura.DestroySelfCompletely();
                }
            }
            //蓝方大符结束
            else if (ev.teamID == 2 && ev.runeType == 0)
            {
                if (m_auraMgr.BlueSmallRuneAura != null)
                {
                    m_auraMgr.BlueSmallRuneAura.DestroySelfCompletely();
                }
            }
            else
            {
                Shell.LogError_Game(LogType.Log_GameProc, 0, "大符事件ERROR!");
            }
		}

        public void OnSendHPData()
        {
            //发送给1-8号
            for (int i = 1; i <= 8; i++)
            {
                // Each robot gets its own packet. Time remaining, progress and the UTC field are
                // shared; level, HP, light mask, heat, heat limits and cooling rates are its own.
                robots_data_sync msg = new robots_data_sync();
                
                msg.robot = new robot_data_sync();
                msg.time_remain = (UInt16)m_data.leftTime;
                msg.progress = (byte)m_data.progress;
                msg.utc = (UInt32)DateTime.Now.ToFileTimeUtc();

                msg.robot.level = (byte)robots[i].m_rdata.level;
                msg.robot.curhp = robots[i].m_rdata.curhp;
                msg.robot.maxhp = robots[i].m_rdata.fixHp;

                msg.robot.lightEffectMask = robots[i].m_rdata.lightEffectMask;

                msg.robot.shooter_heat = new float[2];
                msg.robot.shooter_heat[0] = robots[i].m_rdata.curSmallHeatEnergy;
                msg.robot.shooter_heat[1] = robots[i].m_rdata.curBigHeatEnergy;
                
                msg.robot.shooterHeatThres = new float[2];
                msg.robot.shooterHeatThres[0] = robots[i].m_rdata.fixSmallHeatEnergy;
                msg.robot.shooterHeatThres[1] = robots[i].m_rdata.fixBigHeatEnergy;

                // guardstatus gives every red robot slot 7's surviveStatus; the blue loop uses
                // slot 17.
                msg.robot.guardstatus = (UInt16)robots[7].m_rdata.surviveStatus;

                msg.robot.curHeatCool = new float[2];
                msg.robot.curHeatCool[0] = robots[i].m_rdata.curSmallHeatEnergyCoolRate;
                msg.robot.curHeatCool[1] = robots[i].m_rdata.curBigHeatEnergyCoolRate;

                PostProto(ProtoDef.RobotDataSyncAck, msg, i);
            }

            //发送给11-18号
            for (int i = 1; i <= 8; i++)
            {
                robots_data_sync msg = new robots_data_sync();

                msg.robot = new robot_data_sync();
                msg.time_remain = (UInt16)m_data.leftTime;
                msg.progress = (byte)m_data.progress;
                msg.utc = (UInt32)DateTime.Now.ToFileTimeUtc();

                // i + 11 - 1 maps loop values 1-8 onto slots 11-18, so the second loop reuses the
                // same counter range as the first.
                msg.robot.level = (byte)robots[i + 11 - 1].m_rdata.level;
                msg.robot.curhp = robots[i + 11 - 1].m_rdata.curhp;
                msg.robot.maxhp = robots[i + 11 - 1].m_rdata.fixHp;

                msg.robot.lightEffectMask = robots[i + 11 - 1].m_rdata.lightEffectMask;

                msg.robot.shooter_heat = new float[2];
                msg.robot.shooter_heat[0] = robots[i + 11 - 1].m_rdata.curSmallHeatEnergy;
                msg.robot.shooter_heat[1] = robots[i + 11 - 1].m_rdata.curBigHeatEnergy;

                msg.robot.shooterHeatThres = new float[2];
                msg.robot.shooterHeatThres[0] = robots[i + 11 - 1].m_rdata.fixSmallHeatEnergy;
                msg.robot.shooterHeatThres[1] = robots[i + 11 - 1].m_rdata.fixBigHeatEnergy;

                msg.robot.guardstatus = (UInt16)robots[17].m_rdata.surviveStatus;

                msg.robot.curHeatCool = new float[2];
                msg.robot.curHeatCool[0] = robots[i + 11 - 1].m_rdata.curSmallHeatEnergyCoolRate;
                msg.robot.curHeatCool[1] = robots[i + 11 - 1].m_rdata.curBigHeatEnergyCoolRate;

                PostProto(ProtoDef.RobotDataSyncAck, msg, i + 11 - 1);
            }
        }

        public void UpdateRobotUploadData(int robotIndex , robot_status_t robotUploadData)
        {
            // A status upload first zeroes the robot's session and offline timers.
            robots[robotIndex].m_sessionTime = 0.0f;
            robots[robotIndex].robotOfflineTime = 0;
            m_data.robots[robotIndex].voltage = robotUploadData.voltage;
            m_data.robots[robotIndex].current = robotUploadData.current;
            m_data.robots[robotIndex].rssi = robotUploadData.rssi;
            m_data.robots[robotIndex].cpuID = robotUploadData.hwID;

            m_data.robots[robotIndex].curPower = robotUploadData.chassisPower;
            m_data.robots[robotIndex].cachePower = robotUploadData.powerBuffer;

            // Every status bit is inverted into a bool: 0 becomes true and any non-zero value
            // false.
            m_data.robots[robotIndex].powerModule = robotUploadData.status.power == 0 ? true : false; //true
            m_data.robots[robotIndex].rfid0 = robotUploadData.status.rfid0 == 0 ? true : false;//false
            m_data.robots[robotIndex].rfid1 = robotUploadData.status.rfid1 == 0 ? true : false;//false
            m_data.robots[robotIndex].blood0 = robotUploadData.status.blood0 == 0 ? true : false;//true
            m_data.robots[robotIndex].blood1 = robotUploadData.status.blood1 == 0 ? true : false;//true
            m_data.robots[robotIndex].shooterDetect0 = robotUploadData.status.shooterDetect0 == 0 ? true : false;
            m_data.robots[robotIndex].shooterDetect1 = robotUploadData.status.shooterDetect1 == 0 ? true : false;
            m_data.robots[robotIndex].shooterDetect2 = robotUploadData.status.shooterDetect2 == 0 ? true : false;

            m_data.robots[robotIndex].uwb = robotUploadData.status.uwb == 0 ? true : false;
            m_data.robots[robotIndex].strike0 = robotUploadData.status.armor0 == 0 ? true : false;
            m_data.robots[robotIndex].strike1 = robotUploadData.status.armor1 == 0 ? true : false;
            m_data.robots[robotIndex].strike2 = robotUploadData.status.armor2 == 0 ? true : false;
            m_data.robots[robotIndex].strike3 = robotUploadData.status.armor3 == 0 ? true : false;

            m_data.robots[robotIndex].strike4 = robotUploadData.status.armor4 == 0 ? true : false;
            m_data.robots[robotIndex].strike5 = robotUploadData.status.armor5 == 0 ? true : false;
            m_data.robots[robotIndex].strike6 = robotUploadData.status.armor6 == 0 ? true : false;
            m_data.robots[robotIndex].strike7 = robotUploadData.status.armor7 == 0 ? true : false;
            m_data.robots[robotIndex].strike8 = robotUploadData.status.armor8 == 0 ? true : false;
            m_data.robots[robotIndex].strike9 = robotUploadData.status.armor9 == 0 ? true : false;
            m_data.robots[robotIndex].camera = robotUploadData.status.camera == 0 ? true : false;

            // The online flags copy the decoded bits: main control from power, armors 0-9 from the
            // armor bits, the small and big shooters from detectors 0 and 1, and uwb from uwb.
            // shooterDetect2 gets no online copy.
            m_data.robots[robotIndex].mainControlOnline = m_data.robots[robotIndex].powerModule;
            m_data.robots[robotIndex].amorOnline[0] = m_data.robots[robotIndex].strike0;
            m_data.robots[robotIndex].amorOnline[1] = m_data.robots[robotIndex].strike1;
            m_data.robots[robotIndex].amorOnline[2] = m_data.robots[robotIndex].strike2;
            m_data.robots[robotIndex].amorOnline[3] = m_data.robots[robotIndex].strike3;
            m_data.robots[robotIndex].amorOnline[4] = m_data.robots[robotIndex].strike4;
            m_data.robots[robotIndex].amorOnline[5] = m_data.robots[robotIndex].strike5;
            m_data.robots[robotIndex].amorOnline[6] = m_data.robots[robotIndex].strike6;
            m_data.robots[robotIndex].amorOnline[7] = m_data.robots[robotIndex].strike7;
            m_data.robots[robotIndex].amorOnline[8] = m_data.robots[robotIndex].strike8;
            m_data.robots[robotIndex].amorOnline[9] = m_data.robots[robotIndex].strike9;

            m_data.robots[robotIndex].smallShooterOnline = m_data.robots[robotIndex].shooterDetect0;
            m_data.robots[robotIndex].bigShooterOnline = m_data.robots[robotIndex].shooterDetect1;
            m_data.robots[robotIndex].uwbOnline = m_data.robots[robotIndex].uwb;

            m_data.robots[robotIndex].x = robotUploadData.gps.x;
            m_data.robots[robotIndex].y = robotUploadData.gps.y;
            m_data.robots[robotIndex].z = robotUploadData.gps.z;
            m_data.robots[robotIndex].compass = robotUploadData.gps.compass;

            m_data.robots[robotIndex].anchor_mask = robotUploadData.gps.anchor_mask;
            m_data.robots[robotIndex].wifi_en = robotUploadData.gps.wifi_en;

            // After the GPS copy, slots 8 and 18 are overwritten with fixed x and y values, so
            // their uploaded x and y never persist. Their z and compass still come from the
            // upload.
            if (robotIndex == 8)
            {
                m_data.robots[robotIndex].x = 2.3f;
                m_data.robots[robotIndex].y = 2.08f;
            }
            if (robotIndex == 18)
            {
                m_data.robots[robotIndex].x = 25.7f;
                m_data.robots[robotIndex].y = 12.92f;
            }

            // Recording comes last so that it sees the values just stored.
            SendRobotStatusToRecordServive(robotIndex);
        }

        public void SendRobotStatusToRecordServive(int robotIndex)
        {
            // Nothing is recorded outside battle. In battle, each status upload produces one
            // record carrying position, yaw, power and shooter heat from m_data.
            if (m_data.progress != Progress.InBattle)
            {
                return;
            }

            RobotStatusReqEvent ev = new RobotStatusReqEvent(m_data.robots[robotIndex].userid);
            ev.robotStatusData.gameID = m_data.game_id;
            ev.robotStatusData.gametime = m_data.passTime;
            ev.robotStatusData.userId = m_data.robots[robotIndex].userid;
            ev.robotStatusData.x = m_data.robots[robotIndex].x;
            ev.robotStatusData.y = m_data.robots[robotIndex].y;
            ev.robotStatusData.z = m_data.robots[robotIndex].z;
            ev.robotStatusData.yaw = m_data.robots[robotIndex].compass;
            ev.robotStatusData.power = m_data.robots[robotIndex].curPower;
            ev.robotStatusData.small_shooter_heat = m_data.robots[robotIndex].curSmallHeatEnergy;
            ev.robotStatusData.big_shooter_heat = m_data.robots[robotIndex].curBigHeatEnergy;
            SendEvent(ev);
        }


        //发送车载机器人配置表
        private void SendConfigTab(int robotId, int robotType)
        {            
            // Logs the reply first, then looks up the table by robot type and sends it to that
            // robot over the reliable UDP channel.
            string log = string.Format("{0}{1}登录回复配置表", Utility.GetRobotID(robotId), Utility.GetRobotNameByRobotID(robotType));
            Shell.LogSuc_Game(LogType.Log_Robot, robotId, log);

            //根据机器人类型查询配置表
           RobotInitCfgTab configTab = RobotInitTableConfig.GetRobotInitTable(robotType).robotInitCfgTab;
           PostUDPReliableProto(ProtoDef.ConfigTabAck, configTab, robotId);
        }

        private void OnRobotLoginInit(RobotLoginInitEvent ev)
        {
			// Login handling depends on the phase. In battle or rest, only a slot that is present
			// and joined may reconnect, and everything else is refused. In any other phase, the
			// slot is rebuilt from the reported type and the login succeeds.
			string str = string.Format("{0}{1}请求登录", Utility.GetRobotID(ev.userid), Utility.GetRobotNameByRobotID(ev.type));
			Shell.LogSuc_Game(LogType.Log_Robot, ev.userid, str);
	
            //红方蓝方都认为已经存在的情况下。重复登录
            if ((m_data.progress == Progress.InBattle || m_data.progress == Progress.InRest) && robots[ev.userid] != null && robots[ev.userid].m_rdata.m_robotStateMachine.JOINSTATE)
            {
                //旧机器人登录与发送
                OnLoginSuccess(ev);
            }
            //红方蓝方都认为已经存在的情况下，一方发生掉线
            else if ((m_data.progress == Progress.InBattle || m_data.progress == Progress.InRest) && robots[ev.userid] != null && !robots[ev.userid].m_rdata.m_robotStateMachine.JOINSTATE)
            {
                //拒绝连接
                OnLoginFaied(ev);    
            }
            else if((m_data.progress == Progress.InBattle || m_data.progress == Progress.InRest) && robots[ev.userid] == null)
            {
                //拒绝连接
                OnLoginFaied(ev);
            }
            //红蓝方都认为机器人离线，按新机器人初始化
            if (m_data.progress != Progress.InBattle && m_data.progress != Progress.InRest)
            {
                //删掉之
                if (robots[ev.userid] != null)
                {
                    // Outside battle and rest, the existing robot is destroyed, so the login
                    // always continues with a newly created Robot.
                    Destroy(robots[ev.userid]);
                    robots[ev.userid] = null;
                }

                //新建一个Robot
                switch (ev.type)
                {
                    // Same type split as InitRobotByID: 3, 4, 5 and 128 pass 0, and all other
                    // types pass 1.
                    case 3:
                    case 4:
                    case 5:
                    case 128:
                        robots[ev.userid] = RobotFactory.CreateRobot(ev.userid, ev.type, 0);
                        break;
                    default:
                        robots[ev.userid] = RobotFactory.CreateRobot(ev.userid, ev.type, 1);
                        break;
                }
                //新机器人登录与发送
                OnLoginSuccess(ev);
            }
        }

        

        private void OnLoginSuccess(RobotLoginInitEvent ev)
        {
            // Zeroes the session and offline timers and marks the state machine connected. It then
            // posts RobotLoginCompleteEvent and broadcasts base sync data.
            robots[ev.userid].m_sessionTime = 0.0f;
            robots[ev.userid].robotOfflineTime = 0;
            robots[ev.userid].m_rdata.m_robotStateMachine.SetConnectionState(true);

            RobotLoginCompleteEvent mev = new RobotLoginCompleteEvent(ev.userid);
            PostEvent(1, mev);
            ServerClientManager.Instance.SendServerBaseSyncData(195);
        }

        private void OnLoginFaied(RobotLoginInitEvent ev)
        {
            // A refused login still zeroes the timers before the robot is kicked.
            robots[ev.userid].m_sessionTime = 0.0f;
            robots[ev.userid].robotOfflineTime = 0;
            robots[ev.userid].Kick();
        }

        /// <summary>
        /// 裁判系统发起警告，对驾照分进行扣除
        /// </summary>
        /// <param name="robotid"></param>
        /// <param name="subCredit"></param>
        public void SubCredit(int robotid, int subCredit)
        {
            // Only ids 1-19 with an occupied slot are processed; anything else returns without
            // logging.
            if (robotid <= 0 || robotid >= 20)//错误的机器人ID
                return;
            if (robots[robotid] == null)//null机器人
                return;

            robots[robotid].m_rdata.warningCredit -= subCredit;
            string logTmp = string.Format("对{0}{1}扣了{2}分 剩余分数为{3}", Utility.GetRobotID(robotid), Utility.GetRobotNameByRobotID(robots[robotid].m_rdata.type), subCredit, robots[robotid].m_rdata.warningCredit);
            Shell.LogWarning_Game(LogType.Log_Robot, robotid, logTmp);

            // At or below zero, the credit clamps to 0 and Proc_ServerKill runs. Example: 10 minus
            // 12 gives -2, stored as 0. A later deduction at 0 runs Proc_ServerKill again.
            if (robots[robotid].m_rdata.warningCredit <= 0)//故事性的判断机器人下场
            {
                robots[robotid].m_rdata.warningCredit = 0;
                robots[robotid].Proc_ServerKill();
                string logTmp2 = string.Format("{0}{1}因驾照分为0，已自动被罚下", Utility.GetRobotID(robotid), Utility.GetRobotNameByRobotID(robots[robotid].m_rdata.type));
                Shell.LogWarning_Game(LogType.Log_Robot, robotid, logTmp2);
            }
        }

        /// <summary>
        /// 所有机器人以黄灯的形式提示警告
        /// </summary>
        /// <param name="_team"></param>
        /// <param name="robotid"></param>
        public void Warning_Level1(string _team, string robotid)
        {
            // Any _team other than "red" is treated as blue. The warning raises that team's
            // warning1Count and notifies clients with robot id 0 and Warning.Yellow.
            int teamid = (int)Team.Invalid;
            int min = (int)Rtid.Invalid;
            int max = min;
            if (_team == "red")
            {
                teamid = (int)Team.Red;
                min = (int)Rtid.StartR;
                max = 7;
                m_data.teamInfo[0].warning1Count++;
            }
            else
            {
                teamid = (int)Team.Blue;
                min = (int)Rtid.StartB;
                max = 17;
                m_data.teamInfo[1].warning1Count++;
            }
            //机器人提示
            for (int i = min; i < max; i++)
            {
                if (robots[i] == null)
                    continue;
                RobotWarningNotify msg = new RobotWarningNotify(robots[i].m_rdata.userid, 3f, (int)Warning.Yellow);
            }
            //客户端提示
            WarningEvent(teamid, 0, (int)Warning.Yellow);
        }

        /// <summary>
        /// 本方机器人以红灯的形式提示警告，
        /// 非本方机器人根据当前延时判断是否判罚流量，
        /// 当流量有浪费时，非本方机器人低速
        /// 据传统灰线为判罚标准
        /// </summary>
        /// <param name="_team"></param>
        /// <param name="robotid"></param>
        public void Warning_Level2(string _team, string robotid)
        {
            int teamid = (int)Team.Invalid;
            int min = (int)Rtid.Invalid;
            int max = min;
            // int.Parse throws on a non-numeric robotid. An out-of-range id ends the warning
            // before any counter changes.
            int id = int.Parse(robotid);
            if (id < 0 || id > (int)Rtid.IdMax)
                return;
            // A level-2 warning raises the team's warning2Count and notifies clients with
            // Warning.Orange and robot id 0. It then takes 5% of fixHp from every robot in [min,
            // max) through WarningOtherRobotSubHP, passing 0 as the exempt id.
            if (_team == "red")
            {
                min = (int)Rtid.StartR;
                max = (int)Rtid.EndR;
                teamid = (int)Team.Red;
                m_data.teamInfo[0].warning2Count++;
            }
            else
            {
                min = (int)Rtid.StartB;
                max = (int)Rtid.EndB;
                teamid = (int)Team.Blue;
                id += 10;
                m_data.teamInfo[1].warning2Count++;
            }

            //机器人提示
            for (int i = min; i < max; i++)
            {
                RobotWarningNotify msg = new RobotWarningNotify(robots[i].m_rdata.userid, 5f, (int)Warning.Orange);
            }
            //客户端提示
            WarningEvent(teamid, 0, (int)Warning.Orange);
            //惩罚
            WarningOtherRobotSubHP(min, max, 0);

            string str = string.Format("对{0}发起一次2级警告", _team);
            Shell.LogWarning_Game(LogType.Log_Robot, 0, str, "");
        }

        /// <summary>
        /// 本方机器人以红灯的形式提示警告，
        /// </summary>
        /// <param name="_team"></param>
        /// <param name="robotid"></param>
        public void Warning_Level3(string _team, string robotid)
        {
            int teamid = (int)Team.Invalid;
            int min = (int)Rtid.Invalid;
            int max = min;
            int id = int.Parse(robotid);
            // The id must be above Invalid, at most IdMax and occupied. Only then is the robot's
            // warning3 tally raised.
            if (id <= (int)Rtid.Invalid || id > (int)Rtid.IdMax)
                return;

            if (robots[id] == null)
                return;

            m_data.robots[id].warning3++;
            if (_team == "red")
            {
                teamid = (int)Team.Red;
                min = (int)Rtid.StartR;
                max = (int)Rtid.EndR;
                m_data.teamInfo[0].warning3Count++;
            }
            else
            {
                teamid = (int)Team.Blue;
                min = (int)Rtid.StartB;
                max = (int)Rtid.EndB;
                m_data.teamInfo[1].warning3Count++;
            }
            //机器人提示
            for (int i = min; i < max; i++)
            {
                // The offending robot's red-light duration is 10 s, and its teammates' is 5 s.
                if (i == id)//被惩罚的机器人红灯亮10秒
                {             
                    RobotWarningNotify msg = new RobotWarningNotify(robots[i].m_rdata.userid, 10f, (int)Warning.Red);
                }
                else //其他机器人红灯亮5秒
                {
                    RobotWarningNotify msg = new RobotWarningNotify(robots[i].m_rdata.userid, 5f, (int)Warning.Red);
                }
            }
            //客户端提示
            WarningEvent(teamid, id, (int)Warning.Red);
            //惩罚
            WarningOtherRobotSubHP(min, max, id);
            // Order matters: teammates lose HP first, then the offender loses credit, which may
            // trigger Proc_ServerKill, and only then its own HP.
            SubCredit(id, WarningConfig.Level3DeductCredit);

            //被惩罚机器人掉血
            if (m_data.robots[id].curhp <= 0)
                return;
            // The offender loses Level3DeductHp × fixHp, capped to leave 1 HP; a product of 200
            // with curhp 150 becomes 149. BuckleBloodByWarning returns the amount taken, and
            // Proc_HitRecord records that amount with attacker -1.
            int deduct = (int)(WarningConfig.Level3DeductHp * robots[id].m_rdata.fixHp);
            if (deduct >= robots[id].m_rdata.curhp)
            {
                deduct = robots[id].m_rdata.curhp - 1;
            }
            deduct = robots[id].BuckleBloodByWarning(-deduct);
            bool robotIsDeath = robots[id].Proc_OnDeath((int)DeadReason.Warning);
            robots[id].Proc_HitRecord(-1, deduct, (int)DeadReason.Warning, robotIsDeath);
        }
        
        /// <summary>
        /// 警告扣血，区别在传统血量基础上扣，还是在固定血量基础上扣的问题
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="rejectID"></param>
        private void WarningOtherRobotSubHP(int min, int max, int rejectID)
        {
            //警告扣血
            for (int i = min; i < max; ++i)
            {
                // Skips the exempt id, empty slots and robots already at 0 HP, so a warning never
                // deducts from a robot that is already down.
                if (i == rejectID)
                    continue;
                if (robots[i] == null)
                    continue;

                if (robots[i].m_rdata.curhp <= 0)
                    continue;

                // 5% of fixHp, truncated and capped at curhp - 1. Example: fixHp 2000 gives 100,
                // but with curhp 80 it becomes 79. Proc_OnDeath is still consulted, and its result
                // is passed to Proc_HitRecord.
                int deduct = (int)(0.05f * robots[i].m_rdata.fixHp);
                if (deduct >= robots[i].m_rdata.curhp)
                {
                    deduct = robots[i].m_rdata.curhp - 1;
                }
                deduct = robots[i].BuckleBloodByWarning(-deduct);
                bool robotIsDeath = robots[i].Proc_OnDeath((int)DeadReason.Warning);
                robots[i].Proc_HitRecord(-1, deduct, (int)DeadReason.Warning, robotIsDeath);
            }
        }

        private void WarningEvent(int teamID, int robotid, int warningLevel)
        {
            WarningNotify msg;
            msg = default(WarningNotify);
            // Team, robot id and level are cast to byte for the client message. A record event
            // stores the same values with the current game time.
            msg.robotID = (byte)robotid;
            msg.type = (byte)warningLevel;
            msg.team = (byte)teamID;
            PostProto(ProtoDef.WarningAck, msg, UserID.CLIENTS_ALL);

            WarningNotifyRecordEvent ev = new WarningNotifyRecordEvent(0);
            ev.warningNotify = new WarningNotifyRecord();
            ev.warningNotify.gameID = m_data.game_id;
            ev.warningNotify.gameTime = m_data.passTime;
            ev.warningNotify.punishType = warningLevel;
            ev.warningNotify.teamID = teamID;
            ev.warningNotify.robotID = robotid;
            SendEvent(ev);
        }


        public void SendJudgeMsg(int id, string msg)
        {
            // There are two size gates: at most 256 characters, then at most 256 UTF-8 bytes. 100
            // CJK characters pass the first but encode to 300 bytes and are dropped by the second.
            if (msg.Length > 256)
                return;

            JudgeMessage suc;
            suc = new JudgeMessage();
            byte[] message = new byte[256];
            byte[] messTmp = System.Text.Encoding.UTF8.GetBytes(msg);
            if (messTmp.Length > message.Length)
                return;
            System.Array.Copy(messTmp, 0, message, 0, messTmp.Length);
            suc.message = message;

            // CourtAll, CourtR and CourtB go to all, red or blue player clients. Any other id n is
            // sent to client 40 + n, the same mapping KickClient uses.
            if (id == (int)Rtid.CourtAll)
            {
                PostProto(ProtoDef.JudgeMessage, suc, UserID.PLAYER_CLIENTS_ALL);
            }
            else if (id == (int)Rtid.CourtR)
            {
                PostProto(ProtoDef.JudgeMessage, suc, UserID.PLAYER_CLIENTS_RED_ALL);
            }
            else if (id == (int)Rtid.CourtB)
            {
                PostProto(ProtoDef.JudgeMessage, suc, UserID.PLAYER_CLIENTS_BLUE_ALL);
            }
            else
            {
                int sendID = id + 40;
                PostProto(ProtoDef.JudgeMessage, suc, sendID);
            }
        }

        //对机器人添加buff,在不区分客户端的状态下
        public void AddBuffInTop(int robotId, string buffKey)
        {
            // Each target robot gets its own buff instance from BuffFactory. 191 targets slots 1-8
            // and 11-18, 192 slots 1-8, 193 slots 11-18, and any other id its own slot.
            BattleRobotBuff debuff = null;
            if (robotId == 191)
            {
                for (int i = 1; i <= 8; ++i)
                {
                    debuff = BuffFactory.CreateBuffByKey(buffKey, robots[i]) as BattleRobotBuff;
                    robots[i].AddBuff(debuff);
                }
                for (int i = 11; i <= 18; ++i)
                {
                    debuff = BuffFactory.CreateBuffByKey(buffKey, robots[i]) as BattleRobotBuff;
                    robots[i].AddBuff(debuff);
                }
            }
            else if (robotId == 192)
            {
                for (int i = 1; i <= 8; ++i)
                {
                    debuff = BuffFactory.CreateBuffByKey(buffKey, robots[i]) as BattleRobotBuff;
                    robots[i].AddBuff(debuff);
                }
            }
            else if (robotId == 193)
            {
                for (int i = 11; i <= 18; ++i)
                {
                    debuff = BuffFactory.CreateBuffByKey(buffKey, robots[i]) as BattleRobotBuff;
                    robots[i].AddBuff(debuff);
                }
            }
            else
            {
                debuff = BuffFactory.CreateBuffByKey(buffKey, robots[robotId]) as BattleRobotBuff;
                robots[robotId].AddBuff(debuff);
            }           
        }

		public void AddBuffInTop(int robotId, int buffId)
        {
            // Resolves the numeric id to its key through BuffConfig and reuses the string
            // overload, so the fan-out ids behave the same.
            string buffKey = BuffConfig.GetBuffItemByBuffId(buffId).buffKey;
            AddBuffInTop(robotId, buffKey);
        }

        public void AddBuffInRobotFactory(Robot robot, string buffKey)
        {
            // Targets a Robot instance directly instead of a slot id, with no fan-out.
            BattleRobotBuff debuff = BuffFactory.CreateBuffByKey(buffKey, robot) as BattleRobotBuff;
            robot.AddBuff(debuff);
        }

		public void RemoveBuffInTop(int robotId, string buffKey)
        {
			// 192 and 193 fan out to slots 1-8 and 11-18; other ids address a single slot.
			if (robotId == 192)
			{
				for (int i = 1; i <= 8; ++i)
				{
					robots[i].RemoveBuffByKey(buffKey);
				}
			}
			else if (robotId == 193)
			{
				for (int i = 11; i <= 18; ++i)
				{
					robots[i].RemoveBuffByKey(buffKey);
				}
			}
			else
			{
				robots[robotId].RemoveBuffByKey(buffKey);
			}			
		}

		public void RemoveBuffInTop(int robotId, int buffId)
		{
			string buffKey = BuffConfig.GetBuffItemByBuffId(buffId).buffKey;
            RemoveBuffInTop(robotId, buffKey);
		}

		public void RemoveBuffInTop(int robotid, BattleRobotBuff buff)
		{
			// Removes the same buff instance from each targeted robot, with the same 192 and 193
			// fan-out.
			if (robotid == 192)
			{
				for (int i = 1; i <= 8; ++i)
				{
					robots[i].RemoveBuff(buff);
				}
			}
            else if (robotid == 193)
            {
                for (int i = 11; i <= 18; ++i)
                {
                    robots[i].RemoveBuff(buff);
                }
            }
            else
            {
                robots[robotid].RemoveBuff(buff);
            }
        }

        public void ClearBuffInTop(int robotid)
        {
            // 191 clears slots 1-8 and 11-18, 192 and 193 clear one team range each, and any other
            // id clears its own slot.
            if (robotid == 191)
            {
                for (int i = 1; i <= 8; ++i)
                {
                    robots[i].RemoveAllBuff();
                }
                for (int i = 11; i <= 18; ++i)
                {
                    robots[i].RemoveAllBuff();
                }
            }
            else if (robotid == 192)
            {
                for (int i = 1; i <= 8; ++i)
                {
                    robots[i].RemoveAllBuff();
                }
            }
            else if (robotid == 193)
            {
                for (int i = 11; i <= 18; ++i)
                {
                    robots[i].RemoveAllBuff();
                }
            }
            else
            {
                robots[robotid].RemoveAllBuff();
            }
        }

        public void OnQueryRobotInfo(int robotid)
        {
            // 191 broadcasts the query to all robots without checking slots. A single id is
            // queried only when its slot is occupied. Replies arrive in OnQueryRobotInfoResult.
            if(robotid == 191)
            {
                PostProto(ProtoDef.QueryInfo, null, UserID.ROBOTS_ALL);
                return;
            }


            if (robots[robotid] == null)
                return;
            PostProto(ProtoDef.QueryInfo, null, robotid);
        }

        public void OnQueryRobotInfoResult(RecvProtoEvent ev)
        {
            ProtoV3Header header = (ProtoV3Header)ev.header;
            QueryRobotInfoResult ack = (QueryRobotInfoResult)ev.proto;

            // The robot type in the header picks a debug log line; unlisted types log nothing.
            switch (header.robot.type)
            {
                case RobotType.Infantry:
                    Shell.LogWarning_Debug(LogType.Log_Robot, header.robot.id, "机器人ID:{0} 机器人类型:步兵", header.robot.id);
                    break;
                case RobotType.Hero:
                    Shell.LogWarning_Debug(LogType.Log_Robot, header.robot.id, "机器人ID:{0} 机器人类型:英雄", header.robot.id);
                    break;
                case RobotType.Engineer:
                    Shell.LogWarning_Debug(LogType.Log_Robot, header.robot.id, "机器人ID:{0} 机器人类型:工程", header.robot.id);
                    break;
                case RobotType.Guard:
                    Shell.LogWarning_Debug(LogType.Log_Robot, header.robot.id, "机器人ID:{0} 机器人类型:哨兵", header.robot.id);
                    break;
                case RobotType.Drone:
                    Shell.LogWarning_Debug(LogType.Log_Robot, header.robot.id, "机器人ID:{0} 机器人类型:飞机", header.robot.id);
                    break;
                    case RobotType.GuardBase:
                        Shell.LogWarning_Debug(LogType.Log_Robot, header.robot.id, "机器人ID:{0} 机器人类型:基地", header.robot.id);
                    break;
            }

            // The sender's module type picks the label passed to LogRobotInfo; unlisted module
            // types log no versions.
            switch ((RobotModuleType)header.sender.type)
            {
                case RobotModuleType.ROBOT_CONTROL_MODULE:
                    LogRobotInfo("main_controller", ack);
                    break;
                case RobotModuleType.STRIKE_SENSOR_MODULE:
                    LogRobotInfo("strike_sensor", ack);
                    break;
                case RobotModuleType.SPEED_CHECKER_MODULE:
                    LogRobotInfo("sreed_checker", ack);
                    break;
                case RobotModuleType.RFID_MODULE:
                    LogRobotInfo("rfid", ack);
                    break;
                case RobotModuleType.BLOOD_BAR_MODULE:
                    LogRobotInfo("blood_bar", ack);
                    break;
                case RobotModuleType.CAMERA_MODULE:
                    LogRobotInfo("camera", ack);
                    break;
                case RobotModuleType.VIDEO_TRANSFER_MODULE:
                    LogRobotInfo("video_transfer", ack);
                    break;
                case RobotModuleType.WIRELESS_LINK_MODULE:
                    LogRobotInfo("wireless_link", ack);
                    break;
                case RobotModuleType.MOTOR_DRIVER_MODULE:
                    LogRobotInfo("motor_driver", ack);
                    break;
                case RobotModuleType.ROBOT_CONTROL_MODULE2:
                    LogRobotInfo("robot_control", ack);
                    break;
                case RobotModuleType.BLOOD_POOL:
                    LogRobotInfo("blood_pool", ack);
                    break;
                case RobotModuleType.TRAP:
                    LogRobotInfo("trap", ack);
                    break;
                case RobotModuleType.AIRCRAFT_TRIGGER:
                    LogRobotInfo("aircraft_trigger", ack);
                    break;
                case RobotModuleType.UWB:
                    LogRobotInfo("uwb", ack);
                    break;
            }
        }

        private void LogRobotInfo(string str, QueryRobotInfoResult ack)
        {
            // Versions are printed byte by byte in hex, from the highest byte down. On a
            // little-endian machine, 0x01020A03 prints 1.2.A.3.
            byte[] bytes = BitConverter.GetBytes(ack.loader_version);
            Shell.LogInfo_Game(LogType.Log_All, 0,
                "Loader Version:{0} {1:X}.{2:X}.{3:X}.{4:X}", str, bytes[3], bytes[2], bytes[1], bytes[0]);

            bytes = BitConverter.GetBytes(ack.app_version);
            Shell.LogInfo_Game(LogType.Log_All, 0,
                "Ack App Version:{0:X}.{1:X}.{2:X}.{3:X}", bytes[3], bytes[2], bytes[1], bytes[0]);
        }

        public void OnQueryAmorLife(int robotid)
        {
            // Sends AmorLifeReq with module id, module type and amorId set to 255 and a zero life.
            // Replies come back through the AmorLifeReq registration to OnAmorLifeResult.
            var ev = new SendProtoEvent(ProtoDef.AmorLifeReq, robotid);
            ev.module_id = 255;
            ev.module_type = 255;
            AmorLife query = new AmorLife();
            query.amorId = 255;
            query.amor_life = 0.0f;
            ev.proto = query;
            PostProto(ev);
        }

        public void OnRestartBaseAmor(int robotid)
        {
            var ev = new SendProtoEvent(ProtoDef.BaseAmorRestart, robotid);
            ev.module_id = 255;
            ev.module_type = 2;
            PostProto(ev);
        }

        public static int GetTeamId(int robotId)
        {
            // Returns 1 for ids in StartR..EndR, 2 for StartB..EndB and 0 otherwise. Callers index
            // teamInfo with the result minus 1, so they rely on the id being in a team range.
            int teamId = 0;
            if (robotId >= (int)Rtid.StartR && robotId <= (int)Rtid.EndR)
                teamId = 1;
            else if (robotId >= (int)Rtid.StartB && robotId <= (int)Rtid.EndB)
                teamId = 2;
            return teamId;
        }

        public void OnClientVersionAck(RecvProtoEvent ev)
        {
            ClientVersion typeRes = (ClientVersion)ev.proto;


            // Appends each version element followed by a dot before logging it with the client id.
            string str = "";
            for (int i = 0; i < typeRes.version.Length; i++)
            {
                str += typeRes.version[i];
                str += ".";
            }
            str.Remove(typeRes.version.Length - 1);
            Shell.LogInfo_Game(LogType.Log_All, 0, "客户端ID{0}, 客户端版本:{1}", ev.userid, str);
        }

        /// <summary>
        /// The Unix epoch expressed in DateTime ticks (100 ns units), used as the base for the
        /// subtraction below.
        /// </summary>
        private static long Jan1st1970Ms = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;
        public void OnRecvSyncTimeRequest(RecvProtoEvent ev)
        {
            syncTimeInfo ack;
            ack = default(syncTimeInfo);

            //Get Current UTC time in ms
            long timeTicks = (DateTime.UtcNow.Ticks - Jan1st1970Ms)/ 10000;
            ack.recv_timestamp = (ulong)timeTicks;

            ack.trans_timestamp = (ulong)timeTicks;
            SendProtoEvent send = new SendProtoEvent(ProtoDef.CMD_SYCN_TIME_INFO, ev.userid);
            send.proto = ack;
            PostProto(send);
        }

        /// <summary>
        /// Resets the warning and first-blood fields of the light-effect items for slots 1-8 and
        /// 11-18, then recomputes each mask with FitEffectToMask. Other slots are left unchanged.
        /// </summary>
        public void InitializeRobotLightEffect()
        {
            //清楚机器人故障位
            for (int i = 1; i <= 8; i++)
            {
                LightEffectManager.Instance.lightEffectItemArray[i].m_warning = 0;
                LightEffectManager.Instance.lightEffectItemArray[i].m_firstBlood = false;
                LightEffectManager.Instance.lightEffectItemArray[i].FitEffectToMask();
            }
            for (int i = 11; i <= 18; i++)
            {
                LightEffectManager.Instance.lightEffectItemArray[i].m_warning = 0;
                LightEffectManager.Instance.lightEffectItemArray[i].m_firstBlood = false;
                LightEffectManager.Instance.lightEffectItemArray[i].FitEffectToMask();
            }
        }
	}
