/// <summary>
/// Names of services and destinations that the game files pass to PostEvent (a service id of
/// ServiceID) and PostProto (a user id of UserID).
/// </summary>
public class ServiceType
{
    public const int DB_SERVICE = ServiceID.SQL;
    public const int ServiceType_GameProc = ServiceID.Game;
}

public class ServiceType_DEF
{
    public const int ServiceType_GameProc = ServiceID.Game;
    // Judge and scene: the ServerUI and MC group.
    public const int ServiceType_JudgeAndScene = UserID.SERVERUI_ALL;
    // Plus a robot id gives that robot's own client (robot 1 -> client 41, robot 11 -> 51).
    public const int ServiceType_CommProc = UserID.CLIENT0;
}

// Field devices hand their events to the game area.
public class ServiceObjectType
{
    public const int SVC_AREA = ServiceID.Game;
}

public enum ModuleID
{
    HTTP = ServiceID.OBSystem,
}

// Light effects are played by LightEffectManager in the game service.
public class GameEvent
{
    public const int LIGHT_EFFECT = ServiceID.Game;
}

public enum E_GAME_EVENT
{
    GAME_EVENT_OB_SEND_EVENT = ServiceID.OBSystem,
}

public enum SrvEntityTyp
{
    EVENT = ServiceID.Game,
}

/// <summary>
/// Kinds of finished request, carried as the user id of the event that answers them.
/// </summary>
public class HttpRequestFinishEvent
{
    public enum EVENT_ID
    {
        RobotHisVal = 1,
    }
}
