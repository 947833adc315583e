/*
 * Shows, under one robot's row, a set of labelled items that break down its HP changes by cause,
 * and marks the cause of its latest death. Start builds one RobotChangeHPDataItem per name in
 * itemNames, adds each to the grid, and registers OnRobotDeathAck for death notices. A death
 * notice for this robot turns the item for its reason code to the highlight colour. Update watches
 * the robot's current HP in DataManager and resets every item to the normal colour once HP changes
 * to a positive value, so a highlight stays up while the robot is at zero HP.
 */
using UnityEngine;

public class RobotChangeHPData : MonoBehaviour
{
    public GameObject prefab_item;
    /// <summary>
    /// The order here sets the item indexes used in OnRobotDeathAck, e.g. index 0 is ATK, 7 is COLL
    /// and 8 is WIFI, so reordering this array changes which item each death reason marks.
    /// </summary>
    private string[] itemNames = { "ATK", "OVP", "OVHT", "OVSP", "OFF", "WARN", "KILL", "COLL", "WIFI" };
    private GameObject[] items_obj;
    private RobotChangeHPDataItem[] items_script;
    public SpriteGrid grid;
    private Robot_Item robot;
    public Color normal;
    public Color highLight;
    /// <summary>
    /// -1 differs from any non-negative HP, so the first Update always takes the change branch and
    /// resets the colours if the robot is alive.
    /// </summary>
    private int m_hp = -1;

    private DataManager m_data;
    void Start()
    {
        m_data = DataManager.Instance;
        // This component must sit directly under the Robot_Item whose m_robotID picks the entry in
        // DataManager.robots.
        robot = transform.parent.GetComponent<Robot_Item>();

        // Must run before ResetColor, which loops over items_script and would find the array
        // unassigned otherwise.
        CreateItems();
        ResetColor();

        ThreadPool.MainLoop.RegisterMessage(ProtoDef.RobotDeathNotify, OnRobotDeathAck);
    }

    void Update()
    {
        // Only a change in HP counts; while HP stays the same, a highlight set by a death notice
        // is left alone.
        if (m_hp != m_data.robots[robot.m_robotID].curhp)
        {
            m_hp = m_data.robots[robot.m_robotID].curhp;
            if (m_hp > 0)
                ResetColor();
        }
    }

    void CreateItems()
    {
        items_obj = new GameObject[itemNames.Length];
        items_script = new RobotChangeHPDataItem[items_obj.Length];
        for (int i = 0; i < itemNames.Length; i++)
        {
            // Each item is parented to this transform, which is why RobotChangeHPDataItem.Init
            // finds the Robot_Item at transform.parent.parent.
            items_obj[i] = Instantiate(prefab_item, transform, false);
            items_script[i] = items_obj[i].GetComponent<RobotChangeHPDataItem>();
            grid.AddItem(items_obj[i]);
            // Init sets the label text that the item later matches in its own switch, so the names
            // must match those cases exactly.
            items_script[i].Init(itemNames[i]);

        }

    }

    /// <summary>
    /// 接收机器人死亡原因通知
    /// </summary>
    private void OnRobotDeathAck(RecvProtoEvent ev)
    {
        RobotDeathNotify ack = (RobotDeathNotify)ev.proto;
        // The notice is broadcast for every robot, so anything for another robot id is dropped.
        if (ack.robotid_death != robot.m_robotID) return;
        // Reasons 1, 2 and 4 all mark ATK (index 0); reason 7 and unlisted codes leave every item
        // unchanged.
        switch (ack.deathReason)
        {
            case 2:
                items_script[0].SetColor(highLight);
                break;
            case 4:
                items_script[0].SetColor(highLight);
                break;
            case 1:
                items_script[0].SetColor(highLight);
                break;
            case 3:
                items_script[7].SetColor(highLight);
                break;
            case 5:
                items_script[5].SetColor(highLight);
                break;
            case 6:
                items_script[1].SetColor(highLight);
                break;
            case 7:
                break;
            case 9:
                items_script[2].SetColor(highLight);
                break;
            case 8:
                items_script[3].SetColor(highLight);
                break;
            case 10:
                items_script[4].SetColor(highLight);
                break;
            case 11:
                items_script[8].SetColor(highLight);
                break;
            case 12:
                items_script[6].SetColor(highLight);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 接收机器人复活反馈
    /// </summary>
    private void OnRobotResurgence(RecvProtoEvent ev)
    {
        // Clears all highlights only when the revive notice names this robot.
        RobotResurgenceNotify ack = (RobotResurgenceNotify)ev.proto;
        if (ack.robotId != robot.m_robotID) return;
        ResetColor();
    }

    /// <summary>
    /// 接收游戏流程通知
    /// </summary>
    /// <param name="ev"></param>
    private void OnGameProgressNotify(GameProgressNotify ev)
    {
        ResetColor();
    }

    void ResetColor()
    {
        for (int i = 0; i < items_script.Length; i++)
        {
            // Skips slots whose prefab instance had no RobotChangeHPDataItem component.
            if (items_script[i] == null) continue;
            items_script[i].SetColor(normal);
        }

    }

}
