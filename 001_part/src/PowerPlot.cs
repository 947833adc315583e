/*
 * Plots one robot's power history against a red threshold line, rebuilding both series from
 * DataManager every frame. It also lets the user type a new threshold.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class PowerPlot : MonoBehaviour
{
    public int robotID;
    public WMG_Axis_Graph PowerGraph;
    WMG_Series m_powerSeries;
    WMG_Series m_threasholdSeries;



    DataManager m_data;
    public TMPro.TMP_InputField inputTx;
    // Use this for initialization
    void Start()
    {
        m_data = DataManager.Instance;
        PowerGraph.legend.hideLegend = true;

        m_powerSeries = PowerGraph.addSeries();
        m_threasholdSeries = PowerGraph.addSeries();

        m_threasholdSeries.lineColor = Color.red;
        m_threasholdSeries.hidePoints = true;

        m_powerSeries.StartRealTimeUpdate();
        inputTx.text = "" + m_data.powerThreashold;
        inputTx.onEndEdit.AddListener(OnEnterThreashold);
    }


    // Update is called once per frame
    void Update()
    {
        UpdateSeries();
    }

    public void UpdateSeries()
    {
        // Both series are cleared first, so when there is no power data for robotID the graph
        // shows nothing.
        m_powerSeries.pointValues.Clear();
        m_threasholdSeries.pointValues.Clear();

        if (m_data.robotsPower[robotID] == null)
        {
            return;
        }
        m_threasholdSeries.pointValues.AddRange(m_data.powerThreashlodSeries);
        m_powerSeries.pointValues.AddRange(m_data.robotsPower[robotID]);

    }


    void OnEnterThreashold(string input)
    {
        float res=0f;
        // Text that does not parse as a float leaves the threshold unchanged.
        if (float.TryParse(input, out res))
        {
            m_data.powerThreashold = res;
        }

    }
}
