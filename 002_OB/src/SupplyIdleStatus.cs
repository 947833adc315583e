/// <summary>
/// Acts as a supply station's resting state and reads the station's event queue. Update takes at
/// most one event per frame and hands it to SetStatus as the next state's constructor argument.
/// Idle events and unknown ids are dropped. Init clears the maker and reports the idle state.
/// </summary>
public class SupplyIdleStatus : SupplyBaseStatus
{

    public override void Init(SupplyEnv _parent)
    {
        base.Init(_parent);
        parent.maker = 0;
        state = SupplyStatus.Idle;
        Shell.LogInfo_Game(LogType.Log_GameProc, parent.userid, "{0} - 状态切换 - 空闲状态", Utility.GetSupplyID(parent.userid));
        SendProtoForStuInterface();
    }

    public override void Update()
    {
        SupplyBaseEvent ev = parent.GetEvent();
        if (ev != null)
            SwichEvent(ev);
    }

    private void SwichEvent(SupplyBaseEvent ev)
    {
        switch (ev.eventid)
        {
            case SupplyEventId.idle:
                break;
            case SupplyEventId.clear:
                parent.SetStatus(typeof(SupplyClearState), ev);
                break;
            case SupplyEventId.reload:
                parent.SetStatus(typeof(SupplyReloadStatus), ev);
                break;
            case SupplyEventId.freed:
                parent.SetStatus(typeof(SupplyFreedStatus), ev);
                break;
            case SupplyEventId.export:
                parent.SetStatus(typeof(SupplyExportStatus), ev);
                break;
        }
    }

    public override void OnDestroy()
    {

    }
}
