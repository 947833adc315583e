/*
 * Tracks each robot's light-effect state as a bitmask. LightEffectManager holds one
 * LightEffectItem per robot ID 1–8 and 11–18, in a 20-slot array indexed directly by user ID. A
 * LightEffectCtr event adds or removes an effect on the item for its userid. Each game-progress
 * event sets FirstBlood on every item when the progress is BATTLE and clears it otherwise, then
 * clears every item's warnings. Each item keeps counters for stackable buffs and flags for on/off
 * states, and recomputes m_lightMask after every change. Its own Update copies that mask into
 * DataManager's robot record when it differs.
 */
using DotNetty.Common.Utilities;

public class LightEffectManager : GameServiceObject
{
    static LightEffectManager m_instance;
    /// <summary>
    /// Created on first access; the constructor fills the item array, so items exist even before
    /// Start registers the events.
    /// </summary>
    public static LightEffectManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new LightEffectManager();
            }
            return m_instance;
        }
    }

    public LightEffectItem[] lightEffectItemArray;
    public float time = 0;

    public LightEffectManager()
    {
        // Slots 0, 9, 10 and 19 are left without items; only IDs 1–8 and 11–18 are populated.
        lightEffectItemArray = new LightEffectItem[20];
        for (int i = 1; i <= 8; ++i)
        {
            lightEffectItemArray[i] = new LightEffectItem();
            lightEffectItemArray[i].RobotID = i;
        }

        for (int i = 11; i <= 18; ++i)
        {
            lightEffectItemArray[i] = new LightEffectItem();
            lightEffectItemArray[i].RobotID = i;
        }
    }

    public override void Update()
    {
       
    }

    public override void Start()
    {
        AddEvent(EventDef.LightEffectCtr, OnLightEffectEvent);
        AddEvent(EventDef.NotifyGameProgress, OnNotifyGameProgress);
    }

    private void OnNotifyGameProgress(NotifyGameProgressEvent ev)
    {
        int progress = ev.progress;

        if (progress != GameProgressType.BATTLE)
        {
            for (int i = 1; i <= 8; ++i)
            {
                // FirstBlood is a plain flag, so repeated progress notifications set it
                // idempotently rather than stacking.
                lightEffectItemArray[i].LightEffetSetter(LightEffetEnum.FirstBlood, false);

            }
            for (int i = 11; i <= 18; ++i)
            {
                lightEffectItemArray[i].LightEffetSetter(LightEffetEnum.FirstBlood, false);

            }
        }
        else
        {
            for (int i = 1; i <= 8; ++i)
            {
                lightEffectItemArray[i].LightEffetSetter(LightEffetEnum.FirstBlood, true);

            }
            for (int i = 11; i <= 18; ++i)
            {
                lightEffectItemArray[i].LightEffetSetter(LightEffetEnum.FirstBlood, true);

            }
        }

        // Warnings are reset to zero on every progress change, however many were added.
        for (int i = 1; i <= 8; ++i)
        {
            lightEffectItemArray[i].LightEffetClear(LightEffetEnum.Warning);
        }
        for (int i = 11; i <= 18; ++i)
        {
            lightEffectItemArray[i].LightEffetClear(LightEffetEnum.Warning);
        }
    }

    public override void OnDestroy()
    {
        RemoveEvent(EventDef.LightEffectCtr, OnLightEffectEvent);
    }


    private void OnLightEffectEvent(LightEffectEvent ev)
    {
        int userid = ev.userid;
        // User ID 0 is dropped before indexing, because slot 0 has no item.
        if (userid == 0)
        {
            return;
        }
        lightEffectItemArray[userid].LightEffetSetter(ev.effectChoice, ev.bAddOrRemove);

    }
}


public class LightEffectItem : GameServiceObject
{
    int m_robotUserid;
    uint m_lightMask;//自身的灯光状态，每帧实时更新(全帧非增量上传)

    DataManager m_data;
    /// <summary>
    /// These counters let overlapping sources of the same buff coexist. For example, two defense
    /// adds followed by one remove leave a count of 1, so the bit stays lit.
    /// </summary>
    int m_defendBuffCnt;//防卫状态计数
    int m_coolingBuffCnt;//免冷却状态计数
    int m_attackBuffLv1Cnt;//攻击增益BUFF 100%
    int m_attackBuffLv2Cnt;//攻击增益BUFF 200%
    int m_restoreHpBuffCnt;//回血状态
    bool m_bDeathNormal;//死亡状态 应该由RM逻辑产生
    bool m_bDeathByServer;//死亡状态 应该由资源岛RFID惩罚产生
    bool m_bReliving;//回复中
    bool m_bResurgencedAndInvincible;//复活且无敌(未攻击时无视任何伤害)
    public int m_warning;//警告(含血量低警告，小能量，黄牌等一些警告信息)
    public bool m_firstBlood;//第一滴血


    /// <summary>
    /// Write-only; it selects which entry of DataManager.robots receives this item's mask.
    /// </summary>
    public int RobotID
    {
        set
        {
            m_robotUserid = value;
        }
    }

    public LightEffectItem()
    {

    }

    public override void Start()
    {
       // m_data is assigned only here, so Update relies on Start having run first.
       m_data = DataManager.Instance;
    }

    public override void Update()
    {
        // The mask is written only when it differs, leaving the robot record untouched on
        // unchanged frames.
        if (m_data.robots[m_robotUserid].lightEffectMask != m_lightMask)
        {
            m_data.robots[m_robotUserid].lightEffectMask = m_lightMask;
        }
    }

