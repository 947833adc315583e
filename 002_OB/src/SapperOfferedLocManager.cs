/*
 * Gives a robot this point's recovery buff when a card read matches the point's fixed team. The
 * class has no Update of its own, so the inherited base Update times out robots and removes the
 * buff. Because effect is Red or Blue, that Update also sends the team's UWB exit event.
 */
using System.Collections.Generic;

//前置工程车RFID点位
public class SapperOfferedLocManager : BaseLocationManager, IRfidFilter
{
    public SapperOfferedLocManager(LocEffectEnum _effect, int _rfidid, List<string> _buffkeys)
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
        }
        // As at the recovery point, a dead robot gets no buff, yet the method returns true.
        bNeedAdd = !RobotManager.Instance.robots[robotid].CheckBuffExist("工程车提供回血符");
        if (bNeedAdd)
        {
            if (rbMgr.robots[robotid].m_rdata.curhp <= 0)
                return bNeedAdd;
            rbMgr.AddBuffInTop(robotid, "工程车提供回血符");
            Shell.LogInfo_Game(LogType.Log_Robot, robotid, "工程车为robot{0}提供回血符", robotid);
        }
        return bNeedAdd;
    }
}
