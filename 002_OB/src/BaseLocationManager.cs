/*
 * Tracks which robots are currently standing on one RFID/UWB map point and removes that point's
 * buffs once a robot stops being read. Subclasses mark a robot present in Accept by setting its
 * slot in ownerIdArray and zeroing its timer. Each Update then adds deltaTime to the timer of
 * every present robot and releases any robot whose timer passes 2. Both arrays are indexed
 * directly by robot id, so ids must be below maxOwners.
 */
using System.Collections.Generic;

//在锚点位置的UWB基站和RFIDcard
public class BaseLocationManager: GameServiceObject
{

	public 	RobotManager rbMgr = RobotManager.Instance;
	public 	const int maxOwners = 20;
	//所有人id现在还在地图
	public 	bool[] ownerIdArray = new bool[maxOwners];
	//所有人上次离开时间
	public 	float[] leaveTimeArray = new float[maxOwners];
	public 	string locationName;
	
	public 	LocEffectEnum effect = LocEffectEnum.None;
	public	int rfidId;
	public	List<string> buffkeys;//打开UWB区域后关联的几个Key


	public override void Update()
	{
		for(int i = 0; i < maxOwners; i++)
		{
			if(ownerIdArray[i] == false)
				continue;

			// Each new Accept resets this timer to 0, so it measures the time since the last card
			// read. With deltaTime 0.5 and no new read, the timer reaches 2.5 on the fifth frame,
			// which is more than 2, so the robot leaves.
			leaveTimeArray[i] += GameService.deltaTime;
			if(leaveTimeArray[i] > 2){
				ownerIdArray[i] = false;
				Shell.LogInfo_Game(LogType.Log_Robot, i, "robot{0}离开{1}[{2}]", i, locationName, rfidId);
				if (effect == LocEffectEnum.Red)
					StudentInterface.SendEnvEvent((int)EnvEventEnum.OnRobotExitRedUWBLoc);
				if (effect == LocEffectEnum.Blue)
					StudentInterface.SendEnvEvent((int)EnvEventEnum.OnRobotExitBlueUWBLoc);
				foreach(var key in buffkeys){
					Shell.LogInfo_Game(LogType.Log_Robot, i, "robot{0}移除{1}", i, key);
					rbMgr.RemoveBuffInTop(i, key);
				}
			}
		}
	}

	public bool bStepOn(int _robotid)
	{
		return ownerIdArray[_robotid];
	}

	public bool AnyRobotByTeam(byte team)
	{
		if (team == (int)TeamEnum.Red)
		{
			for (int i = (int)RobotIdsEnum.RedHero; i < (int)RobotIdsEnum.RedMax; ++i)
			{
				if (bStepOn(i))
					return true;
			}
			return false;
		}
		else if (team == (int)TeamEnum.Blue)
		{
			for (int i = (int)RobotIdsEnum.BlueHero; i < (int)RobotIdsEnum.BlueMax; ++i)
			{
				if (bStepOn(i))
					return true;
			}
			return false;
		}
		else 
			return false;
	}

	public void ResetSomeRobot(int _robotid)
	{
		ownerIdArray[_robotid] = false;
		leaveTimeArray[_robotid] = 0;
	}


	public virtual void Clear()
	{
		ownerIdArray = new bool[maxOwners];
		leaveTimeArray = new float[maxOwners];
	}

	public static LocEffectEnum GetRobotEffect(int _robotid)
	{
		//未来变化1v1时请检查以下内容
		if (_robotid >= (int)RobotIdsEnum.RedHero && _robotid <= (int)RobotIdsEnum.RedSentry)
		{
			return LocEffectEnum.Red;
		}
		else if (_robotid >= (int)RobotIdsEnum.BlueHero && _robotid <= (int)RobotIdsEnum.BlueSentry)
			return LocEffectEnum.Blue;
		else
		{
			return LocEffectEnum.None;
		}

	}

}
