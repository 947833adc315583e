/*
 * Runs a dead robot's revival. Each frame it checks whether the robot stands on one of its team's
 * three revival pads and adds time while it does. It reports progress and pad state through events
 * and a reliable UDP control message. Once the cooldown captured at construction is reached, it
 * calls the robot's Resurgence through RobotManager. Time on the pad is kept when the robot steps
 * off, so progress resumes rather than restarts.
 */
using GameMessageUnion;

public class DeathDurationBuff : BattleRobotBuff
{
    float recoverNeedTime;
    float m_CountTime = 0.0f;
    float m_recoverTime = 0.0f;
    bool canReborn = false;//是否满足重生的要求
    bool bRFID = false;
    bool bPassInterval = false;//通过复活间隔
  
    DataManager m_data = DataManager.Instance;
    public DeathDurationBuff(Robot robot) : base(robot)
    {
        // The cooldown is read once at construction, so later changes to curRebornCD do not affect
        // this buff.
        recoverNeedTime = m_rdata.curRebornCD;
    }

    public override void Update()//复活Buff
    {
        if (CheckCanReborn())
        {
            bPassInterval = true;
        }
        if(bPassInterval)
        {
            if (CheckStepOnRFID())
            {
                Shell.LogError_Game(LogType.Log_Robot, m_rdata.userid, "Robot {0}成功复活", m_rdata.userid);
                Resurgence();
            }
        }
    }

    public override void OnDestroy()
    {
        m_robot.m_rdata.m_robotStateMachine.SetSubStateInDeath(0);
        base.OnDestroy();
    }

    bool CheckCanReborn()
    {
        return true;
    }

    bool CheckStepOnRFID()
    {
        // User ids 1 to 7 use the red pads and 11 to 17 the blue ones. Any other id keeps bRFID at
        // its previous value, which is false at the start.
        if (m_rdata.userid >= 1 && m_rdata.userid <= 7)
        {
            bRFID = RFIDManager.Instance.RedResurgenceLocMgr0.bStepOn(m_rdata.userid) ||
					RFIDManager.Instance.RedResurgenceLocMgr1.bStepOn(m_rdata.userid) ||
					RFIDManager.Instance.RedResurgenceLocMgr2.bStepOn(m_rdata.userid);
        }
        else if (m_rdata.userid >= 11 && m_rdata.userid <= 17)
        {
            bRFID = RFIDManager.Instance.BlueResurgenceLocMgr0.bStepOn(m_rdata.userid) ||
                    RFIDManager.Instance.BlueResurgenceLocMgr1.bStepOn(m_rdata.userid) ||
                    RFIDManager.Instance.BlueResurgenceLocMgr2.bStepOn(m_rdata.userid);
        }
        if (bRFID)
        {
            m_recoverTime += GameService.deltaTime;

            // On the frame the cooldown is reached, this value can reach zero or go below it
            // before the reset.
            m_rdata.remaindReviveTime = recoverNeedTime - m_recoverTime;

            if (m_recoverTime >= recoverNeedTime)
            {
                m_recoverTime = 0.0f;
                canReborn = true;
            }

            m_robot.m_rdata.m_robotStateMachine.SetSubStateInDeath(5);

            // Progress percent example: with a 10 s cooldown and 4 s on the pad, 6 s remain, so
            // data is 100 - 60 = 40.
            var tReliving = new CONTROL_CMD_T
            {
                opt_code = (byte)RobotControlOpCode.Reliving,
                data = (ushort)(100.0f - (m_rdata.remaindReviveTime * 100.0f / recoverNeedTime)),
            };
            PostUDPReliableProto(ProtoDef.RobotControlAck, tReliving, m_rdata.userid);

            PostEvent(EventDef.LightEffect, new LightEffectEvent(m_rdata.userid,LightEffetEnum.RtReliving, true));

            ResurgenceLocEvent eReborn = new ResurgenceLocEvent();
            eReborn.recoverType = 2;
            eReborn.occupied = 1;
            eReborn.robotID = (byte)m_rdata.userid;
            PostEvent(EventDef.ResurgenceLocStateChange, eReborn);

        }
        else
        {
            m_robot.m_rdata.m_robotStateMachine.SetSubStateInDeath(6);
            PostEvent(EventDef.LightEffect, new LightEffectEvent(m_rdata.userid, LightEffetEnum.RtReliving, false));
            ResurgenceLocEvent eReborn = new ResurgenceLocEvent();
            eReborn.recoverType = 2;
            eReborn.occupied = 2;
            eReborn.robotID = (byte)m_rdata.userid;
            PostEvent(EventDef.ResurgenceLocStateChange, eReborn);
        }
        // canReborn is never cleared here, so after the first completion every later frame on a
        // pad returns true.
        return bRFID && canReborn;
    }

    void Resurgence()
    {
        m_recoverTime = 0.0f;
        RobotManager.Instance.robots[m_rdata.userid].Resurgence();
    }
}
