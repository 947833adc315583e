/*
 * Adjusts the base's buffs when a teammate dies, then broadcasts a BaseDefenceNotify to all
 * clients. Start subscribes the handler to BaseStatRobotNotify and OnDestroy removes it, so events
 * arrive only between those two calls. The handler ignores events addressed to another userid, and
 * events that arrive before this robot has joined. It then picks one of four branches from two
 * facts: whether this is the team's first death, and whether the dead robot's id is 7 or 17. Those
 * branches call bHasGuardRobot, which reads the join state of robot 7 for userid 8 or of robot 17
 * for userid 18.
 */
using System;

public class BaseStationRobot : Robot
{
    public BaseStationRobot(int id, int type, int level) : base(id, type, level)
    {

    }

    public override void Start()
    {
        base.Start();

        AddEvent(EventDef.BaseStatRobotNotify, new Action<BaseStatRobotNotifyEnv>(OnBaseStatRobotNotifyEvent));
    }

    private void OnBaseStatRobotNotifyEvent(BaseStatRobotNotifyEnv ev)
    {
        if (m_rdata.userid != ev.baseStatRecvID)
        {
            return;
        }

        if (m_rdata.m_robotStateMachine.JOINSTATE == false) return;

        // The loop body runs once: the four conditions cover every combination of the two flags,
        // so exactly one branch handler runs before break exits.
        while (true)
        {
            if (ev.bFirstDeathInTeam && bGuardRobot(ev.deathRobotID))
            {
                FirstDeathIsGuard();
                break;
            }

            if (ev.bFirstDeathInTeam && !bGuardRobot(ev.deathRobotID))
            {
                FirstDeathIsNotGuard();
                break;
            }

            if (!ev.bFirstDeathInTeam && bGuardRobot(ev.deathRobotID))
            {
                OtherDeathIsGuard();
                break;
            }

            if (!ev.bFirstDeathInTeam && !bGuardRobot(ev.deathRobotID))
            {
                OtherDeathIsNotGuard();
                break;
            }
            break;
        }
    }

    //是否是近卫
    private bool bGuardRobot(int deathId)
    {
        if (deathId == 7 || deathId == 17)
            return true;
        else
            return false;
    }

    //队友是否有近卫
    private bool bHasGuardRobot()
    {
        // Any userid other than 8 or 18 leaves this false.
        bool guardJoinState = false;

        //红方
        if (m_rdata.userid == 8)
        {
            guardJoinState = m_rbMgr.robots[7].m_rdata.m_robotStateMachine.JOINSTATE;
        }
        //蓝方
        else if (m_rdata.userid == 18)
        {
            guardJoinState = m_rbMgr.robots[17].m_rdata.m_robotStateMachine.JOINSTATE;
        }
        return guardJoinState;
    }

    //第一个死亡的是近卫
    private void FirstDeathIsGuard()
    {
        m_rbMgr.RemoveBuffInTop(m_rdata.userid, "基地永久无敌符");

        BaseDefenceNotify baseDefenceNotify = new BaseDefenceNotify();
        baseDefenceNotify.baseid = (byte)m_rdata.id;
        baseDefenceNotify.defenceType = 100;
        PostProto(ProtoDef.BaseDefenceNotify, baseDefenceNotify, UserID.CLIENTS_ALL);
    }

    //第一个死亡不是近卫
    private void FirstDeathIsNotGuard()
    {
        // If the paired robot has joined, one named buff is swapped for another; otherwise a
        // different pair of buffs is swapped and the timer is carried over.
        if (bHasGuardRobot())
        {
            m_rbMgr.RemoveBuffInTop(m_rdata.userid, "基地永久无敌符");
            m_rbMgr.AddBuffInTop(m_rdata.userid, "基地永久防御符");

            BaseDefenceNotify baseDefenceNotify = new BaseDefenceNotify();
            baseDefenceNotify.baseid = (byte)m_rdata.id;
            baseDefenceNotify.defenceType = 100;
            PostProto(ProtoDef.BaseDefenceNotify, baseDefenceNotify, UserID.CLIENTS_ALL);
        }
        else
        {
            BattleRobotBuff buff = FindBuff("基地临时无敌符");
            // With no buff to replace, there is no swap and no notification.
            if (buff == null) return;
            // Capture CurTime before the removal so the newly added buff can be given the same
            // value.
            float curTime = buff.CurTime;
            m_rbMgr.RemoveBuffInTop(m_rdata.userid, "基地临时无敌符");
            m_rbMgr.AddBuffInTop(m_rdata.userid, "基地临时防御符");

            //新加的buff继承旧的buff的时间
            buff = FindBuff("基地临时防御符");
            buff.CurTime = curTime;

            BaseDefenceNotify baseDefenceNotify = new BaseDefenceNotify();
            baseDefenceNotify.baseid = (byte)m_rdata.id;
            baseDefenceNotify.defenceType = 100;
            PostProto(ProtoDef.BaseDefenceNotify, baseDefenceNotify, UserID.CLIENTS_ALL);
        }
    }

    //其它死亡是近卫
    private void OtherDeathIsGuard()
    {
        if (bHasGuardRobot())
        {
            m_rbMgr.RemoveBuffInTop(m_rdata.userid, "基地永久防御符");
        }
        else
        {
            m_rbMgr.RemoveBuffInTop(m_rdata.userid, "基地临时防御符");
        }

        BaseDefenceNotify baseDefenceNotify = new BaseDefenceNotify();
        baseDefenceNotify.baseid = (byte)m_rdata.id;
        // Later deaths send defenceType 50, where the first-death branches send 100.
        baseDefenceNotify.defenceType = 50;
        PostProto(ProtoDef.BaseDefenceNotify, baseDefenceNotify, UserID.CLIENTS_ALL);
    }

    //其它死亡不是近卫
    private void OtherDeathIsNotGuard()
    {
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Mirrors the AddEvent call in Start.
        RemoveEvent(EventDef.BaseStatRobotNotify, new Action<BaseStatRobotNotifyEnv>(OnBaseStatRobotNotifyEvent));
    }
}
