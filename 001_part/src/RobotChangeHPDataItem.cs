/*
 * One labelled bar in the HP-change breakdown, filled to show its category's share of the robot's
 * total HP change and captioned with the absolute amount. Init, called by RobotChangeHPData right
 * after instantiation, sets the label, hides the number, collapses the bar and finds the owning
 * Robot_Item two parents up. Each frame UpdateValue compares the robot's RTSHpChangeVal.all with
 * the cached total and recomputes only when it changed. It then picks the category field whose
 * name matches the label text and redraws the bar width and number. SetColor is driven from
 * outside, by RobotChangeHPData, to show or clear a death highlight.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class RobotChangeHPDataItem : MonoBehaviour
{
    public SpriteRenderer value_sprite;
    public TextMeshPro value_number;
    public TextMeshPro label;
    private Robot_Item robot;
    private DataManager m_data;
    /// <summary>
    /// Signed HP change for this item's category, taken from RTSHpChangeVal; only its absolute
    /// value is shown.
    /// </summary>
    private int m_value;
    /// <summary>
    /// Cached total change; starting at 0 means nothing is redrawn until the robot's total becomes
    /// non-zero.
    /// </summary>
    private int all;
    static Dictionary<string, int> bw;
    void Start()
    {
        m_data = DataManager.Instance;
    }

    // Update is called once per frame
    void Update()
    {
        UpdateValue();
    }

    public void Init(string _label)
    {
        label.text = _label;
        value_number.enabled = false;

        Vector3 scale = value_sprite.transform.localScale;
        // A zero x scale hides the bar until the first real value arrives.
        scale.x = 0;
        value_sprite.transform.localScale = scale;
        robot = transform.parent.parent.GetComponent<Robot_Item>();
    }

    void UpdateValue()
    {
        // Recomputation is keyed on the total alone, so a category value is reread only when the
        // total changes.
        if (all == m_data.robots[robot.m_robotID].RTSHpChangeVal.all) return;
        all = m_data.robots[robot.m_robotID].RTSHpChangeVal.all;
        // A label that matches none of these cases leaves m_value at its previous value.
        switch (label.text)
        {
            case "ATK":
                m_value = m_data.robots[robot.m_robotID].RTSHpChangeVal.byattack;
                break;
            case "OVP":
                m_value = m_data.robots[robot.m_robotID].RTSHpChangeVal.byoverpower;
                break;
            case "OVHT":
                m_value = m_data.robots[robot.m_robotID].RTSHpChangeVal.byoverheat;
                break;
            case "OVSP":
                m_value = m_data.robots[robot.m_robotID].RTSHpChangeVal.byoverspeed;
                break;
            case "OFF":
                m_value = m_data.robots[robot.m_robotID].RTSHpChangeVal.bymoduleoffline;
                break;
            case "WARN":
                m_value = m_data.robots[robot.m_robotID].RTSHpChangeVal.bypunish;
                break;
            case "KILL":
                m_value = m_data.robots[robot.m_robotID].RTSHpChangeVal.bykill;
                break;
            case "COLL":
                m_value = m_data.robots[robot.m_robotID].RTSHpChangeVal.bycrash;
                break;
            case "WIFI":
                m_value = m_data.robots[robot.m_robotID].RTSHpChangeVal.bywifioffline;
                break;
        }
        UpdateValue_Sprite();
        UpdateValue_NumberPos();
    }

    void UpdateValue_Sprite()
    {
        Vector3 scale = value_sprite.transform.localScale;
        // The width is this category's share of the total by magnitude, e.g. m_value -30 with all
        // -120 gives 30/120 = 0.25; a zero total gives zero width rather than a division by zero.
        int total = Mathf.Abs(m_data.robots[robot.m_robotID].RTSHpChangeVal.all);
        if (total == 0 || m_data.robots[robot.m_robotID].RTSHpChangeVal.all == 0)
        {
            scale.x = 0;
        }
        else
        {
            int current = Mathf.Abs(m_value);
            scale.x = (float)current / (float)total;
        }

        value_sprite.transform.localScale = scale;
    }



    void UpdateValue_NumberPos()
    {
        // A zero value hides the number while the bar is also at zero width.
        if (m_value == 0)
        {
            value_number.enabled = false;
        }
        else
        {
            value_number.enabled = true;
        }
        // The number is placed 0.3 units below the top of the bar's rendered height.
        float posy = value_sprite.bounds.size.y - 0.3f;
        Vector3 pos = value_number.transform.localPosition;
        pos.y = posy;
        value_number.transform.localPosition = pos;
        int total = Mathf.Abs(m_data.robots[robot.m_robotID].RTSHpChangeVal.all);
        int current = Mathf.Abs(m_value);

        value_number.text = string.Empty + current;
    }


    public void SetColor(Color color)
    {
        value_sprite.color = color;
    }
}
