// 通信协议相关

public static class RobotProtoIDConvertor
{
	/// <summary>
	/// The index is a ProtoDef command number, and each slot holds the matching robot command ID;
	/// slots that are never assigned stay 0. Every ProtoDef constant used below must lie between 0
	/// and 99. Otherwise the static constructor throws, and the type cannot be used afterward.
	/// </summary>
	private static int[] m_arr = new int[100];

	/// <summary>
	/// Runs once, before the first call to either lookup, and fills the table. The lookups only
	/// read it.
	/// </summary>
	static RobotProtoIDConvertor()
	{
		// 机器人登陆请求
		m_arr[ProtoDef.RobotLoginReq] = 0x0020;
		// 机器人登陆应答
		m_arr[ProtoDef.RobotLoginAck] = 0x0021;
		// 机器人状态汇报
		m_arr[ProtoDef.RobotStatusReq] = 0x0001;
		// 机器人控制数据请求
		m_arr[ProtoDef.CustomDataReq] = 0x1800;
		// 发射信号请求
		m_arr[ProtoDef.WeaponFireReq] = 0x0026;
		// 机器人数据同步应答
		m_arr[ProtoDef.RobotDataSyncAck] = 0x0024;
        // 机器人控制确认
        m_arr[ProtoDef.RobotControlAck] = 0x0002;
        // 受击请求
        m_arr[ProtoDef.OnHitReq] = 0x0025;
        // orderServer的全量同步请求
        m_arr[ProtoDef.OrderServerReq] = 0x0009;
        // rfid通知服务器
        m_arr[ProtoDef.RfidReq] = 0x0027;
        // 机器人配置表下发，下发请求
        m_arr[ProtoDef.ConfigTabReq] = 0x0022;
        // 机器人配置表下发，下发应答
        m_arr[ProtoDef.ConfigTabAck] = 0x0023;

        // 服务器下发通信信息
        m_arr[ProtoDef.Communication_ServerToRobot] = 0x002A;
        // 机器入上传通信信息
        m_arr[ProtoDef.Communication_RobotToServer] = 0x0029;

        // 商业服务器查询商业服务器信息
        m_arr[ProtoDef.QueryInfo] = 128;
        // 查询商业服务器信息结果
        m_arr[ProtoDef.QueryInfoResult] = 128;

		#region 机器人相关
		// 装甲模块剩余时间请求
		m_arr[ProtoDef.AmorLifeReq] = 0x1009;

        // 基地装甲模块重启
        m_arr[ProtoDef.BaseAmorRestart] = 0x1506;

        // 老的延时测试
        m_arr[ProtoDef.TestTimeDelayDownData] = 0x91;
        // The delay-test commands take consecutive robot IDs, from 0x91 up to 0x98 at the end of
        // this group.
        m_arr[ProtoDef.TestTimeDelayDownComplete] = 0x92;
        m_arr[ProtoDef.TestTimeDelayDownDataAck] = 0x93;
        m_arr[ProtoDef.TestTimeDelayDownRecord] = 0x94;
        m_arr[ProtoDef.TestTimeDelayUpStart] = 0x95;
        m_arr[ProtoDef.TestTimeDelayUpData] = 0x96;
        m_arr[ProtoDef.TestTimeDelayUpRecord] = 0x97;
        m_arr[ProtoDef.TestTimeDelayUpDataAck] = 0x98;

        // 工程机器人设备控制协议
        m_arr[ProtoDef.TechRobotDeviceUploadReq] = 0x007E;
        m_arr[ProtoDef.TechRobotDeviceCtrlAck] = 0x007F;

		#region 商业服务器协议
		/// <summary>
		/// 机器人最终结算
		/// </summary>
		m_arr[ProtoDef.RobotResultAck] = 40;

		/// <summary>
		/// 机器人BUFF下发
		/// </summary>
		m_arr[ProtoDef.RobotBuffAck] = 40;
		#endregion
		#endregion

		#region 补给相关
		/// <summary>
		/// 设定补给站状态请求
		/// </summary>
		m_arr[ProtoDef.SetSupplyStateReq] = 0xF01;

		/// <summary>
		/// 补给站状态主动上推
		/// </summary>
		m_arr[ProtoDef.SupplyStateReport] = 0xF02;

		/// <summary>
		/// 补弹请求
		/// </summary>
		m_arr[ProtoDef.SupplyReloadReq] = 0xF03;

		/// <summary>
		/// 补弹应答
		/// </summary>
		m_arr[ProtoDef.SupplyReloadAck] = 0xF04;

		/// <summary>
		/// 增量补弹请求
		/// </summary>
		m_arr[ProtoDef.SupplyFreedReq] = 0xF05;

		/// <summary>
		/// 增量补弹应答
		/// </summary>
		m_arr[ProtoDef.SupplyFreedAck] = 0xF06;

		/// <summary>
		/// 弹药箱导出请求
		/// </summary>
		m_arr[ProtoDef.SupplyExportReq] = 0xF07;

		/// <summary>
		/// 弹药箱导出请求应答
		/// </summary>
		m_arr[ProtoDef.SupplyExportAck] = 0xF08;

		/// <summary>
		/// 清空积分牌响应
		/// </summary>
		m_arr[ProtoDef.SupplyClearScaleReq] = 0xF09;

		/// <summary>
		/// 清空积分牌应答
		/// </summary>
		m_arr[ProtoDef.SupplyClearScaleAck] = 0xF0A;

		/// <summary>
		/// 炼弹请求
		/// </summary>
		m_arr[ProtoDef.MakeBulletsReq] = 0x0103;
		#endregion

		#region  大能量机关
		/// <summary>
		/// 弹仓打开/关闭请求
		/// </summary>
		m_arr[ProtoDef.MagazineReq] = 0x33;

		/// <summary>
		/// 弹仓状态应答
		/// </summary>
		m_arr[ProtoDef.MagazineAck] = 0x34;

		/// <summary>
		/// 弹仓请求
		/// </summary>
		m_arr[ProtoDef.MagazineStatusReq] = 0x35;

		/// <summary>
		/// 请求开启RFID指示灯(在线测试）
		/// </summary>
		m_arr[ProtoDef.RobotOnBigAttackBuffRFIDReq] = 0x36;

		/// <summary>
		/// 大能量机关状态请求
		/// </summary>
		m_arr[ProtoDef.BigAttackBuffReq] = 0x37;

		/// <summary>
		/// 大能量机关状态应答
		/// 当检测错误的时候需要发送码值(改为：BigAttackErrorCode)
		/// </summary>
		m_arr[ProtoDef.BigAttackBuffAck] = 0x38;

		/// <summary>
		/// 开始结束倒计时指令应答
		/// </summary>
		m_arr[ProtoDef.TimeCountAck] = 0x39;
		#endregion

		#region 地面设备机器人通信相关
		// Here the request maps to the higher robot ID and the acknowledgement to the lower one.
		m_arr[ProtoDef.BaseRobotDevReq] = 0x2004;
		m_arr[ProtoDef.BaseRobotDevAck] = 0x2003;

		// 设置地面设备闪灯协议注册
		m_arr[ProtoDef.GroundLightEffectBlockHouse] = 0x2101;
		m_arr[ProtoDef.GroundLightEffectRecoverPoint] = 0x2102;
		m_arr[ProtoDef.GroundLightEffectBaseDevice] = 0x2103;
		m_arr[ProtoDef.GroundLightEffectHeartBeat] = 0x2104;
		#endregion

		m_arr[ProtoDef.BigAttackBuffHitReq] = 0x003C;

		#region 大能量
		/// <summary>
		/// 大能量心跳包
		/// </summary>
		m_arr[ProtoDef.BigAttackHeartBeat] = 0x003D;
		/// <summary>
		/// 大能量错误码
		/// </summary>
		m_arr[ProtoDef.BigAttackErrorCode] = 0x003F;
		#endregion
		#region 停机坪
		/// <summary>
		/// 停机坪充电回收请求
		/// </summary>
		m_arr[ProtoDef.AirPlaneParkingCtrlReq] = 0xF11;
		/// <summary>
		/// 停机坪信息上报
		/// </summary>
		m_arr[ProtoDef.AirplaneParkingReq] = 0xF12;
		#endregion

        #region 安全系统
        // Related commands take consecutive robot IDs. Before adding an entry, check that neither
        // its ProtoDef index nor its robot ID is already in the table, because the reverse lookup
        // returns only the first match.
        m_arr[ProtoDef.Energy2019StateReport] = 0xF42;
        m_arr[ProtoDef.Energy2019SetArmLight] = 0xF43;
        m_arr[ProtoDef.Energy2019SetArmRotate] = 0xF44;
        m_arr[ProtoDef.Energy2019ArmorHitUpload] = 0xF45;
        #endregion

		#region 高低平台
		m_arr[ProtoDef.ElevatorReport] = 0xF22;
		m_arr[ProtoDef.ElevatorControl_All] = 0xF23;
		m_arr[ProtoDef.ElevatorControl_Single] = 0xF24;
		#endregion

		#region 时间校正
		/// <summary>
		/// 请求校时
		/// </summary>
		m_arr[ProtoDef.CMD_SYCN_TIME_REQUEST] = 0x00FD;

		/// <summary>
		/// 下发校正时间
		/// </summary>
		m_arr[ProtoDef.CMD_SYCN_TIME_INFO] = 0x00FE;
		#endregion

		#region 安全绳
		// Lift commands use the 0xF5x range and flycat commands use 0xF6x. In each pair, control
		// comes before report. SafetyManager subscribes to both report commands.
		m_arr[ProtoDef.Safety_LiftControl] = 0xF51;
		m_arr[ProtoDef.Safety_LiftReport] = 0xF52;

		m_arr[ProtoDef.Safety_FlycatControl] = 0xF61;
		m_arr[ProtoDef.Safety_FlycatReport] = 0xF62;
		#endregion
    }

