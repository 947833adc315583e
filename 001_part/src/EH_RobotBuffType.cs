/// <summary>
/// Buff kinds that BuffFactory has an icon for; each value indexes its 30-entry sprite array.
/// </summary>
public enum EH_RobotBuffType
{
    HP_LOW_RESTORE,
    HP_MED_RESETRE,
    HP_HIGH_RESTORE,
    HP_HIGH_OVER_RESTORE,
    HP_HIGH_BACKUP_RESTORE,
    CD_RESTORE,
    CD_HIGH_RESTORE,
    CD_ULTRA_RESTORE,
    POWER_MANA_RESTORE,
    HEAD_LV1_DEFEND_BUFF,
    HEAD_LV2_DEFEND_BUFF,
    HEAD_LV3_DEFEND_BUFF,
    HEAD_LV4_DEFEND_BUFF,
    ATTACK_BUFF,
    PROT_ATT_BUFF,
    PYH_PILE_ATT_BUFF,
    LEG_DEFEND_BUFF,
    ATTACK_BUFF_PRO,
    ATTACK_BUFF_SUB,
    ATTACK_BUFF_ADV,
    BIG_RESTORE,
    DEFEND_BUFF,
    POWER_MANA_OVER_RESTORE,
    RUNE_BUFF,
}
