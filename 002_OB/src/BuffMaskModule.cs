/*
 * Keeps a 16-bit set of buff flags for one robot and reports every change. AddBuffMask and
 * RemoveBuffMask look the buff name up in the shared static BuffMaskDic and set or clear its flag.
 * BuffMaskTrigger then posts a RobotBuffAck with the whole mask to the game-process service,
 * addressed to the robot's user id. Names that are not in the table are ignored and send nothing.
 */
using System.Collections.Generic;

/// <summary>
/// 与机器人Buff相关
/// </summary>
public class BuffMaskModule
{
    /// <summary>
    /// UIScore中用到
    /// </summary>
    public ushort BuffMask;
    private Robot m_parent;

    public BuffMaskModule(Robot _robot)
    {
        m_parent = _robot;
    }

    /// <summary>
    /// 添加Buff前缀（Buff在无敌符的exec方法）
    /// </summary>
    public void AddBuffMask(string buffKey)
    {
        if (BuffMaskDic.ContainsKey(buffKey))
        {
            // OR-ing makes a repeated add harmless: the mask stays the same, but another ack is
            // still sent.
            BuffMask |= BuffMaskDic[buffKey];
            BuffMaskTrigger();
        }
    }

    /// <summary>
    /// 移除Buff前缀（Buff在无敌符的exit方法）
    /// </summary>
    public void RemoveBuffMask(string buffKey)
    {
        if (BuffMaskDic.ContainsKey(buffKey))
        {
            // Clearing uses AND with the complement. Removing a flag that is not set leaves the
            // mask unchanged but still sends an ack. Names that share a flag clear each other's
            // bit.
            BuffMask &= (ushort)~BuffMaskDic[buffKey];
            BuffMaskTrigger();
        }
    }

    private void BuffMaskTrigger()
    {
        RobotBuffAck ack = new RobotBuffAck();
        ack.CmdID = 7;
        ack.BuffMask = BuffMask;
        // The ack carries the full mask rather than the change, so each message describes the
        // whole state on its own.
        SendProtoEvent ev = new SendProtoEvent(ProtoDef.RobotBuffAck, m_parent.m_rdata.userid);
        ev.proto = ack;
        ServiceManager.Instance.m_svcArr[(int)ServiceType_DEF.ServiceType_GameProc].PostProto(ev);
    }

    /// <summary>
    /// Shared by every instance. Two pairs of names map to the same bit: the permanent and
    /// temporary base invincibility entries, and the permanent and temporary base armour entries.
    /// </summary>
    public static Dictionary<string, ushort> BuffMaskDic = new Dictionary<string, ushort>()
    {
        {"补血点回血符",MaskBufferDefine.NO_HPRECOVER_BUFF},
        {"工程车自身回血符",MaskBufferDefine.NO_SELF_ENG_HP_RECOVER_BUFF},
        {"工程车提供回血符",MaskBufferDefine.NO_ENGINEER_HP_RECOVER_BUFF},
        {"资源岛防御符",MaskBufferDefine.RDGUARD_BUFF},
        {"大能量正符",MaskBufferDefine.BIG_BUFF_ENERGY},
        {"大能量反符",MaskBufferDefine.BIG_DEBUFF_ENERGY},
        {"小能量正符",MaskBufferDefine.SMALL_BUFF_ENERGY},
        {"小能量反符",MaskBufferDefine.SMALL_DEBUFF_ENERGY},
        {"加速冷却符",MaskBufferDefine.COOLING_BUFF},
        {"碉堡防御符",MaskBufferDefine.TOWER_BUFF},
        {"无敌符",MaskBufferDefine.INVINCIBLELY_BUFF},
        {"基地永久无敌符",MaskBufferDefine.BASE_INVINCIBLELY_BUFF},
        {"基地临时无敌符",MaskBufferDefine.BASE_INVINCIBLELY_BUFF},
        {"基地永久防御符",MaskBufferDefine.BASE_ARMOR_BUFF},
        {"基地临时防御符",MaskBufferDefine.BASE_ARMOR_BUFF},
        {"ICRA小能量正符",MaskBufferDefine.ICRA_SMALL_BUFF_ENERGY},
        {"ICRA小能量反符",MaskBufferDefine.ICRA_SMALL_DEBUFF_ENERGY}
    };
}
