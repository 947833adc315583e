/*
 * Grants the resource island defence buff on a card read, or only refreshes its cooldown if the
 * robot already has it. No robot presence is recorded and Update does nothing, so this point
 * itself never removes the buff.
 */
using System.Collections.Generic;



//资源岛RFID点位
public class ResourceIslandLocManager: BaseLocationManager, IRfidFilter
{

	public	ResourceIslandLocManager(int _rfidid, List<string> _buffkeys)
	{
        rfidId = _rfidid;

        buffkeys = _buffkeys; 
    }

	public bool Accept(int robotid)
	{
		//如果已有BUFF，只刷新BUFF时间
		bool bNeedAdd = false;
		if (rbMgr.robots[robotid].CheckBuffExist("资源岛防御符"))
		{
            rbMgr.robots[robotid].ResetBuffCD("资源岛防御符");
		}
		else
		{
			bNeedAdd = true;
		}


		if (bNeedAdd)
		{
            rbMgr.AddBuffInTop(robotid, "资源岛防御符");
            Shell.LogInfo_Game(LogType.Log_Robot, robotid, "robot{0}踩上资源岛,并获得20s的资源岛防御符(50%)", robotid);
		}
		return bNeedAdd;
	}

	public override void Update()
	{
		
	}
}
