/*
 * Shows one modal panel at a time, built from Resources prefabs. Each create call first tears down
 * the current panel and mask. It then instantiates the requested prefab, places it just in front
 * of a new mask sprite and pushes it on a static stack. CreatePannel also plays a short vertical
 * opening tween through DOTween, while the result variant tints the mask instead.
 */
using System.Collections.Generic;
using UnityEngine;
using DG;
using DG.Tweening;

public class PannelManager
{
    /// <summary>
    /// Paths are relative to a Resources folder and carry no extension, as Resources.Load expects;
    /// only the mask path is read inside this class.
    /// </summary>
    public const string prefabPath_MaskPannel = "Prefabs/PannelWidget/MaskPannel";
    
    public const string prefabPath_SubPannelRobot = "Prefabs/PannelWidget/RobotSubPanelWidget";
    public const string prefabPaht_GameMenuWidget = "Prefabs/PannelWidget/GameMenuWidget";
    public const string prefabPaht_HighLogWidget = "Prefabs/LogWidget/HighLogWidget";
    public const string prefabPath_GameModePanel = "Prefabs/GameMode/GameModePanel";
    public const string prefabPath_GameSetPanel = "Prefabs/GameSet/GameSetPanel";

    public const string prefabPath_GameStateComboboxWidget = "Prefabs/GameProgress/ComboboxWidget";
    public const string prefabPath_ConfirmWidget = "Prefabs/PannelWidget/ConfirmWidget";
    public const string prefabPath_MessageBox = "Prefabs/PannelWidget/MessageBox";
    public const string prefabPath_ValidateWidget = "Prefabs/ResultPanel/ResultPanelWidget";
    public const string prefabPath_GMHelpPanel = "Prefabs/PannelWidget/GMHelpPanel";

    public const string prefabPath_SubPannelRune = "Prefabs/PannelWidget/SubPannelRune";
    public const string prefabPath_SubPannelFirePoint = "Prefabs/PannelWidget/SubPannelFirePoint";
    public const string prefabPath_SubPannelMagazine = "Prefabs/PannelWidget/SubPannelMagazine";

    public const string prefabPath_ICRAValidatePanel = "Prefabs/ICRAValidateWidget/ICRAResultWidget";

    public const string prefabPath_PowersubPanel = "Prefabs/PowerSubPanel/PowerSubpanel";

    public const string prefabPath_UploadGameResult = "Prefabs/PannelWidget/SubPannelGSResult";

    public const string prefabPath_supplyPanel = "Prefabs/EnvWidget/SupplyInfoWidget";
    public const string prefabPath_runePanel = "Prefabs/EnvWidget/RunePanel";
    public const string prefabPath_elevatorPanel = "Prefabs/EnvWidget/ElevatorPanel";
    public const string prefabPath_airportPanel = "Prefabs/EnvWidget/AirportPanel";
    public const string prefabPath_safetyPanel = "Prefabs/EnvWidget/SafetyPanel";

    public const string prefabPath_exceptionPanel = "Prefabs/RobotExceptionWidget/ExceptionPanel";

    /// <summary>
    /// Pushed only by the two create methods, each right after it calls DestroyPannel.
    /// </summary>
    static Stack<GameObject> m_pannelStack = new Stack<GameObject>();  //面板显示的栈结构
    static GameObject m_maskPannel; // 蒙版

    private static PannelManager m_instance;
    private PannelManager() { }
    /// <summary>
    /// Created lazily on first read; every operation here is static and ignores the instance.
    /// </summary>
    public static PannelManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new PannelManager();
            }
            return m_instance;
        }
    }
  
    public static GameObject CreatePannel(string strPannelName)
    {
        // Teardown comes first, so the previous panel and mask are scheduled for destruction
        // before the new pair exists.
        DestroyPannel();
        GameObject pannelObj = Create(strPannelName);
        Set(pannelObj);
        AddMask();
        AddAnimation(pannelObj);
        m_pannelStack.Push(pannelObj);

        return pannelObj;
    }
    public static GameObject JustForCreateResultPannel(string strPannelName)
    {
        DestroyPannel();
        GameObject pannelObj = Create(strPannelName);
        Set(pannelObj);
        AddMask();
        // Throws if the mask prefab lacks a SpriteRenderer, since GetComponent then returns null;
        // the colour becomes white at alpha 0.9.
        m_maskPannel.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.9f);
        m_pannelStack.Push(pannelObj);

        return pannelObj;
    }
    /// <summary>
    /// 创建一个预置件实例
    /// </summary>
    /// <param name="path">预制资源的路径</param>
    /// <returns></returns>
    private static GameObject Create(string path)
    {
        GameObject pannelObj = null;
        // An unknown path makes Resources.Load return null, and Instantiate then throws
        // ArgumentException.
        GameObject prefab = Resources.Load(path) as GameObject;
        pannelObj = GameObject.Instantiate(prefab) as GameObject;
        Resources.UnloadUnusedAssets();

        return pannelObj;
    }
    private static void Set(GameObject pannelObj)
    {
        // A Z of -1.1 sits 0.1 nearer negative Z than the mask at -1, which keeps the panel in
        // front for a camera looking along +Z.
        pannelObj.transform.position = new Vector3(0, 0, -1.1f);
    }
    /// <summary>
    /// 添加蒙版
    /// </summary>
    private static void AddMask()
    {
        GameObject maskObj = Resources.Load(prefabPath_MaskPannel) as GameObject;
        m_maskPannel = GameObject.Instantiate(maskObj) as GameObject;
        m_maskPannel.transform.position = new Vector3(0, 0, -1);
        Resources.UnloadUnusedAssets();
    }
    /// <summary>
    /// 给面板添加打开的动画效果
    /// </summary>
    /// <param name="pannelObj"></param>
    private static void AddAnimation(GameObject pannelObj)
    {
        //添加动作
        Vector3 target = pannelObj.transform.localScale;
        // Y scale is zeroed so the panel opens from a flat line. DOScaleY then tweens to an
        // absolute 1 over 0.15 seconds at constant speed, so a prefab with a Y scale of 2 ends at
        // 1, not 2.
        target.y = 0.0f;
        pannelObj.transform.localScale = target;
        pannelObj.transform.DOScaleY(1, 0.15f).SetEase(Ease.Linear);
    }
    /// <summary>
    /// 销毁当前面板
    /// </summary>
    public static void DestroyPannel()
    {
        // Unity defers GameObject.Destroy to the end of the frame, so these objects still exist
        // for the rest of the caller's code.
        for (int i = 0; i < m_pannelStack.Count; i++)
        {
            GameObject.Destroy(m_pannelStack.Pop());
        }
        // The null check covers calls made before any mask exists; resetting the field keeps a
        // repeated call from destroying the mask twice.
        if (m_maskPannel != null)
        {
            GameObject.Destroy(m_maskPannel);
            m_maskPannel = null;
        }
    }
    /// <summary>
    /// 返回到上一个面板
    /// </summary>
    /// <returns></returns>
    private static GameObject ReturnToPrePannel()
    {
        // Pop and Peek throw InvalidOperationException on an empty stack, so two panels must be
        // stacked; the returned panel stays on the stack.
        GameObject curPannel = m_pannelStack.Pop();
        GameObject.Destroy(curPannel);
        GameObject prePannel = m_pannelStack.Peek();
        return prePannel;
    }
}
