/// <summary>
/// Service ids that ServiceObjects are bound to; the values are those of ServiceID.
/// </summary>
public static class Const
{
    public const int GateService = ServiceID.Gate;
    public const int GameService = ServiceID.Game;
    public const int SQLService = ServiceID.SQL;
    public const int LoginService = ServiceID.Login;
    public const int ChatService = ServiceID.Chat;
    public const int DataSyncService = ServiceID.DataSync;
    public const int OBService = ServiceID.OBSystem;
}
