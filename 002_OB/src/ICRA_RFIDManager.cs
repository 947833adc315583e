/*
 * Drives the red and blue ICRA defense bonus zones, each held in a DefenseBonusLocManager.
 * Game-progress events reset both zones, or arm stage Lv1 when BATTLE starts. During BATTLE,
 * Update moves curLvState through Lv1, Lv2, Lv3 and End as passTime reaches 0, 60 and 120. At each
 * step it enables both zones, sets them Inactive and sends an environment event to all robots.
 * Official RFID cards of type 10 are routed to the red or blue zone according to the card's effect
 * byte.
 */
using System.Collections.Generic;
using DotNetty.Common.Utilities;
using static DefenseBonusLocManager;

/// <summary>
/// The state LvN means the Nth activation is still pending; End means all three have occurred, and
/// None means nothing advances.
/// </summary>
public enum ICRA_DefenseActiveLev
{
    None,
    Lv1,
    Lv2,
    Lv3,
    End
}



public class ICRA_RFIDManager : GameServiceObject
{
    public DefenseBonusLocManager redDefenseBonusLocMgr;
    public DefenseBonusLocManager blueDefenseBonusLocMgr;
    RobotManager m_RobotMgr;
    DataManager m_data;

    private ICRA_DefenseActiveLev curLvState = ICRA_DefenseActiveLev.None;
    /// <summary>
    /// These thresholds are compared with passTime. With Lv1 at 0, the first activation happens on
    /// the first BATTLE Update after arming.
    /// </summary>
    const float FixActTimeLv1 = 0;
    const float FixActTimeLv2 = 60;
    const float FixActTimeLv3 = 120;

    float m_time = 0.0f;

    public ICRA_RFIDManager()
    {
        
    }


    public override void Start()
    {
        m_RobotMgr = RobotManager.Instance;
        m_data = DataManager.Instance;
        // Both zones are built with the same card name list and second argument, and differ only
        // by side.
        redDefenseBonusLocMgr = new DefenseBonusLocManager(LocEffectEnum.Red, 0,new List<string>{ "ICRA小能量正符" });   
        blueDefenseBonusLocMgr = new DefenseBonusLocManager(LocEffectEnum.Blue, 0, new List<string> { "ICRA小能量正符" });
        AddEvent(ProtoDef.RfidReq, OnRfidReq);

        AddEvent(EventDef.NotifyGameProgress, OnNotifyGameProgress);

    }

    public override void OnDestroy()
    {
        RemoveEvent(ProtoDef.RfidReq, OnRfidReq);

        RemoveEvent(EventDef.NotifyGameProgress, OnNotifyGameProgress);
    }

    public override void Update()
    {
        Updtae_DefenseBonusLoc();
    }

    private void OnNotifyGameProgress(NotifyGameProgressEvent ev)
    {
        int progress = ev.progress;

        // Zones are reset on free, prepare, freeze and progress 6. Entering progress 5 arms the
        // first stage.
        if (progress == GameProgressType.FREE || progress == GameProgressType.PREPARE
           || progress == GameProgressType.FREEZE || progress == 6)
        {
            curLvState = ICRA_DefenseActiveLev.None;
            SetDefenseBonousLocActive(false);
            redDefenseBonusLocMgr.state = DefenseBonusLocManager.ICRADefenceLocState.Inactive;
            blueDefenseBonusLocMgr.state = DefenseBonusLocManager.ICRADefenceLocState.Inactive;
        }


        // This is the only place stages are armed; until it runs, the Update switch stays on None.
        if (progress == GameProgressType.BATTLE)
        {
            curLvState = ICRA_DefenseActiveLev.Lv1;
        }

    }



