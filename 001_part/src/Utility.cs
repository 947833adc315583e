/// <summary>
/// UI helpers. In the UI build this class stands for the server's Utility of the same name.
/// </summary>
public static class Utility
{
    /// <summary>
    /// True once the server has acknowledged the login; the env panels send nothing before that.
    /// </summary>
    public static bool IsConnectServer()
    {
        return DataManager.Instance.LoginStatus == DataManager.LOGIN_STATUS_LOGINED;
    }
}
