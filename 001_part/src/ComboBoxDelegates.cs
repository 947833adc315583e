/*
 * Maps each Delegates value to a no-argument action bound to one lazily created instance. Every
 * action sends one command string with GMWidget.SendGMComment and then calls
 * PannelManager.DestroyPannel. ComboBoxWidget adds these actions as item listeners when its
 * isCallback flag is set.
 */
using UnityEngine;

public class ComboBoxDelegates
{
    private static ComboBoxDelegates m_Instance;
    private ComboBoxDelegates(){}
    public static ComboBoxDelegates Instance
    {
        get {
            if(m_Instance == null)
            {
                m_Instance = new ComboBoxDelegates();
            }

            return m_Instance;
        }
    }

    /// <summary>
    /// Returns a delegate bound to the shared instance, which is created on first use. A value with
    /// no case yields null.
    /// </summary>
    public static System.Action GetAction(Delegates delName)
    {
        switch (delName)
        {
            case Delegates.pre:
                return Instance.OnSendPro;
            case Delegates.free:
                return Instance.OnSendFree;
            case Delegates.start:
                return Instance.OnSendStart;
            case Delegates.check:
                return Instance.OnSendCheck;
            case Delegates.validate:
                return Instance.OnSendValidate;
            default:
                return null;
        }
    }
    /// <summary>
    /// Each handler below sends its command before it destroys the panel.
    /// </summary>
    void OnSendPro()
    {
        GMWidget.SendGMComment("-pre");
        PannelManager.DestroyPannel();
    }
    void OnSendFree()
    {
        GMWidget.SendGMComment("-free");
        PannelManager.DestroyPannel();
    }
    void OnSendStart()
    {
        GMWidget.SendGMComment("-start");
        PannelManager.DestroyPannel();
    }
    void OnSendCheck()
    {
        GMWidget.SendGMComment("-check");
        PannelManager.DestroyPannel();
    }
    void OnSendValidate()
    {
        GMWidget.SendGMComment("-validate");
        PannelManager.DestroyPannel();
    }
}
