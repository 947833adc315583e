/*
 * A bunker point belongs to whichever team first steps on it. Accept locks effect to that robot's
 * team, refuses robots of the other team, and grants two buffs on the first read of each stay.
 * Update times out absent robots and removes their buffs. Once nobody remains, the point goes back
 * to no team, and Update pushes the current effect to the ground light chosen by rfidId.
 */
using System.Collections.Generic;

//碉堡RFID点位
public class BlockHouseLocManager: BaseLocationManager, IRfidFilter
{

	public	BlockHouseLocManager(int _rfidid, List<string> _buffkeys)
	{
        rfidId = _rfidid;

        buffkeys = _buffkeys;
        
	}

	public bool Accept(int robotid)
	{
		bool bNeedAdd = false;

        //points has no effect
		if (effect == LocEffectEnum.None)
		{
			effect = GetRobotEffect(robotid);
		}
		else
		{
			// A robot from the other team is neither recorded nor buffed. That team must wait
			// until the point reverts to None.
			if (effect != GetRobotEffect(robotid))
				return false;
		}

		if (ownerIdArray[robotid])
		{
			leaveTimeArray[robotid] = 0;
		}
		else
		{
			ownerIdArray[robotid] = true;
			leaveTimeArray[robotid] = 0;
			bNeedAdd = true;
		}

		if (bNeedAdd)
		{
            rbMgr.AddBuffInTop(robotid, "加速冷却符");
            rbMgr.AddBuffInTop(robotid, "碉堡防御符" );
			Shell.LogInfo_Game(LogType.Log_Robot, robotid, "robot{0}踩上碉堡{1},并获得加速冷却符(5倍)和碉堡防御符(50%)", robotid, rfidId);
		}
		return bNeedAdd;
	}

	public override void Update()
	{
		bool nLeaveAll = true;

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
				nLeaveAll = false;
			}
		}

		//两个机器人都离开了碉堡，特效变成无阵营
		if (nLeaveAll)
			effect = LocEffectEnum.None;
		switch (rfidId)
		{
			case 1:
				EnvManager.Instance.redGroundLightWasteland.SetLight(effect);
				break;
			case 2:
				EnvManager.Instance.blueGroundLightWasteland.SetLight(effect);
				break;
		}
	}
}