    /// <summary>
    /// Counted effects move by +1 or -1. Flag effects take the bool directly, so adding a flag
    /// twice and removing it once turns it off.
    /// </summary>
    public void LightEffetSetter(LightEffetEnum _whitchLightEffe, bool _bAddOrRm)
    {
        int _PlusON = 1;
        if (!_bAddOrRm)
            _PlusON = -1;
        switch (_whitchLightEffe)
        {
            case LightEffetEnum.Defendence:
                {
                    m_defendBuffCnt += _PlusON;
                    break;
                }
            case LightEffetEnum.Cooling:
                {
                    m_coolingBuffCnt += _PlusON;
                    break;
                }
            case LightEffetEnum.AttackLv1:
                {
                    m_attackBuffLv1Cnt += _PlusON;
                    break;
                }
            case LightEffetEnum.AttackLv2:
                {
                    m_attackBuffLv2Cnt += _PlusON;
                    break;
                }
            case LightEffetEnum.Restore:
                {
                    m_restoreHpBuffCnt += _PlusON;
                    break;
                }
            case LightEffetEnum.DeathAlready:
                {
                    m_bDeathNormal = _bAddOrRm;
                    break;
                }
            case LightEffetEnum.DeathByServer:
                {
                    m_bDeathByServer = _bAddOrRm;
                    break;
                }
            case LightEffetEnum.RtReliving:
                {
                    m_bReliving = _bAddOrRm;
                    break;
                }
            case LightEffetEnum.ResurgeInVincible:
                {
                    m_bResurgencedAndInvincible = _bAddOrRm;
                    break;
                }
            case LightEffetEnum.Warning:
                {
                    m_warning += _PlusON;
                    break;
                }
            case LightEffetEnum.FirstBlood:
                {
                    m_firstBlood = _bAddOrRm;
                    break;
                }
            default:
                break;
        }
        // The whole mask is rebuilt from the counters and flags after each change, rather than
        // patching a single bit.
        FitEffectToMask();
    }

    /// <summary>
    /// Unlike a removal, a clear zeroes a counter regardless of how many adds preceded it.
    /// </summary>
    public void LightEffetClear(LightEffetEnum _whitchLightEffe)
    {
        switch (_whitchLightEffe)
        {
            case LightEffetEnum.Defendence:
                {
                    m_defendBuffCnt = 0;
                    break;
                }
            case LightEffetEnum.Cooling:
                {
                    m_coolingBuffCnt = 0;
                    break;
                }
            case LightEffetEnum.AttackLv1:
                {
                    m_attackBuffLv1Cnt = 0;
                    break;
                }
            case LightEffetEnum.AttackLv2:
                {
                    m_attackBuffLv2Cnt = 0;
                    break;
                }
            case LightEffetEnum.Restore:
                {
                    m_restoreHpBuffCnt = 0;
                    break;
                }
            case LightEffetEnum.DeathAlready:
                {
                    m_bDeathNormal = false;
                    break;
                }
            case LightEffetEnum.DeathByServer:
                {
                    m_bDeathByServer = false;
                    break;
                }
            case LightEffetEnum.RtReliving:
                {
                    m_bReliving = false;
                    break;
                }
            case LightEffetEnum.ResurgeInVincible:
                {
                    m_bResurgencedAndInvincible = false;
                    break;
                }
            case LightEffetEnum.Warning:
                {
                    m_warning = 0;
                    break;
                }
            case LightEffetEnum.FirstBlood:
                {
                    m_firstBlood = false;
                    break;
                }
            default:
                break;
        }
        FitEffectToMask();
    }

    public void FitEffectToMask()
    {
        // The defense bit is lit by either the defense counter or the cooling counter; only both
        // being zero clears it.
        if (m_defendBuffCnt == 0 && m_coolingBuffCnt == 0)
        {
            SetBitInUInt16(lightEffect_t.LIGHTEFFECT_DEFENCE_BUFF, false);
        }
        else
        {
            SetBitInUInt16(lightEffect_t.LIGHTEFFECT_DEFENCE_BUFF, true);
        }

        SetBitInUInt16(lightEffect_t.LIGHTEFFECT_ATTACK_BUFF1, m_attackBuffLv1Cnt!=0);
        SetBitInUInt16(lightEffect_t.LIGHTEFFECT_ATTACK_BUFF2, m_attackBuffLv2Cnt!=0);
        SetBitInUInt16(lightEffect_t.LIGHTEFFECT_BEGAIN_BUFF, m_restoreHpBuffCnt!=0);
        SetBitInUInt16(lightEffect_t.LIGHTEFFECT_ROBOT_DEAD, m_bDeathNormal);
        SetBitInUInt16(lightEffect_t.LIGHTEFFECT_ROBOT_PUNISH_DEAD, m_bDeathByServer);
        SetBitInUInt16(lightEffect_t.LIGHTEFFECT_ROBOT_REGAINNING, m_bReliving);
        SetBitInUInt16(lightEffect_t.LIGHTEFFECT_GOD_MODE, m_bResurgencedAndInvincible);
        SetBitInUInt16(lightEffect_t.LIGHTEFFECT_ROBOT_WARNING, m_warning != 0);
        SetBitInUInt16(lightEffect_t.LIGHTEFFECT_FIRST_BLOOD, m_firstBlood);
    }

    /// <summary>
    /// Setting ORs the effect's bits in and clearing ANDs with their complement, leaving other bits
    /// as they were. For example, mask 0b0110 cleared with 0b0010 becomes 0b0100.
    /// </summary>
    private void SetBitInUInt16(lightEffect_t _EffectbitCtrl,bool status)
    {
        if (status)
        {
            m_lightMask |= (uint)_EffectbitCtrl;
        }
        else
        {
            m_lightMask &= ~(uint)_EffectbitCtrl;
        }
    }
}
