/*
 * Bundles the three OB clients and the game-system client as one state object for the preheat
 * task.
 */
using System.Net.Http;


public class HttpEntity
{
    /// <summary>
    /// 因为连接池管理问题，client类最好单实例
    /// 设置共3个对端URL的client
    /// </summary>
    public HttpClient _obclient1;
    public HttpClient _obclient2;
    public HttpClient _obclient3;
    public HttpClient _gmClient;

    public HttpEntity()
    {

    }
}
