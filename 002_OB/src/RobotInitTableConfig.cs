/*
 * Holds one initial configuration table per robot type, built by RobotConfigTabFactory when
 * LoadConfig runs. LoadConfig replaces the whole dictionary with six entries: infantry, sapper,
 * hero, guard, airplane and base. GetRobotInitTable then looks up a type by its int value.
 */
using System.Collections.Generic;

public class RobotInitTableConfig
{
    private static Dictionary<int,RobotConfigSyncTab> m_dic = null;

    private RobotInitTableConfig() { }

    private static RobotInitTableConfig m_instance;
    public static RobotInitTableConfig Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new RobotInitTableConfig();
            }
            return m_instance;
        }
    }

    public static  void LoadConfig()
    {
        // Building a fresh dictionary means a reload drops the tables from the previous load.
        m_dic = new Dictionary<int, RobotConfigSyncTab>();
        m_dic.Add((int)EnumDataDef.ROBOT_TYPE_INFANTRY, RobotConfigTabFactory.CreateRobotConfigTab((int)EnumDataDef.ROBOT_TYPE_INFANTRY));
        m_dic.Add((int)EnumDataDef.ROBOT_TYPE_SAPPER, RobotConfigTabFactory.CreateRobotConfigTab((int)EnumDataDef.ROBOT_TYPE_SAPPER));
        m_dic.Add((int)EnumDataDef.ROBOT_TYPE_HERO, RobotConfigTabFactory.CreateRobotConfigTab((int)EnumDataDef.ROBOT_TYPE_HERO));
        m_dic.Add((int)EnumDataDef.ROBOT_TYPE_GUARD, RobotConfigTabFactory.CreateRobotConfigTab((int)EnumDataDef.ROBOT_TYPE_GUARD));
        m_dic.Add((int)EnumDataDef.ROBOT_TYPE_AIRPLANE, RobotConfigTabFactory.CreateRobotConfigTab((int)EnumDataDef.ROBOT_TYPE_AIRPLANE));
        m_dic.Add((int)EnumDataDef.ROBOT_TYPE_BASE, RobotConfigTabFactory.CreateRobotConfigTab((int)EnumDataDef.ROBOT_TYPE_BASE));
    }

    /// <summary>
    /// Returns null for any type outside the six. m_dic is null before LoadConfig, so calling this
    /// first throws.
    /// </summary>
    public static RobotConfigSyncTab GetRobotInitTable(int robotType)
    {
        if(m_dic.ContainsKey(robotType))
        {
            return m_dic[robotType];
        }

        return null;
    }
}
