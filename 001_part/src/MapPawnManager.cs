/*
 * Keeps one minimap pawn per joined robot. Each frame it walks ids 1–19 in DataManager. It
 * destroys the pawn of any robot whose data is missing or has not joined, and it instantiates and
 * initialises a pawn for a joined robot that lacks one.
 */
using UnityEngine;
using System;


public class MapPawnManager : MonoBehaviour
{

    public GameObject prefabPawn;
    SpritesManager m_spMgr;

    DataManager m_data;

    public MapPawn[] m_robotPawns = new MapPawn[20];

    static MapPawnManager m_instance;

    /// <summary>
    /// The constructor stores the instance, so Instance returns the most recently constructed
    /// MapPawnManager.
    /// </summary>
    private MapPawnManager()
    {
        m_instance = this;
    }
    public static MapPawnManager Instance
    {
        get
        {
            return m_instance;
        }
    }
    // Use this for initialization
    void Start()
    {
        m_data = DataManager.Instance;
        m_spMgr = SpritesManager.Instance;

    }

    // Update is called once per frame
    void Update()
    {
        // Index 0 is skipped. Index 10 is scanned, but InitMapRobot accepts no id of 10.
        for (int i = 1; i < 20; i++)
        {
            if (m_data.robots[i] == null)
            {
                ClearPawn(i);

                continue;
            }
            if (m_data.robots[i].robotStatus.joinState == false)
            {
                ClearPawn(i);
                continue;
            }

            if (m_robotPawns[i] == null)
            {
                CreatePawn(i);
            }
        }
    }

    void ClearPawn(int id)
    {
        if (m_robotPawns[id] != null)
        {
            GameObject.DestroyObject(m_robotPawns[id].gameObject);
            m_robotPawns[id] = null;

        }
    }

    void CreatePawn(int id)
    {
        {
            GameObject newObj = UnityEngine.Object.Instantiate(prefabPawn, this.transform);
            m_robotPawns[id] = newObj.GetComponent<MapPawn>();
            m_robotPawns[id].InitMapRobot(id);

            if (id >= 1 && id < 10)
            {
                // Names the object like the pawn's label, for example B3 for id 13.
                m_robotPawns[id].gameObject.name = "R" + id;
            }
            else if (id >= 11 && id < 20)
            {
                m_robotPawns[id].gameObject.name = "B" + (id - 10);
            }
        }
    }

}
