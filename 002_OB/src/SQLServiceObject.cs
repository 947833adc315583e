public class SQLServiceObject : ServiceObject
{
    /// <summary>
    /// SQLManager derives from this, and RecordManager posts SqlDataRecord events to
    /// Const.SQLService.
    /// </summary>
    public SQLServiceObject() : base(Const.SQLService)
    {
    }
}
