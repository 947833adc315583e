/// <summary>
/// Events queued for a supply station and read by its idle state; each carries a SupplyEventId that
/// picks the next state. isServerCtrl defaults to false. Reload events always set it true, while
/// freed and export events take it from the constructor used. Each subclass carries the data its
/// state needs: a reload command byte, a freed count with maker, or an export value.
/// </summary>
public class SupplyBaseEvent
{
    public SupplyEventId eventid;
    public bool isServerCtrl;

    public SupplyBaseEvent(SupplyEventId id)
    {
        eventid = id;
        isServerCtrl = false;
    }
    public SupplyBaseEvent(SupplyEventId id, bool bServerCtrl)
    {
        eventid = id;
        isServerCtrl = bServerCtrl;
    }
}

public class SupplyIdleEvent : SupplyBaseEvent
{
    public SupplyIdleEvent() : base(SupplyEventId.idle)
    {
    }
}

public class SupplyReloadEvent : SupplyBaseEvent
{
    public byte cammand;
    public SupplyReloadEvent(byte _cammand) : base(SupplyEventId.reload,true)
    {
        cammand = _cammand;
    }
}

public class SupplyFreedEvent : SupplyBaseEvent
{
    public int freedNum;
    public byte maker;
    public SupplyFreedEvent(int _num,byte _maker) : base(SupplyEventId.freed)
    {
        freedNum = _num;
        maker = _maker;
    }
    public SupplyFreedEvent(int _num, bool bServerCtrl) : base(SupplyEventId.freed,bServerCtrl)
    {
        freedNum = _num;
    }
}




public class SupplyExportEvent : SupplyBaseEvent
{
    public byte val;
    public SupplyExportEvent(byte _val) : base(SupplyEventId.export)
    {
        val = _val;
    }
    public SupplyExportEvent(byte _val, bool bServerCtrl) : base(SupplyEventId.export,bServerCtrl)
    {
        val = _val;
    }
}

public class SupplyClearEvent : SupplyBaseEvent
{
    public SupplyClearEvent() : base(SupplyEventId.clear)
    {
    }
}
