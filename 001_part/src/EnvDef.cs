/// <summary>
/// Supply station state of SupplyStatusSync.state, as the server's SupplyStatus.
/// </summary>
public enum ECSUSupplyState
{
    Free = (int)SupplyStatus.Idle,
    Reload = (int)SupplyStatus.Reloading,
    Clear = (int)SupplyStatus.Clear,
    Export = (int)SupplyStatus.Freed,
    OpenBoard = (int)SupplyStatus.OpenExport,
    CloseBoard = (int)SupplyStatus.CloseExport,
}

/// <summary>
/// Severity of SupplyStatusSync.errortype (the station report's FailState).
/// </summary>
public enum SupplyErrorType
{
    Ok = SupplyErrorCodeType.None,
    Error = SupplyErrorCodeType.Error,
    FatalError = SupplyErrorCodeType.Faild,
}

/// <summary>
/// Fault codes listed in SupplyStatusSync.errorCodeArr (server SupplyEnv.GetErrorCodeArr).
/// </summary>
public enum SupplyErrorCode
{
    NoInitAll = SupplyErrorCodeType.WithoutInit,
    WaitingForStop = SupplyErrorCodeType.Shutdown,
    ClearArrow0Failed = SupplyErrorCodeType.BulletGear0,
    ClearArrow1Failed = SupplyErrorCodeType.BulletGear1,
    ClearStopperFailed = SupplyErrorCodeType.Loadselector0,
    ClearCartridge0Failed = SupplyErrorCodeType.Box0,
    ClearCartridge1Failed = SupplyErrorCodeType.Box1,
    ClearCartridge2Failed = SupplyErrorCodeType.Box2,
    ExportFailed = SupplyErrorCodeType.Relase,
    LoadScaleFailed = SupplyErrorCodeType.Scales,
}

/// <summary>
/// Error level of a lift or the flycat in SafetySync, as the devices report it.
/// </summary>
public enum SafetyErrorType
{
    None = (int)LiftErrorLevel.Normal,
    Warning = (int)LiftErrorLevel.Warning,
    Error = (int)LiftErrorLevel.Error,
}

/// <summary>
/// Lift state in SafetySync, as the server's LiftState: at the top or at the bottom.
/// </summary>
public enum SafetyLiftState
{
    Running = (int)LiftState.Running,
    Max = (int)LiftState.Up,
    Min = (int)LiftState.Down,
}

/// <summary>
/// Flycat state in SafetySync, as the server's FlycatState: reset to the middle or recycled to the
/// border.
/// </summary>
public enum SafetyFlycatState
{
    Running = (int)FlycatState.Running,
    NearMiddle = (int)FlycatState.Resetted,
    NearBorder = (int)FlycatState.Recycled,
}

/// <summary>
/// Fault bits of a magazine's priErrorCode/subErrorCode, as the server logs them.
/// </summary>
public enum MagazineErrorCode
{
    BulletBlock = 1,
    MotoBlock = 2,
    Empty = 4,
    MotoError = 8,
    SpeedError = 16,
}
