/*
 * A login service thread that adds nothing to BaseService's startup.
 */
using DotNetty.Transport.Channels;
using System.Runtime.Serialization.Json;

/// <summary>
/// 登录服务类
/// </summary>
public class LoginService: BaseService
{
    protected override void Start()
    {
        base.Start();
    }
}