	/// <summary>
	/// Reverse lookup by linear search over indices 1 to 99, returning the first index whose slot
	/// equals robotCmdID. Where two commands share a robot ID, as QueryInfo and QueryInfoResult do
	/// with 128 and RobotResultAck and RobotBuffAck do with 40, the one with the smaller ProtoDef
	/// index is returned. An ID with no match comes back unchanged, so the returned value alone
	/// does not show whether a match was found.
	/// </summary>
	public static int GetProtoDefCmdID(int robotCmdID)
	{
		// Index 0 is skipped. GetRobotCmdID also rejects index 0.
		for (int i = 1; i < 100; i++)
		{
			if (m_arr[i] == robotCmdID)
			{
				return i;
			}
		}

		return robotCmdID;
	}

	/// <summary>
	/// Forward lookup. Indices outside 1 to 99 give 0, as do valid indices that were never
	/// assigned, so 0 means no robot ID in both cases. For example, passing the ProtoDef index of
	/// WeaponFireReq returns 0x0026.
	/// </summary>
	public static int GetRobotCmdID(int protoDefCmdID)
	{
		if ( !(protoDefCmdID > 0) )
			return 0;

        if ( !(protoDefCmdID < 100) )
			return 0;

        return m_arr[protoDefCmdID];
	}

}
