/*
 * A bridge or pass point follows the bunker's claim rules. The first robot's team sets effect,
 * robots of the other team are refused, and a robot gets the cooldown buff once per stay. Update
 * releases robots idle for more than 2 of accumulated deltaTime and removes their buffs. It clears
 * effect when no robot remains and lights one of four ground lights picked by rfidId.
 */
using System.Collections.Generic;

//桥头点位
public class BridgeLocManager: BaseLocationManager, IRfidFilter
{

	public	BridgeLocManager(int _rfidid, List<string> _buffkeys)
	{
        rfidId = _rfidid;
        buffkeys = _buffkeys;
	}

	public bool Accept(int robotid)
	{
		bool bNeedAdd = false;

		if (effect == LocEffectEnum.None)
		{
			effect = GetRobotEffect(robotid);
		}
		else
		{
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
            Shell.LogInfo_Game(LogType.Log_Robot, robotid, "robot{0}踩上关卡{1}, 并获得加速冷却符(5倍)", robotid, rfidId);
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


		// This also covers the state after Clear. With empty arrays every slot is skipped, so the
		// point reverts to None on the next Update.
		if (nLeaveAll)
			effect = LocEffectEnum.None;

		switch (rfidId)
		{
			case 1:
				EnvManager.Instance.redGroundLightBridge.SetLight(effect);
				break;
			case 2:
				EnvManager.Instance.redGroundLightGuankou.SetLight(effect);
				break;
			case 3:
				EnvManager.Instance.blueGroundLightBridge.SetLight(effect);
				break;
			case 4:
				EnvManager.Instance.blueGroundLightGuankou.SetLight(effect);
				break;
		}
	}
}
