/// <summary>
/// Passes Const.OBService to the ServiceObject base constructor and adds nothing else.
/// </summary>
public class OBServiceObject : ServiceObject
{
    public OBServiceObject() : base(Const.OBService) 
    {

    }
}
