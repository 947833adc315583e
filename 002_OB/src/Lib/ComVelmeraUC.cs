namespace Com.Velmera.UC
{
    /// <summary>
    /// Where the login and HTTP handlers post their events: the service (ServiceID) that handles
    /// each.
    /// </summary>
    public class EventID
    {
        // ClientLoginInitEvent, handled by ServerClientManager.
        public const int ClientLoginReq = ServiceID.Game;
        // ScheduleEvent, handled by the game's schedule handlers.
        public const int GetScheduleEvent = ServiceID.Game;
        // PreheatEndNotifyEvent, handled by OBServiceManager, which passes it to the game service.
        public const int PreheatEndNotify = ServiceID.OBSystem;
    }

    /// <summary>
    /// Result of a UI client login (ClientLoginAck.result).
    /// </summary>
    public enum tagLoginResult
    {
        enResult_Success = 0,
        enResult_Duplicate = 1,
    }

    /// <summary>
    /// Results of a game-result upload, as GSUPLOADRESULT lists them; EnumMax counts them.
    /// </summary>
    public enum tagGameResultSystemNotify
    {
        enGameResultSystemNot_EnumMax = GSUPLOADRESULT.UPLOAD_SUCCESS + 1,
    }
}
