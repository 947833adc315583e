/*
 * Tracks which robots stand on one energy-rune activation point. Accept is called for each RFID
 * read, and Update ages those reads each frame. A robot counts as present until more than 2
 * seconds pass without a read; its buffs listed in buffkeys are then removed. An event with bEmpty
 * false goes out when a robot first arrives, and one with bEmpty true goes out once the point
 * empties.
 */
using System.Collections.Generic;

public class EnergyLocManager : BaseLocationManager, IRfidFilter
{
    /// <summary>
    /// True once no robot is on the point; Update then does nothing until the next Accept.
    /// </summary>
    private bool bEmpty = true;
    public EnergyLocManager(LocEffectEnum _effect,int _rfidid,List<string> _buffkeys)
    {
        effect = _effect;
        rfidId = _rfidid;
        buffkeys = _buffkeys;
    }

    public bool Accept(int robotid)
    {
        bool result = false;
        // Robots whose effect differs from this point's are rejected without touching any state.
        if (effect != GetRobotEffect(robotid))
            return false;
        // A repeat read only restarts the leave timer, so Accept returns true just on arrival.
        if (ownerIdArray[robotid])
        {
            leaveTimeArray[robotid] = 0;
        }
        else
        {
            ownerIdArray[robotid] = true;
            leaveTimeArray[robotid] = 0;
            result = true;
            EnergyRuneRFIDNotifyEvent rfid= new EnergyRuneRFIDNotifyEvent();
            rfid.bEmpty = false;
            rfid.teamId = (int)effect;
            SendEvent(rfid);
        }
      if(result)
        {
            Shell.LogInfo_Game(LogType.Log_Robot, robotid, "robot{0}踩上大符激活点!", robotid);
        }
        bEmpty = false;
        return result;
    }

    public override void Update()
    {
        if (bEmpty)
            return;
        bEmpty = true;
        for (int i = 0; i < 20; i++)
        {
            if (!ownerIdArray[i])
                continue;
            leaveTimeArray[i] += GameService.deltaTime;
            // More than 2 seconds since the last Accept counts as leaving.
            if (leaveTimeArray[i] > 2)
            {
                ownerIdArray[i] = false;
                Shell.LogInfo_Game(LogType.Log_Robot, i, "robot{0}离开{1}[{2}]", i, locationName, rfidId);
                foreach (string key in buffkeys)
                {
                    Shell.LogInfo_Game(LogType.Log_Robot, i, "robot{0}移除{1}", i, key);
                    rbMgr.RemoveBuffInTop(i, key);
                }
            }
            else
            {
                bEmpty = false;
            }
        }
        // Reached only when bEmpty was false on entry, so the empty event is sent once each time
        // the point empties.
        if (bEmpty)
        {
            Shell.LogInfo_Game(LogType.Log_Robot, 0, "大符激活{0}[{1}]点为空", locationName, rfidId);
            EnergyRuneRFIDNotifyEvent evt=new EnergyRuneRFIDNotifyEvent();
            evt.bEmpty = bEmpty;
            evt.teamId = (int)effect;
            SendEvent(evt);

        }
    }
}
