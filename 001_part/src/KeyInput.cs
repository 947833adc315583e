using UnityEngine;

/// <summary>
/// The referee's keys, read each frame by GameManager: the back quote opens and closes the GM console
/// (GMEventNotify); holding a digit key shows that judge comment and releasing it hides it
/// (NumberKeyEvent). Digits typed into the open GM console are left to the console.
/// </summary>
public static class KeyInput
{
    public static void PostKeyEvents()
    {
        if (Input.GetKeyDown(KeyCode.BackQuote))
        {
            ThreadPool.MainLoop.PostMessage(new GMEventNotify());
        }

        if (MainUI.Instance != null && MainUI.Instance.m_gmWidget != null)
        {
            return;
        }

        for (int i = 0; i <= 9; ++i)
        {
            KeyCode key = KeyCode.Alpha0 + i;
            if (Input.GetKeyDown(key) || Input.GetKeyUp(key))
            {
                NumberKeyEvent ev = new NumberKeyEvent();
                ev.number = i;
                ev.isPressed = Input.GetKeyDown(key);
                ThreadPool.MainLoop.PostMessage(ev);
            }
        }
    }
}
