
/// <summary>
/// 一血通报机制
/// </summary>
public class FirstDeathMechanism
{
    private int m_redFirstDeathRbtId;
    private int m_blueFirstDeathRbtId;
    public int RedFirstDeathRbtID => m_redFirstDeathRbtId;
    public int BlueFirstDeathRbtID => m_blueFirstDeathRbtId;
    public FirstDeathMechanism()
    {
        // Subscribes at construction to game-progress events, so the recorded first deaths are
        // cleared when a new match stage begins.
        ServiceManager.Instance.m_svcArr[(int)ServiceType.ServiceType_GameProc].AddEvent(EventDef.NotifyGameProgress, OnGameProgressNotify);
    }
    private void OnGameProgressNotify(NotifyGameProgressEvent ev)
    {
        // Any of these five stages resets both teams' records to 0, which the setters read as "no
        // death yet".
        if (ev.progress == TCPGameServer.StageDefine.START_GAME || ev.progress == TCPGameServer.StageDefine.READY_START || ev.progress == TCPGameServer.StageDefine.START_SELF_CHECK
            || ev.progress == TCPGameServer.StageDefine.SHOW_ROOM || ev.progress == TCPGameServer.StageDefine.PRE_READY_START)
        {
            m_redFirstDeathRbtId = 0;
            m_blueFirstDeathRbtId = 0;
        }
    }
    /// <summary>
    /// 设置一血
    /// </summary>
    /// <param name="robotid"></param>
    public bool Setter(int robotid, int deathType) //机器人在混战模式中都是红队
    {
        // Deaths outside the game stage are never recorded and return false.
        if (DataManager.Instance.progress != TCPGameServer.StageDefine.START_GAME)
            return false;
        // IDs 1 to 8 count as red and 11 to 18 as blue. Any other ID, such as 0 or 9, returns
        // false with no notification.
        if (robotid >= 1 && robotid <= 8)   //默认红队
            return SetterOfRed(robotid);
        else if (robotid >= 11 && robotid <= 18)
            return SetterOfBlue(robotid);
        return false;
    }
    private bool SetterOfRed(int redRobotid)
    {
        // Only a team's first death is stored and returns true. Every later death of that team
        // returns false.
        if (m_redFirstDeathRbtId == 0)
        {
            m_redFirstDeathRbtId = redRobotid;
            NotifyBaseStatRobot((int)FORCETYPE.RED_FORCE, redRobotid, true);
            return true;
        }
        else if(redRobotid == (int)RBTSET.RED_GUARD) //如果是红色哨兵先死亡，则广播二血（二血就是第二个机器人死亡）
        {
            NotifyBaseStatRobot((int)FORCETYPE.RED_FORCE, redRobotid, false);
        }      
        return false;
    }
    private bool SetterOfBlue(int blueRobotid)
    {
        if (m_blueFirstDeathRbtId == 0)
        {
            m_blueFirstDeathRbtId = blueRobotid;
            NotifyBaseStatRobot((int)FORCETYPE.BLUE_FORCE, blueRobotid, true);
            return true;
        }
        else if(blueRobotid == (int)RBTSET.BLUE_GUARD)
        {
            NotifyBaseStatRobot((int)FORCETYPE.BLUE_FORCE, blueRobotid, false);
        }      
        return false;
    }
    private void NotifyBaseStatRobot(int baseRobotid, int deathRobotid,bool isFirstDeath)
    {
        BaseStatRobotNotifyEnv ntf = new BaseStatRobotNotifyEnv();
        ntf.deathRobotID = deathRobotid;
        // The force value is passed in the baseRobotid parameter, not a robot id. The event goes
        // to the game-process service.
        ntf.baseStatRecvID = baseRobotid;
        ntf.bFirstDeathInTeam = isFirstDeath;
        ServiceManager.Instance.m_svcArr[(int)ServiceType.ServiceType_GameProc].SendEvent(ntf);
    }
    private void NotifyGuardRobot(int guardRobotid, int deathRobotid, bool isFirstDeath)
    {
        if(!isFirstDeath || deathRobotid == guardRobotid)
        {

        }
    }
}
