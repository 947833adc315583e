/// <summary>
/// Decides the match winner from robot HP in the shared DataManager, with one subclass per
/// settlement rule. BattleValidateState builds the chosen rule and calls ExcCalculateGameResult
/// once; it sets Winner to 1 for red, 2 for blue or 3 for a draw, and some rules also set WinReason
/// and winReasonID. Red robots occupy robots slots 1–8 and blue robots 11–18, and each rule either
/// compares slot 8 with slot 18 or sums curhp over a side. A branch that is not taken leaves Winner
/// as it was.
/// </summary>
public abstract class BaseResultCondition
{
    /// <summary>
    /// Shared DataManager instance taken at construction; every rule reads and writes results
    /// through it.
    /// </summary>
    protected DataManager m_data;
    private RobotManager m_robotMgr;

    public BaseResultCondition()
    {
        m_data = DataManager.Instance;
        m_robotMgr = RobotManager.Instance;
    }

    /// <summary>
    /// The base version does nothing, so it leaves all result fields unchanged.
    /// </summary>
    public virtual void ExcCalculateGameResult()
    {

    }
}


/// <summary>
/// In-play rule that sums curhp over slots 1–7 and 11–17 only. A side at zero loses and both at
/// zero is a draw, so red 0 and blue 150 gives Winner 2.
/// </summary>
public class ResultOfGamingAndAccordingTotal : BaseResultCondition
{
    public override void ExcCalculateGameResult()
    {
        int redTotalHP = 0;
        int blueTotalHP = 0;

        //为计算得分的血量获取
        for (int i = 1; i < 8; ++i)
        {
            redTotalHP += m_data.robots[i].curhp;
        }

        for (int i = 11; i < 18; ++i)
        {
            blueTotalHP += m_data.robots[i].curhp;
        }

        if (redTotalHP == 0 && blueTotalHP == 0)
        {
            //双方平局
            m_data.Winner = 3;
        }
        else if (redTotalHP == 0)
        {
            //蓝方胜利
            m_data.Winner = 2;
        }
        else if (blueTotalHP == 0)
        {
            //红方胜利
            m_data.Winner = 1;
        }
    }
}


/// <summary>
/// In-play rule on slots 8 and 18: a slot at zero curhp loses. The reason ID is 10 if that slot's
/// state machine reports no connection and 1 otherwise, and both at zero is a draw with ID 1.
/// </summary>
public class ResultOfGamingAndBasePerish : BaseResultCondition
{
    public override void ExcCalculateGameResult()
    {
        if (m_data.robots[8].curhp == 0 && m_data.robots[18].curhp == 0)
        {
            m_data.Winner =   3;
            m_data.WinReason = "败方基地已被摧毁";
            m_data.winReasonID = 1;
        }
        else if (m_data.robots[8].curhp == 0)
        {
            m_data.Winner = 2;
            if (!m_data.robots[8].m_robotStateMachine.CONNCETSTATE)
            {
                m_data.WinReason = "败方基地掉线时间过长";
                m_data.winReasonID = 10;
            }
            else
            {
                m_data.WinReason = "败方基地已被摧毁";
                m_data.winReasonID = 1;
            }
        }
        else if (m_data.robots[18].curhp == 0)
        {
            m_data.Winner = 1;
            if (!m_data.robots[18].m_robotStateMachine.CONNCETSTATE)
            {
                m_data.WinReason = "败方基地掉线时间过长";
                m_data.winReasonID = 10;
            }
            else
            {
                m_data.WinReason = "败方基地已被摧毁";
                m_data.winReasonID = 1;
            }
        }
    }
}

