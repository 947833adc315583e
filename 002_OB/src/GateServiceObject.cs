/// <summary>
/// Passes Const.GateService to the ServiceObject base constructor and adds nothing else.
/// </summary>
public class GateServiceObject : ServiceObject
{
    public GateServiceObject() : base(Const.GateService)
    {

    }
}
