/// <summary>
/// 数据库SQL服务, 该线程中别执行Unity代码
/// </summary>
public class SQLService : BaseService
{
    /// <summary>
    /// Assigned in Start, so it is null until the service has started.
    /// </summary>
    public SQLManager sqlManager;

    protected override void Start()
    {
        sqlManager = SQLManager.Instance;
        base.Start();
    }
}
