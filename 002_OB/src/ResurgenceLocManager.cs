/*
 * A recovery point owned by a fixed team. Accept records robots of that team and gives the
 * recovery buff to any that are alive and lack it. Update releases robots unseen for more than 2
 * and removes their buff. It lights the team's ground light when no living robot remains.
 */
using System.Collections.Generic;

//实现复活点位踩踏逻辑
public class ResurgenceLocManager: BaseLocationManager, IRfidFilter
{
	
	/// <summary>
	/// True while any robot is recorded on the point. Update recomputes it each frame, and Accept
	/// sets it between updates.
	/// </summary>
	public	bool bCapture;

	public	ResurgenceLocManager(LocEffectEnum _effect, int _rfidid, List<string> _buffkeys)
	{
		effect = _effect;
        rfidId = _rfidid;
        buffkeys = _buffkeys;
	}

	public bool Accept(int robotid)
	{
		bool bNeedAdd = false;
		if (effect != GetRobotEffect(robotid))
			return false;

		if (ownerIdArray[robotid])
		{
			leaveTimeArray[robotid] = 0;
		}
		else
		{
			ownerIdArray[robotid] = true;
			leaveTimeArray[robotid] = 0;
			bCapture = true;
		}
		// The buff is checked on every read, not just the first, so a buff lost while standing
		// here is given again. A dead robot gets no buff, but the method still returns true.
		bNeedAdd = !RobotManager.Instance.robots[robotid].CheckBuffExist("补血点回血符");
		if (bNeedAdd)
		{
			if (rbMgr.robots[robotid].m_rdata.curhp <= 0)
				return bNeedAdd;
            rbMgr.AddBuffInTop(robotid, "补血点回血符");
			Shell.LogInfo_Game(LogType.Log_Robot, robotid, "robot{0}踩上{1}号复活点位,并获得补血点回血符", robotid, rfidId);
		}
		return bNeedAdd;
	}

	public override void Update()
	{
		//如果复活点位上没有有血量的机器人，相同颜色的灯亮起。
		bool nLeaveAll = true;
		bCapture = false;
		for(int i = 0; i < maxOwners; i++)
		{
			if (ownerIdArray[i] == false)
				continue;

			leaveTimeArray[i] += GameService.deltaTime;
			if (leaveTimeArray[i] > 2)
			{
				ownerIdArray[i] = false;
				Shell.LogInfo_Game(LogType.Log_Robot, i, "robot{0}离开{1}[{2}]", i, locationName, rfidId);
				foreach(var key in buffkeys){
					Shell.LogInfo_Game(LogType.Log_Robot, i, "robot{0}移除{1}", i, key);
					rbMgr.RemoveBuffInTop(i, key);
				}
			}
			else
			{
				//有人存在
				if (rbMgr.robots[i].m_rdata.curhp != 0)
				{
					nLeaveAll = false;
				}

				//这一帧只要有人站着,就认为有人捕获到了复活点
				bCapture = true;
			}

		}
		switch(effect)
		{
			case LocEffectEnum.Red:
				EnvManager.Instance.redGroundLightEnvRecoverPoint.SetLight(nLeaveAll);
				break;
			case LocEffectEnum.Blue:
				EnvManager.Instance.blueGroundLightEnvRecoverPoint.SetLight(nLeaveAll);
				break;
		}
	}

	public override void Clear()
	{
		base.Clear();

		bCapture = false;
	}


}
