/*
 * Builds configured buff objects from buff table rows. The singleton's constructor fills a map
 * from each supported buff class to an initializer. CreateBuffByID and CreateBuffByKey look up the
 * table row, create an instance of the row's buffType with the parent passed to its constructor,
 * and then run the matching initializer. That initializer copies the key, the id and the
 * type-specific fields onto the new buff. A buffType with no entry in the map makes the lookup
 * throw KeyNotFoundException.
 */
using System;
using System.Collections.Generic;

public class BuffFactory
{
    static BuffFactory m_instance;

    /// <summary>
    /// Keyed by exact runtime type, so a subclass of a listed buff does not match its parent's
    /// initializer.
    /// </summary>
    Dictionary<System.Type, Action<BaseBuff, BuffConfigItem>> m_dic = new Dictionary<Type, Action<BaseBuff, BuffConfigItem>>();

    private BuffFactory() {
        Init();
    }

    public static BuffFactory Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new BuffFactory();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Dictionary.Add throws on a repeated type, so each buff class can be registered only once.
    /// </summary>
    private void Init() {

        m_dic.Add(typeof(AddHPStatValBuff), OnAddHPStatValBuff);
        m_dic.Add(typeof(AddHPStatPCTBuff), OnAddHPStatPCTBuff);
        m_dic.Add(typeof(AddHPContValBuff), OnAddHPContValBuff);
        m_dic.Add(typeof(AddHPContPCTBuff), OnAddHPContPCTBuff);

        m_dic.Add(typeof(SubADPCTBuff), OnSubADPCTBuff);
        m_dic.Add(typeof(IncincibleBuff), OnIncincibleBuff);

        m_dic.Add(typeof(SubDEFDebuff), OnSubDEFDebuff);
        m_dic.Add(typeof(AccCoolRatePCTBuff), OnAccCoolRatePCTBuff);
        m_dic.Add(typeof(GiddyBuff), OnGiddyBuff);

        m_dic.Add(typeof(DeathDurationBuff), OnDeathDurationBuff);
        m_dic.Add(typeof(RestorePCTBuff), OnRestorePCTBuff);
        m_dic.Add(typeof(BigRuneBuff), OnBigRuneBuff);

    }

    public static BaseBuff CreateBuffByID(int buffid, System.Object parent)
    {
        BuffFactory instance = BuffFactory.Instance;
        BuffConfigItem item = BuffConfig.GetBuffItemByBuffId(buffid);

        // Activator picks a constructor that accepts parent, such as the Robot constructors of the
        // buff classes. The as cast yields null when the created type is not a BaseBuff.
        var buff = System.Activator.CreateInstance(item.buffType, parent) as BaseBuff;
        // DynamicInvoke calls the initializer through reflection, so an exception inside it
        // arrives wrapped in a TargetInvocationException.
        instance.m_dic[item.buffType].DynamicInvoke(buff, item);

        return buff;
    }

    public static BaseBuff CreateBuffByKey(string buffKey, System.Object parent)
    {
        BuffFactory instance = BuffFactory.Instance;
        // Same steps as CreateBuffByID, except that the row is found by its key string instead of
        // its numeric id.
        BuffConfigItem item = BuffConfig.GetBuffItemByKey(buffKey);

        var buff = System.Activator.CreateInstance(item.buffType, parent) as BaseBuff;
        instance.m_dic[item.buffType].DynamicInvoke(buff, item);

        return buff;
    }

    public static T CreateBuff<T>() where T : BaseBuff
    {
        return null;
    }

    private void OnAddHPStatValBuff(BaseBuff _buff, BuffConfigItem _item)
    {
        AddHPStatValBuff buff = _buff as AddHPStatValBuff;
        buff.buffKey = _item.buffKey;
        buff.buffid = _item.buffId;
        buff.commonExist = _item.commonExist;
        // The int cast drops any fraction of param1, so 50.7 configures 50 HP.
        buff.m_recoverHP = (int)_item.param1;
    }

    private void OnAddHPStatPCTBuff(BaseBuff _buff, BuffConfigItem _item)
    {
        AddHPStatPCTBuff buff = _buff as AddHPStatPCTBuff;
        buff.buffKey = _item.buffKey;
        buff.buffid = _item.buffId;
        buff.commonExist = _item.commonExist;
        buff.m_percent = _item.param1;
    }

