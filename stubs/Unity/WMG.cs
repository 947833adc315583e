// Stand-in for the WMG_ graph plugin: only the members the UI scripts call. A series holds its points; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class WMG_Legend : MonoBehaviour
{
    public bool hideLegend;
}

public class WMG_Axis_Graph : MonoBehaviour
{
    public WMG_Legend legend;

    public WMG_Series addSeries()
    {
        var go = new GameObject("Series" + transform.childCount);
        go.transform.SetParent(transform, false);
        return go.AddComponent<WMG_Series>();
    }
}

public class WMG_Series : MonoBehaviour
{
    public List<Vector2> pointValues = new List<Vector2>();
    public Color lineColor = Color.white;
    public bool hidePoints;

    public void StartRealTimeUpdate() { }
}
