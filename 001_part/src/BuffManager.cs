/*
 * Mirrors one robot's buff slots from DataManager as icons laid out by the SpriteGrid on this
 * object. Start fills eight empty local slots. Every 0.1 s, Update compares each local slot with
 * the same-index slot of robot RobotID. When the buff id differs, it destroys the old icon and
 * instantiates a new one from the prefab, using the sprite that the buff's config names as its
 * image source. RobotID must be set before the first refresh, because the slot data is indexed by
 * it.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 挂在Left Banner的层级上
/// </summary>
public class BuffManager : MonoBehaviour
{
    public GameObject prefabBuffShow;
    SpriteGrid SpriteGird;
    DataManager m_data;
    int m_robotId;
    float time = 0;//循环刷新计时器
    /// <summary>
    /// Local record of what is shown. Index i always pairs with buffSlots[i] of the robot's data,
    /// so the loop reads the first eight server slots.
    /// </summary>
    BuffSlotItem[] m_buffSlots = new BuffSlotItem[8];


    public int RobotID
    {
        set { m_robotId = value; }
    }
    // Use this for initialization
    void Start()
    {
        m_data = DataManager.Instance;

        SpriteGird = GetComponent<SpriteGrid>();
        for (int i = 0; i < m_buffSlots.Length; i++)
        {
            m_buffSlots[i] = new BuffSlotItem();
        }
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if(time>= 0.1f)  //for循环循环刷新才得到以下状态
        {
            // Subtracting rather than zeroing keeps the overshoot: with a 0.15 s frame the timer
            // drops to 0.05 after one refresh. At most one refresh runs per frame.
            time -= 0.1f;
            UpdateBuffSlots();
        }
    }

    /// <summary>
    /// 每次获取的遍历ID的状态从服务器广播回来的异步状态（int 255）
    /// </summary>
    void UpdateBuffSlots()
    {
        for (int i = 0; i < m_buffSlots.Length; i++)
        {
            UpdateBuffSurvival(m_buffSlots[i], m_data.robots[m_robotId].buffSlots[i]);
            UpdateBuffCD(m_buffSlots[i], m_data.robots[m_robotId].buffSlots[i]);
        }

    }

    void UpdateBuffSurvival(BuffSlotItem slotitem, BuffItem buffitem)
    {
        if (slotitem.buffId != buffitem.buffId)
        {
            // A zero id marks an empty slot, so there is no icon to remove.
            if (slotitem.buffId != 0)//需要删除的情况
            {
                RemoveBuff(slotitem.buffRef);
                slotitem.buffRef = null;
                slotitem.cdTime = 0;
                Debug.Log("此处删除buff: " + slotitem.buffId);
            }
            
            slotitem.buffId = buffitem.buffId;//服务器已经判断了 为空的情况 这里是因为有下一个条目 那么又需要创造图片
            Debug.LogFormat("此处新增buff：{0}",slotitem.buffId);
            if (slotitem.buffId != 0)
            {
                BuffConfigItem buffConfig = BuffConfig.GetBuffItem(slotitem.buffId);
                // A hidden buff still has its id recorded above, so the next comparison sees no
                // change and no icon is ever made for it.
                if (!buffConfig.bShow)
                {
                    return;
                }
                GameObject newObj = CreateBuff(buffConfig);
                slotitem.buffRef = newObj;
            }
        }
    }

    void UpdateBuffCD(BuffSlotItem slotitem, BuffItem buffitem)
    {
    }

    public void RemoveBuff(GameObject obj)
    {
        SpriteGird.RemoveItemByRef(obj);
        Destroy(obj);
    }
    public void RemoveBuff(int buffID)
    {
        // Finds the first slot holding this id. An id held by no slot does nothing.
        int foundIdx = -1;
        for (int i = 0; i < m_buffSlots.Length; i++)
        {
            if (m_buffSlots[i].buffId == buffID)
            {
                foundIdx = i;
                break;
            }
        }
        if (foundIdx != -1)
        {
            GameObject obj = m_buffSlots[foundIdx].buffRef;
            SpriteGird.RemoveItemByRef(obj);
            Destroy(obj);

                m_buffSlots[foundIdx].buffRef = null;

        }

    }


    public void ClearAll()
    {
        // Resets every slot to empty, so the next refresh recreates icons for all buffs the data
        // still lists. Any exception is swallowed.
        try
        {
            for (int i = 0; i < m_buffSlots.Length; i++)
            {
                m_buffSlots[i].buffId = 0;
                m_buffSlots[i].cdTime = 0;

                if (m_buffSlots[i].buffRef != null)
                {
                    SpriteGird.RemoveItemByRef(m_buffSlots[i].buffRef);
                    Destroy(m_buffSlots[i].buffRef);
                    m_buffSlots[i].buffRef = null;
                }
            }
        }
        catch
        {

        }
    }
    GameObject CreateBuff(BuffConfigItem item)
    {
        GameObject newObj = UnityEngine.Object.Instantiate(prefabBuffShow, this.transform);
        SpriteRenderer sprite = newObj.GetComponent<SpriteRenderer>();
        sprite.sprite = SpritesManager.GetSprite_Static(item.imgSource);
        SpriteGird.AddItem(newObj);
        return newObj;
    }
}
