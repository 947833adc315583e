/*
 * Lazily created singleton that builds a table mapping robot buff types to sprites once, then
 * spawns a buff marker under a given parent. It spawns the marker by instantiating one shared
 * prefab and setting its SpriteRenderer to the type's sprite. The table is filled through
 * SpritesManager.Instance when the singleton is constructed, so the first use of Instance needs
 * the sprite manager's Awake to have run. Any sprite the manager cannot find stays null in its
 * slot.
 */
using UnityEngine;

/// <summary>
/// 增益显示工厂
/// </summary>
public class BuffFactory  {

    private static BuffFactory m_instance;
    private GameObject m_buffPrefab;
    /// <summary>
    /// Indexed by EH_RobotBuffType cast to int; slots that no type is given stay null, and
    /// CreateBuff refuses those ids.
    /// </summary>
    private Sprite[] m_buffSpriteArr = new Sprite[30];

    private BuffFactory()
    {
        InitSprites();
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

    //初始化预制体和精灵图
    private void InitSprites()
    {
        SpritesManager sprites = SpritesManager.Instance;
        // Every buff type is spawned from this one prefab; only the sprite set on the instance
        // differs.
        m_buffPrefab = Resources.Load("Prefabs/Buff/"+"robot_buff_heal") as GameObject;

        // The health and cooldown restore types below all reuse the heal sprite by copying this
        // slot, so the name is looked up only once for the group.
        m_buffSpriteArr[(int)EH_RobotBuffType.HP_LOW_RESTORE] = sprites.GetSprite("robot_buff_heal");
        m_buffSpriteArr[(int)EH_RobotBuffType.HP_MED_RESETRE] = m_buffSpriteArr[(int)EH_RobotBuffType.HP_LOW_RESTORE];
        m_buffSpriteArr[(int)EH_RobotBuffType.HP_HIGH_RESTORE] = m_buffSpriteArr[(int)EH_RobotBuffType.HP_LOW_RESTORE];
        m_buffSpriteArr[(int)EH_RobotBuffType.HP_HIGH_OVER_RESTORE] = m_buffSpriteArr[(int)EH_RobotBuffType.HP_LOW_RESTORE];
        m_buffSpriteArr[(int)EH_RobotBuffType.HP_HIGH_BACKUP_RESTORE] = m_buffSpriteArr[(int)EH_RobotBuffType.HP_LOW_RESTORE];
        m_buffSpriteArr[(int)EH_RobotBuffType.CD_RESTORE] = m_buffSpriteArr[(int)EH_RobotBuffType.HP_LOW_RESTORE];
        m_buffSpriteArr[(int)EH_RobotBuffType.CD_HIGH_RESTORE] = m_buffSpriteArr[(int)EH_RobotBuffType.HP_LOW_RESTORE];
        m_buffSpriteArr[(int)EH_RobotBuffType.CD_ULTRA_RESTORE] = m_buffSpriteArr[(int)EH_RobotBuffType.HP_LOW_RESTORE];
        m_buffSpriteArr[(int)EH_RobotBuffType.POWER_MANA_RESTORE] = m_buffSpriteArr[(int)EH_RobotBuffType.HP_LOW_RESTORE];

        // The four head defence levels share this defence sprite, again by copying the first slot.
        m_buffSpriteArr[(int)EH_RobotBuffType.HEAD_LV1_DEFEND_BUFF] = sprites.GetSprite("robot_buff_defence");
        m_buffSpriteArr[(int)EH_RobotBuffType.HEAD_LV2_DEFEND_BUFF] = m_buffSpriteArr[(int)EH_RobotBuffType.HEAD_LV1_DEFEND_BUFF];
        m_buffSpriteArr[(int)EH_RobotBuffType.HEAD_LV3_DEFEND_BUFF] = m_buffSpriteArr[(int)EH_RobotBuffType.HEAD_LV1_DEFEND_BUFF];
        m_buffSpriteArr[(int)EH_RobotBuffType.HEAD_LV4_DEFEND_BUFF] = m_buffSpriteArr[(int)EH_RobotBuffType.HEAD_LV1_DEFEND_BUFF];
        m_buffSpriteArr[(int)EH_RobotBuffType.ATTACK_BUFF] = sprites.GetSprite("robot_buff_defence");

        // PROT_ATT_BUFF gets its own sprite, and PYH_PILE_ATT_BUFF reuses it; the remaining types
        // each look their sprite up by name.
        m_buffSpriteArr[(int)EH_RobotBuffType.PROT_ATT_BUFF] = sprites.GetSprite("robot_client_out");
        m_buffSpriteArr[(int)EH_RobotBuffType.PYH_PILE_ATT_BUFF] = m_buffSpriteArr[(int)EH_RobotBuffType.PROT_ATT_BUFF];
        m_buffSpriteArr[(int)EH_RobotBuffType.LEG_DEFEND_BUFF] = sprites.GetSprite("robot_buff_defence");
        m_buffSpriteArr[(int)EH_RobotBuffType.ATTACK_BUFF_PRO] = sprites.GetSprite("robot_buff_defence");
        m_buffSpriteArr[(int)EH_RobotBuffType.ATTACK_BUFF_SUB] = sprites.GetSprite("robot_buff_defence");
        m_buffSpriteArr[(int)EH_RobotBuffType.ATTACK_BUFF_ADV] = sprites.GetSprite("robot_buff_defence");

        m_buffSpriteArr[(int)EH_RobotBuffType.BIG_RESTORE] = sprites.GetSprite("robot_buff_heal");
        m_buffSpriteArr[(int)EH_RobotBuffType.DEFEND_BUFF] = sprites.GetSprite("robot_buff_defence");
        m_buffSpriteArr[(int)EH_RobotBuffType.POWER_MANA_OVER_RESTORE] = sprites.GetSprite("robot_buff_defence");
        m_buffSpriteArr[(int)EH_RobotBuffType.RUNE_BUFF] = sprites.GetSprite("robot_buff_rune");
        
	}

    /// <summary>
    /// buff符号实例化工厂
    /// </summary>
    /// <param name="buffid"></param>
    /// <param name="parent"></param>
    public GameObject CreateBuff(int buffid,Transform parent)
    {
        // A negative id or a type with no sprite yields null instead of an object, so callers must
        // check the result before using it.
        if(buffid < 0)
        { 
            return null;
        }
        if(m_buffSpriteArr[buffid] == null)
        {
            return null;
        }

        GameObject obj = Create(buffid, parent);
        Set(obj, buffid);
        return obj;
    }

    /// <summary>
    /// 创建游戏对象
    /// </summary>
    /// <param name="buffId"></param>
    /// <param name="parent"></param>
    /// <returns></returns>
    private GameObject Create(int buffId, Transform parent) 
    {
        GameObject buffObj = null;
        // The clone is parented at creation, so it is attached to the given transform from its
        // first frame.
        buffObj = GameObject.Instantiate(m_buffPrefab, parent);
        return buffObj;
    }
    /// <summary>
    /// 设置精灵
    /// </summary>
    /// <param name="buffObj"></param>
    /// <param name="buffId"></param>
    private void Set(GameObject buffObj, int buffId)
    {
        // The prefab must carry a SpriteRenderer, or GetComponent returns null and this assignment
        // throws.
        buffObj.GetComponent<SpriteRenderer>().sprite = m_buffSpriteArr[buffId];
    }
}
