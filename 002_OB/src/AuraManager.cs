/// <summary>
/// Runs timed rune auras for the red and blue teams. Each aura reads its lifetime from BuffConfig
/// when Start runs, choosing the key by rune type and, for small runes, by game mode. Update then
/// adds frame time until the lifetime is reached, and the aura calls DestroySelfCompletely. Each
/// concrete subclass clears its own slot in the AuraManager singleton before handing itself to
/// Destroy. AuraManager keeps one slot per team and rune type. Its Add methods end any aura already
/// in that slot, so an aura that is added again starts a fresh timer.
/// </summary>
public abstract class BaseAura : GameServiceObject
{
    public enum AuraTeamType
    {
        RedTeam = 1,
        BlueTeam = 2,
    }

    public enum AuraType
    {
        SmallRune = 1,
        BigRune = 2,
    }

    public AuraManager m_auraMgr;
    public AuraType type;
    public AuraTeamType belongTo;
    public float remainTime;
    private float m_passtime = 0.0f;

    public float PassTime
    {
        get { return m_passtime; }
    }

    public BaseAura(AuraType _type, AuraTeamType _teamtype)
    {
        type = _type;
        belongTo = _teamtype;
    }

    public override void Start()
    {
        m_auraMgr = AuraManager.Instance;
        FitRemainTime();
    }

    public override void Update()
    {
        // A lifetime of zero or less never expires. This also holds before Start has filled
        // remainTime, which begins at 0.
        if (remainTime <= 0.0f) return;
        else
        {
            // For example, with remainTime 30 and a steady 0.02 s frame, the aura ends on the
            // 1500th update.
            m_passtime += GameService.deltaTime;
            if(m_passtime >= remainTime)
            {
                DestroySelfCompletely();
            }
        }
    }

    private void FitRemainTime()
    {
        // Big runes use one key in every mode. For small runes, mode 2 reads its own key, while
        // mode 1 and any other mode share the same key.
        if (type == AuraType.BigRune)
            remainTime = BuffConfig.GetBuffItemByKey("大能量正符").remainTime;
        else if (type == AuraType.SmallRune)
        {
            if (DataManager.Instance.GameMode == 1)
                remainTime = BuffConfig.GetBuffItemByKey("小能量正符").remainTime;
            else if (DataManager.Instance.GameMode == 2)
                remainTime = BuffConfig.GetBuffItemByKey("ICRA小能量正符").remainTime;
            else
                remainTime = BuffConfig.GetBuffItemByKey("小能量正符").remainTime;
        }
    }

    /// <summary>
    /// The base version only logs an error. Each concrete aura overrides it to clear its manager
    /// slot.
    /// </summary>
    public virtual void DestroySelfCompletely()
    {
        Shell.LogError_Game(LogType.Log_GameProc, 0, "调用ERROR");
    }
}

public class RedBigRuneAura : BaseAura
{
    public RedBigRuneAura() : base(AuraType.BigRune, AuraTeamType.RedTeam)
    {
    }

    public override void DestroySelfCompletely()
    {
        // The slot is cleared first so the manager holds no reference to an aura that is being
        // destroyed. When this runs from an Add method, that method then fills the slot again with
        // the new aura.
        m_auraMgr.RedBigRuneAura = null;

        Destroy(this);
    }
}

public class RedSmallRuneAura : BaseAura
{
    public RedSmallRuneAura() : base(AuraType.SmallRune, AuraTeamType.RedTeam)
    {
    }

    public override void DestroySelfCompletely()
    {
        m_auraMgr.RedSmallRuneAura = null;

        Destroy(this);
    }
}

public class BlueBigRuneAura : BaseAura
{
    public BlueBigRuneAura() : base(AuraType.BigRune, AuraTeamType.BlueTeam)
    {
    }

    public override void DestroySelfCompletely()
    {
        m_auraMgr.BlueBigRuneAura = null;

        Destroy(this);
    }
}

public class BlueSmallRuneAura : BaseAura
{
    public BlueSmallRuneAura() : base(AuraType.SmallRune, AuraTeamType.BlueTeam)
    {
    }

    public override void DestroySelfCompletely()
    {
        m_auraMgr.BlueSmallRuneAura = null;

        Destroy(this);
    }
}

/// <summary>
/// Holds the one running aura of each kind per team. Adding an aura replaces a running one of the
/// same kind, so its time starts again; an aura clears its own slot when it ends.
/// </summary>
public class AuraManager
{
    /// <summary>
    /// Created on first access. Auras also reach the same object through Instance in Start.
    /// </summary>
    private static AuraManager m_instance;
    public static AuraManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new AuraManager();
            }
            return m_instance;
        }
    }

    public BaseAura RedBigRuneAura;
    public BaseAura RedSmallRuneAura;
    public BaseAura BlueBigRuneAura;
    public BaseAura BlueSmallRuneAura;

    private AuraManager()
    {
    }

    public void AddRedBigRuneAura()
    {
        // An aura already in the slot is ended first, so at most one aura of each kind per team is
        // ever held.
        if (RedBigRuneAura != null)
            RedBigRuneAura.DestroySelfCompletely();
        RedBigRuneAura = NewAura(new RedBigRuneAura());
    }

    public void AddRedSmallRuneAura()
    {
        if (RedSmallRuneAura != null)
            RedSmallRuneAura.DestroySelfCompletely();
        RedSmallRuneAura = NewAura(new RedSmallRuneAura());
    }

    public void AddBlueBigRuneAura()
    {
        if (BlueBigRuneAura != null)
            BlueBigRuneAura.DestroySelfCompletely();
        BlueBigRuneAura = NewAura(new BlueBigRuneAura());
    }

    public void AddBlueSmallRuneAura()
    {
        if (BlueSmallRuneAura != null)
            BlueSmallRuneAura.DestroySelfCompletely();
        BlueSmallRuneAura = NewAura(new BlueSmallRuneAura());
    }

    // The aura may end before its Start has run, so it knows its manager from the outset.
    private BaseAura NewAura(BaseAura aura)
    {
        aura.m_auraMgr = this;
        return aura;
    }
}
