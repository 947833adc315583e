/// <summary>
/// Passes Const.LoginService to the ServiceObject base constructor and adds nothing else.
/// </summary>
public class LoginServiceObject : ServiceObject
{
    public LoginServiceObject() : base(Const.LoginService)
    {

    }
}
