/*
 * Draws one robot as a pawn on the minimap, coloured by side and labelled R or B with a number.
 * After InitMapRobot accepts an id, each frame reads that robot's survival state, position and
 * compass from DataManager. It scales the field position onto the map sprite's bounds and turns
 * the pawn sprite to the heading.
 */
using UnityEngine;
using TMPro;
public class MapPawn : MonoBehaviour
{
    public SpriteRenderer map_court;
    /// <summary>
    /// Field size in the same units as DataManager's robot x and y; positions are divided by these
    /// values.
    /// </summary>
    private const float REAL_MAP_WIDTH = 28f;
    private const float REAL_MAP_HEIGHT = 15f;
    
    /// <summary>
    /// Offset added after scaling, so a ratio of (0,0) lands here in local space. Start replaces
    /// map_size with the court sprite's bounds.
    /// </summary>
    Vector3 map_sprite_origin = new Vector3(-3.201f, -2f, 0);
    public Vector2 map_size = new Vector2(3.201f * 2, 3.48f); 

    //一下内容写道预制体上

    public TextMeshPro text_name;
    public SpriteRenderer pawn_sprite;

    bool bInit = false;
    SpritesManager m_spMgr;
    DataManager m_data;
    public Sprite sp_pawn_red;
    public Sprite sp_pawn_blue;
    public Sprite sp_pawn_black;

    Vector2 m_position= new Vector2();
    Vector2 m_posRatio = new Vector2();

    float m_curYawAngle;

    int m_robotId;

    bool m_surviveStatus;
    // Use this for initialization
    void Start()
    {
        m_spMgr = SpritesManager.Instance;
        m_data = DataManager.Instance;
        sp_pawn_red = m_spMgr.GetSprite("map_pawn_red");
        sp_pawn_blue = m_spMgr.GetSprite("map_pawn_blue");
        sp_pawn_black = m_spMgr.GetSprite("map_pawn_gray");

        map_size.x = map_court.bounds.size.x;
        map_size.y = map_court.bounds.size.y;
    }

    // Update is called once per frame
    void Update()
    {
        if (!bInit)
        {
            return;
        }
        UpdatePositionAndAngle();
    }

    public void InitMapRobot(int id)
    {
        // Ids 1–9 are red and 11–19 blue. Any other id sets the robot id to 0 and, on a first
        // call, leaves Update idle.
        m_robotId = 0;
        if (id >= 1 && id < 10)
        {
            pawn_sprite.sprite = sp_pawn_red;
            text_name.color = ColorDef.Red;
            text_name.text = "R" + id;
            m_robotId = id;
            bInit = true;
        }
        else if (id >= 11 && id < 20)
        {
            pawn_sprite.sprite = sp_pawn_blue;
            text_name.color = ColorDef.Blue;
            text_name.text = "B" + (id-10);
            m_robotId = id;
            bInit = true;
        }
    }

    public void UpdatePositionAndAngle()
    {
        if (m_data.robots[m_robotId] == null)
        {
            return;
        }
        if (m_surviveStatus != m_data.robots[m_robotId].robotStatus.survivalState)
        {
            // Revival calls InitMapRobot again to restore the side colour and label; death swaps
            // in the gray sprite.
            m_surviveStatus = m_data.robots[m_robotId].robotStatus.survivalState;
            if (m_surviveStatus)
            {
                InitMapRobot(m_robotId);
            }
            else
            {
                pawn_sprite.sprite = sp_pawn_black;
            }
        }
        
        if (m_position.x != m_data.robots[m_robotId].x || m_position.y != m_data.robots[m_robotId].y)
        {
            m_position.x = m_data.robots[m_robotId].x;
            m_position.y = m_data.robots[m_robotId].y;

            // Normalised and clamped to 0–1. For example, x = 14 gives 14 / 28 = 0.5, placing the
            // pawn halfway across the map, while x = 35 clamps to the far edge.
            m_posRatio.x = m_position.x / REAL_MAP_WIDTH;
            m_posRatio.y = m_position.y / REAL_MAP_HEIGHT;

            if (m_posRatio.x > 1)
                m_posRatio.x = 1;
            if (m_posRatio.x < 0)
                m_posRatio.x = 0;
            if (m_posRatio.y > 1)
                m_posRatio.y = 1;
            if (m_posRatio.y < 0)
                m_posRatio.y = 0;

            transform.localPosition = new Vector3(m_posRatio.x * map_size.x,m_posRatio.y* map_size.y) + map_sprite_origin;
        }

        if (m_curYawAngle != m_data.robots[m_robotId].compass)
        {
            m_curYawAngle = m_data.robots[m_robotId].compass;
            // The compass value is used directly as a z rotation in degrees.
            pawn_sprite.transform.localEulerAngles = new Vector3(0, 0, m_curYawAngle);
        }
    }

}
