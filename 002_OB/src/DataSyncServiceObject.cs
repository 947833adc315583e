/// <summary>
/// Passes Const.DataSyncService to the ServiceObject base constructor and adds nothing else.
/// </summary>
public class DataSyncServiceObject :ServiceObject
{
    public DataSyncServiceObject() : base(Const.DataSyncService)
    {
    }
}
