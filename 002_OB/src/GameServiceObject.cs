/// <summary>
/// Passes Const.GameService to the ServiceObject base constructor; RecordManager derives from it.
/// </summary>
public class GameServiceObject : ServiceObject
{
    public GameServiceObject() : base(Const.GameService)
    {

    }
}