/// <summary>
/// Time-out rule: the higher curhp of slot 8 against slot 18 wins, a tie falls back to full side
/// sums, and equal sums are a draw. The reason is left to the caller.
/// </summary>
public class ResultOfTimeOutAndBasePerish : BaseResultCondition
{
    public override void ExcCalculateGameResult()
    {
        if (m_data.robots[8].curhp > m_data.robots[18].curhp)
        {
            m_data.Winner = 1;
        }
        else if (m_data.robots[8].curhp < m_data.robots[18].curhp)
        {
            m_data.Winner = 2;
        }
        else
        {
            int redTotalHP = 0;
            int blueTotalHP = 0;

            for (int i = 1; i <= 8; ++i)
            {
                redTotalHP += m_data.robots[i].curhp;
            }

            for (int i = 11; i <= 18; ++i)
            {
                blueTotalHP += m_data.robots[i].curhp;
            }

            if (redTotalHP > blueTotalHP)
            {
                m_data.Winner = 1;
            }
            else if (redTotalHP < blueTotalHP)
            {
                m_data.Winner = 2;
            }
            else
            {
                m_data.Winner = 3;
            }
        }
    }
}

/// <summary>
/// Time-out rule that compares full side sums over slots 1–8 and 11–18; equal sums, for example 900
/// and 900, give a draw.
/// </summary>
public class ResultOfTimeOutAndAccordingTotal : BaseResultCondition
{
    public override void ExcCalculateGameResult()
    {
        int totalRedHP = 0;
        int totalBlueHP = 0;

        for (int i = 1; i <= 8; ++i)
        {
            totalRedHP += m_data.robots[i].curhp;
        }

        for (int i = 11; i <= 18; ++i)
        {
            totalBlueHP += m_data.robots[i].curhp;
        }

        if (totalRedHP > totalBlueHP)
        {
            m_data.Winner = 1;
        }
        else if (totalRedHP < totalBlueHP)
        {
            m_data.Winner = 2;
        }
        else
        {
            m_data.Winner = 3;
        }

    }
}


/// <summary>
/// Tie-break chain: slot 8 against slot 18 curhp (ID 5), then RedHits against BlueHits, the
/// teamInfo damage totals copied in before this runs (ID 9), then side HP sums (ID 11).
/// </summary>
public class ResultOfTimeOutAndFirstBaseHpThenAllHits : BaseResultCondition
{
    public override void ExcCalculateGameResult()
    {
        if (m_data.robots[8].curhp > m_data.robots[18].curhp)
        {
            m_data.Winner = 1;
            m_data.WinReason = "时间到，按基地血量判定";
            m_data.winReasonID = 5;

        }
        else if (m_data.robots[8].curhp < m_data.robots[18].curhp)
        {
            m_data.Winner = 2;
            m_data.WinReason = "时间到，按基地血量判定";
            m_data.winReasonID = 5;
        }
        else
        {
            float RedHits = m_data.RedHits;
            float BlueHits = m_data.BlueHits;
            m_data.winReasonID = 9;
            m_data.WinReason = "时间到，按总伤害血量判定";

            if (RedHits > BlueHits)
            {
                m_data.Winner = 1;
            }
            else if (RedHits < BlueHits)
            {
                m_data.Winner = 2;

            }
            else
            {
                CompareTotalHP();
            }
        }
    }

    private void CompareTotalHP()
    {
        int totalRedHP = 0;
        int totalBlueHP = 0;
        for (int i = 1; i <= 8; ++i)
        {
            totalRedHP += m_data.robots[i].curhp;
        }
        for (int i = 11; i <= 18; ++i)
        {
            totalBlueHP += m_data.robots[i].curhp;
        }
        if (totalRedHP > totalBlueHP)
        {
            m_data.Winner = 1;
        }
        else if (totalRedHP < totalBlueHP)
        {
            m_data.Winner = 2;
        }
        else
        {
            m_data.Winner = 3;
        }
        // This is set last, so it replaces the ID 9 reason written just before the call.
        m_data.winReasonID = 11;
        m_data.WinReason = "时间到、基地血量和总伤害一致，按总血量判定胜负";
    }
}