    private void OnRfidReq(RecvProtoEvent ev)
    {
        RobotRfidData protofile = (RobotRfidData)ev.proto;
        // Only cards whose ifOffocoal equals RfidOfficalEnum.Official are processed.
        if (protofile.ifOffocoal != (int)RfidOfficalEnum.Official)
        {
            Shell.LogError_Game(LogType.Log_GameProc, 0, "非官方RFID卡,不做处理");
            return;
        }


        // Type 10 is the only card type handled here; any other official card is ignored without a
        // log.
        if (protofile.type == 10)
        {
            StepOn_ICRA_BigRune_Card(protofile.effect, ev.userid);
        }

    }

    /// <summary>
    /// Passes the stepping robot's user ID to the matching team's zone; effect values other than 0
    /// and 1 are only logged.
    /// </summary>
    private void StepOn_ICRA_BigRune_Card(byte effect, int userid)
    {
        if (effect == 0)//红方
        {
            redDefenseBonusLocMgr.Accept(userid);
        }
        else if (effect == 1)//蓝方
        {
            blueDefenseBonusLocMgr.Accept(userid);
        }
        else
        {
            Shell.LogError_Game(LogType.Log_All, 0,"ICRA防御区卡的哪一方类型错误:{0}",effect);
        }

    }

    void Updtae_DefenseBonusLoc()
    {
        // Outside BATTLE, no stage can advance, so passTime is only compared while the match is
        // running.
        if (m_data.progress != GameProgressType.BATTLE)
        {
            return;
        }

        // Only one stage advances per Update. If passTime is already past 120 when arming, Lv1,
        // Lv2 and Lv3 fire on three successive frames.
        switch (curLvState) {
            case ICRA_DefenseActiveLev.None:
               break;
            case ICRA_DefenseActiveLev.Lv1:
                if (m_data.passTime >= FixActTimeLv1)
                {
                    curLvState = ICRA_DefenseActiveLev.Lv2;
                    SetDefenseBonousLocActive(true);
                    Shell.LogSuc_Game(LogType.Log_All, 0, "第{0}s防御区可激活!", m_data.passTime);
                    redDefenseBonusLocMgr.state = DefenseBonusLocManager.ICRADefenceLocState.Inactive;
                    blueDefenseBonusLocMgr.state = DefenseBonusLocManager.ICRADefenceLocState.Inactive;
                    StudentInterface.SendEnvEvent(UserID.ROBOTS_ALL);

                }
                break;
            case ICRA_DefenseActiveLev.Lv2:
                if (m_data.passTime >= FixActTimeLv2)
                {
                    curLvState = ICRA_DefenseActiveLev.Lv3;
                    SetDefenseBonousLocActive(true);
                    Shell.LogSuc_Game(LogType.Log_All, 0, "第{0}s防御区可激活!", m_data.passTime);
                    redDefenseBonusLocMgr.state = DefenseBonusLocManager.ICRADefenceLocState.Inactive;
                    blueDefenseBonusLocMgr.state = DefenseBonusLocManager.ICRADefenceLocState.Inactive;
                    StudentInterface.SendEnvEvent(UserID.ROBOTS_ALL);
                }
                break;
            case ICRA_DefenseActiveLev.Lv3:
                if (m_data.passTime >= FixActTimeLv3)
                {
                    curLvState = ICRA_DefenseActiveLev.End;
                    SetDefenseBonousLocActive(true);
                    Shell.LogSuc_Game(LogType.Log_All, 0, "第{0}s防御区可激活!", m_data.passTime);
                    redDefenseBonusLocMgr.state = DefenseBonusLocManager.ICRADefenceLocState.Inactive;
                    blueDefenseBonusLocMgr.state = DefenseBonusLocManager.ICRADefenceLocState.Inactive;
                    StudentInterface.SendEnvEvent(UserID.ROBOTS_ALL);
                }
                break;
        }
       
    }

    /// <summary>
    /// Both sides are always switched together; no path enables only one team's zone.
    /// </summary>
    void SetDefenseBonousLocActive(bool bActive)
    {
        redDefenseBonusLocMgr.bActive = bActive;
        blueDefenseBonusLocMgr.bActive = bActive;
    }


}