    private void OnAddHPContValBuff(BaseBuff _buff, BuffConfigItem _item)
    {
        AddHPContValBuff buff = _buff as AddHPContValBuff;
        buff.buffKey = _item.buffKey;
        buff.buffid = _item.buffId;
        buff.commonExist = _item.commonExist;
        buff.m_recoverHP = (int)_item.param1;
        buff.m_circleTime = _item.param2;
    }

    private void OnAddHPContPCTBuff(BaseBuff _buff, BuffConfigItem _item)
    {
        AddHPContPCTBuff buff = _buff as AddHPContPCTBuff;
        buff.buffKey = _item.buffKey;
        buff.buffid = _item.buffId;
        buff.commonExist = _item.commonExist;
        // Unlike the two static HP buffs above, this type also takes the row's duration.
        buff.RemainTime = _item.remainTime;
        buff.RecoverHPPerSec = _item.param1;
        buff.CircleTime = _item.param2;
    }

    private void OnSubADPCTBuff(BaseBuff _buff, BuffConfigItem _item)
    {
        SubADPCTBuff buff = _buff as SubADPCTBuff;
        buff.buffKey = _item.buffKey;
        buff.buffid = _item.buffId;
        buff.commonExist = _item.commonExist;
        buff.RemainTime = _item.remainTime;
        buff.SubAdPct = _item.param1;
    }

    private void OnIncincibleBuff(BaseBuff _buff, BuffConfigItem _item)
    {
        IncincibleBuff buff = _buff as IncincibleBuff;
        buff.buffKey = _item.buffKey;
        buff.buffid = _item.buffId;
        buff.commonExist = _item.commonExist;
        buff.RemainTime = _item.remainTime;
    }

    private void OnSubDEFDebuff(BaseBuff _buff, BuffConfigItem _item)
    {
        SubDEFDebuff subDefBuff = _buff as SubDEFDebuff;
        subDefBuff.buffKey = _item.buffKey;
        subDefBuff.buffid = _item.buffId;
        // This debuff keeps its duration in its own m_remainTime field, which its Update reads,
        // instead of in RemainTime.
        subDefBuff.m_remainTime = _item.remainTime;
        subDefBuff.m_subPercent = _item.param1;
    }

    private void OnAccCoolRatePCTBuff(BaseBuff _buff, BuffConfigItem _item)
    {
        AccCoolRatePCTBuff buff = _buff as AccCoolRatePCTBuff;
        buff.buffKey = _item.buffKey;
        buff.buffid = _item.buffId;
        // No duration or commonExist is copied for this type.
        buff.m_coolPercent = _item.param1;
    }

    private void OnGiddyBuff(BaseBuff _buff, BuffConfigItem _item)
    {
        GiddyBuff giddyBuff = _buff as GiddyBuff;
        giddyBuff.buffKey = _item.buffKey;
        giddyBuff.buffid = _item.buffId;
        // GiddyBuff has already powered off the robot in its constructor before this runs, and the
        // RemainTime set here decides when it powers up again.
        giddyBuff.RemainTime = _item.remainTime;
    }

    private void OnDeathDurationBuff(BaseBuff _buff, BuffConfigItem _item)
    {
        DeathDurationBuff durationbuff = _buff as DeathDurationBuff;
        durationbuff.buffKey = _item.buffKey;
        durationbuff.buffid = _item.buffId;
        durationbuff.RemainTime = _item.remainTime;
    }

    private void OnRestorePCTBuff(BaseBuff _buff, BuffConfigItem _item)
    {
        RestorePCTBuff buff = _buff as RestorePCTBuff;
        buff.buffKey = _item.buffKey;
        buff.buffid = _item.buffId;
        buff.RemainTime = _item.remainTime;
        // As RestorePCTBuff uses them, param1 is the delay without being hit before healing
        // starts, param2 is the fraction of fixHp healed per tick, and param3 is the tick interval
        // in seconds.
        buff.m_limitTime = _item.param1;
        buff.m_restorePerSec = _item.param2;
        buff.m_perSec = _item.param3;
    }

    private void OnBigRuneBuff(BaseBuff _buff, BuffConfigItem _item)
    {
        BigRuneBuff buff = _buff as BigRuneBuff;
        buff.buffKey = _item.buffKey;
        buff.buffid = _item.buffId;
        buff.RemainTime = _item.remainTime;
        buff.commonExist = _item.commonExist;
    }
}
