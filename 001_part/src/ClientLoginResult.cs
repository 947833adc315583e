/// <summary>
/// Login outcome codes: 0 for success, 1 when already logged in, 2 when denied.
/// </summary>
public class ClientLoginResult
{
    // Fields
    public const int LOGIN_OK = 0;
    public const int LOGIN_ALREADY_EXISTS = 1;
    public const int LOGIN_PERMISSION_DENIED = 2;
}
