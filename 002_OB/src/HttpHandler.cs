/*
 * Sends protobuf messages as JSON over HTTP to up to three OB endpoints and one game-system
 * endpoint, and turns the replies into log lines, a stored token, result notices or posted events.
 * The constructor builds the long-lived HttpClient instances. InitHttpHandler must run after that,
 * because it creates the static JSON formatter used by every send and fills the tables that pick
 * each reply handler by request type. Incoming service events lead to PostOBSys, PostGameSys or
 * GetGameSys. Each reply then passes through two chained continuations: one checks the HTTP status
 * and starts reading the body, and the next handles that body.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using OB;
using Com.Velmera.UC;


public class HttpHandler : OBServiceObject
{
    private OBServiceManager m_OBMgr;


    /// <summary>
    /// 因为连接池管理问题，client类最好单实例
    /// 设置共3个对端URL的client
    /// </summary>
    private HttpClient[] m_httpOBClient = new HttpClient[3];
    /// <summary>
    /// A single client for the game-system URL, with Basic credentials set once in its default
    /// headers.
    /// </summary>
    private HttpClient m_httpGameSysClient;
    private HttpClient m_httpTest;
    private bool bPreheat = false;

    /// <summary>
    /// These are static so that the static JsonEncode can reach them. Both stay null until
    /// InitHttpHandler runs, so encoding before then throws NullReferenceException.
    /// </summary>
    public static JsonParser m_jsonParser;
    public static JsonFormatter m_jsonFormatter;

    /// <summary>
    /// Reply handlers keyed by tagOBRequestType. PostOBSys looks one up on every send, so a type
    /// missing here makes that send fail at the lookup.
    /// </summary>
    private Dictionary<int, Action<Task<HttpResponseMessage>>> m_OBPostFunc = new Dictionary<int, Action<Task<HttpResponseMessage>>>();
    /// <summary>
    /// POST reply handlers keyed by tagGSRequestType; only Login, Result and Result_Data are
    /// registered.
    /// </summary>
    private Dictionary<int, Action<Task<HttpResponseMessage>>> m_GSPostFunc = new Dictionary<int, Action<Task<HttpResponseMessage>>>();
    /// <summary>
    /// GET reply handlers; only Schedule and Divisions are registered.
    /// </summary>
    private Dictionary<int, Action<Task<HttpResponseMessage>>> m_GSGetFunc = new Dictionary<int, Action<Task<HttpResponseMessage>>>();

    /// <summary>
    /// The clients are built here so that they exist before ManualPreheat, while JSON setup and
    /// event wiring wait for InitHttpHandler.
    /// </summary>
    public HttpHandler()
    {
        m_OBMgr = OBServiceManager.Instance;
        InitHttpOB();
        InitHttpGameSys();
    }

    public void InitHttpHandler()
    {
        // Passing true makes the formatter write fields that hold default values, so zero or empty
        // fields still appear in the JSON.
        var setting = new JsonFormatter.Settings(true);
        m_jsonFormatter = new JsonFormatter(setting);
        m_jsonParser = JsonParser.Default;

        AddEvent(EventDef.OBEventPostReq, OnOBEvent);
        AddEvent(EventDef.GameSystermPostEventReq, OnGameSystemPostEvent);
        AddEvent(EventDef.GameSystermGetEventReq, OnGameSystemGetEvent);

        // Dictionary.Add throws on a repeated key, so InitHttpHandler can complete only once per
        // instance.
        m_GSPostFunc.Add(tagGSRequestType.Type_Query_Login, OnLoginResponse);
        m_GSPostFunc.Add(tagGSRequestType.Type_Query_Result, OnResultResponse);
        m_GSPostFunc.Add(tagGSRequestType.Type_Query_Result_Data, OnResultDataResponse);

        m_GSGetFunc.Add(tagGSRequestType.Type_Query_Schedule, OnGetScheduleResponse);
        m_GSGetFunc.Add(tagGSRequestType.Type_Query_Divisions, OnGetDivisionsResponse);

        m_OBPostFunc.Add(tagOBRequestType.DataSysnc, OnOBDataSysncResponse);
        m_OBPostFunc.Add(tagOBRequestType.Schedule, OnOBScheduleResponse);
        m_OBPostFunc.Add(tagOBRequestType.GameResult, OnGameResultResponse);
        m_OBPostFunc.Add(tagOBRequestType.OBRequestEvent, OnOBEventResponse);
        m_OBPostFunc.Add(tagOBRequestType.GameResultNotify, OnGameResultNotifyResponse);
    }

    /// <summary>
    /// Copies the four client references into one HttpEntity because StartNew passes a single state
    /// object. It returns at once, without waiting for the task.
    /// </summary>
    public void ManualPreheat()
    {
        HttpEntity httpEntity = new HttpEntity();
        httpEntity._obclient1 = m_httpOBClient[0];
        httpEntity._obclient2 = m_httpOBClient[1];
        httpEntity._obclient3 = m_httpOBClient[2];
        httpEntity._gmClient = m_httpGameSysClient;

        Task taskHeat = Task.Factory.StartNew(OnTaskHeat, httpEntity);
    }

    /// <summary>
    /// Sends a HEAD request to GSUrl through each client in turn, OB clients included, and blocks
    /// on Result so that connections are opened ahead of real traffic. The first throw, timeout or
    /// non-success status skips the remaining requests and is only logged.
    /// </summary>
    private void OnTaskHeat(Object _entity)
    {
        HttpEntity entity = _entity as HttpEntity;

        HttpClient client1 = entity._obclient1;
        HttpClient client2 = entity._obclient2;
        HttpClient client3 = entity._obclient3;
        HttpClient client4 = entity._gmClient;

        try
        {
            // The game-system client goes first. With a 5 s timeout on each of the four clients,
            // the sequence can take about 20 s before the notice below is sent.
            HttpResponseMessage response4 = client4.SendAsync(
                     new HttpRequestMessage
                     {
                         Method = new HttpMethod("HEAD"),
                         RequestUri = new Uri(GameSystemManagerConfig.GSUrl)
                     }).Result;
            response4.EnsureSuccessStatusCode();

            HttpResponseMessage response1 = client1.SendAsync(
                     new HttpRequestMessage
                     {
                         Method = new HttpMethod("HEAD"),
                         RequestUri = new Uri(GameSystemManagerConfig.GSUrl)
                     }).Result;
            response1.EnsureSuccessStatusCode();

            HttpResponseMessage response2 = client2.SendAsync(
                     new HttpRequestMessage
                     {
                         Method = new HttpMethod("HEAD"),
                         RequestUri = new Uri(GameSystemManagerConfig.GSUrl)
                     }).Result;
            response2.EnsureSuccessStatusCode();

            HttpResponseMessage response3 = client3.SendAsync(
                     new HttpRequestMessage
                     {
                         Method = new HttpMethod("HEAD"),
                         RequestUri = new Uri(GameSystemManagerConfig.GSUrl)
                     }).Result;

            response3.EnsureSuccessStatusCode();
        }
        catch (Exception ex)
        {
            Shell.LogError_Game(LogType.Log_GameProc, 0, "预热Task： {0}", ex.Message);
        }

        // This is outside the try, so the DB service is told that preheating ended whether or not
        // every HEAD request succeeded.
        PreheatEndNotifyEvent preheatNotify = new PreheatEndNotifyEvent();
        ServiceManager.Instance.m_svcArr[(int)ServiceType.DB_SERVICE].PostEvent(EventID.PreheatEndNotify, preheatNotify);
    }

    #region preheat response

    /// <summary>
    /// This is the shape of every OB reply handler in this region. Result rethrows any send fault
    /// and EnsureSuccessStatusCode throws on a non-2xx status; the empty catch absorbs both without
    /// logging. On success the body is read and passed to OnGMHttpResponseString.
    /// </summary>
    private void OnOBEventResponse(Task<HttpResponseMessage> obj)
    {
        try
        {
            HttpResponseMessage response = obj.Result;

            response.EnsureSuccessStatusCode();
            response.Content.ReadAsStringAsync().ContinueWith(OnGMHttpResponseString);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Same steps as OnOBEventResponse, applied to GameResult replies.
    /// </summary>
    private void OnGameResultResponse(Task<HttpResponseMessage> obj)
    {
        try
        {
            HttpResponseMessage response = obj.Result;
            response.EnsureSuccessStatusCode();
            response.Content.ReadAsStringAsync().ContinueWith(OnGMHttpResponseString);
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// Same steps as OnOBEventResponse, applied to GameResultNotify replies.
    /// </summary>
    private void OnGameResultNotifyResponse(Task<HttpResponseMessage> obj)
    {
        try
        {
            HttpResponseMessage response = obj.Result;
            response.EnsureSuccessStatusCode();
            response.Content.ReadAsStringAsync().ContinueWith(OnGMHttpResponseString);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Same steps as OnOBEventResponse, applied to Schedule replies.
    /// </summary>
    private void OnOBScheduleResponse(Task<HttpResponseMessage> obj)
    {
        try
        {
            HttpResponseMessage response = obj.Result;
            response.EnsureSuccessStatusCode();
            response.Content.ReadAsStringAsync().ContinueWith(OnGMHttpResponseString);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Same steps as OnOBEventResponse, applied to DataSysnc replies.
    /// </summary>
    private void OnOBDataSysncResponse(Task<HttpResponseMessage> obj)
    {
        try
        {
            HttpResponseMessage response = obj.Result;
            response.EnsureSuccessStatusCode();
            response.Content.ReadAsStringAsync().ContinueWith(OnGMHttpResponseString);
        }
        catch (Exception)
        {
        }
    }
    #endregion

    /// <summary>
    /// The cast throws InvalidCastException when eventData is not an IMessage, and nothing here
    /// catches it.
    /// </summary>
    private void OnOBEvent(OBEvent ev)
    {
        IMessage pak = (IMessage)ev.eventData;

        PostOBSys(pak, ev.url, ev.requestType);
    }

    /// <summary>
    /// Unhooks only the OB post event; the two game-system events registered in InitHttpHandler
    /// stay hooked.
    /// </summary>
    public override void OnDestroy()
    {
        RemoveEvent(EventDef.OBEventPostReq, OnOBEvent);
    }

    /// <summary>
    /// Builds three independent clients, one for each OB URL slot. Each has a 5 s timeout,
    /// keep-alive headers so that repeated posts can reuse connections, and a JSON Accept header.
    /// </summary>
    private void InitHttpOB()
    {
        for (int i = 0; i < 3; i++)
        {
            m_httpOBClient[i] = new HttpClient();
            m_httpOBClient[i].Timeout = TimeSpan.FromSeconds(5);
            m_httpOBClient[i].DefaultRequestHeaders.Connection.Add("keep-alive");
            m_httpOBClient[i].DefaultRequestHeaders.Add("Keep-Alive", "timeout=6000");
            m_httpOBClient[i].DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }
    }

    /// <summary>
    /// The Basic credential is the Base64 form of the ASCII text "user:auth". With GSUser "a" and
    /// GSAuthorization "b", the header becomes "Basic YTpi". The config values are read only here,
    /// so later changes to them do not reach this client.
    /// </summary>
    private void InitHttpGameSys()
    {
        m_httpGameSysClient = new HttpClient();
        m_httpGameSysClient.Timeout = TimeSpan.FromSeconds(5);
        m_httpGameSysClient.DefaultRequestHeaders.Connection.Add("keep-alive");
        m_httpGameSysClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", 
            Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(String.Format("{0}:{1}", GameSystemManagerConfig.GSUser, GameSystemManagerConfig.GSAuthorization))));
        m_httpGameSysClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
    }


    #region 外部系统通讯

    /// <summary>
    /// 外部请求发送（广播三个外部目的地）
    /// </summary>
    /// <param name="obPackage">数据包</param>
    /// <param name="_path">URL子地址</param>
    /// <param name="requestType">请求类型</param>
    private void PostOBSys(IMessage obPackage, string _path, int requestType)
    {
        // The message is encoded to JSON once, and each enabled target gets its own StringContent
        // holding that same text.
        string content = JsonEncode(obPackage);
        try
        {
            // An empty URL turns that target off, and with all three empty nothing is sent. Every
            // enabled target gets the same path suffix and the same reply handler.
            if (GameSystemManagerConfig.OBUrl_1 != "")
            {
                HttpContent c1 = new StringContent(content, Encoding.UTF8, "application/json");
                // When the 5000 ms token fires before the response arrives, the continuation is
                // cancelled and that reply is never handled. The client's own 5 s timeout races
                // with the token, and the reply handler runs only if the timeout fault lands
                // first.
                m_httpOBClient[0].PostAsync(GameSystemManagerConfig.OBUrl_1 + _path, c1).ContinueWith(
                    m_OBPostFunc[requestType], new CancellationTokenSource(5000).Token);
            }
            if (GameSystemManagerConfig.OBUrl_2 != "")
            {
                HttpContent c2 = new StringContent(content, Encoding.UTF8, "application/json");
                m_httpOBClient[1].PostAsync(GameSystemManagerConfig.OBUrl_2 + _path, c2).ContinueWith(
                    m_OBPostFunc[requestType], new CancellationTokenSource(5000).Token);
            }
            if (GameSystemManagerConfig.OBUrl_3 != "")
            {
                HttpContent c3 = new StringContent(content, Encoding.UTF8, "application/json");
                m_httpOBClient[2].PostAsync(GameSystemManagerConfig.OBUrl_3 + _path, c3).ContinueWith(
                    m_OBPostFunc[requestType], new CancellationTokenSource(5000).Token);
            }
        }
        catch (Exception e)
        {
            // This catches only failures raised while the sends are being set up, such as an
            // unregistered requestType or a malformed URL. Failures of the requests themselves
            // surface later, inside the continuations.
            Utility.PrintException(e);
        }
    }

    /// <summary>
    /// A generic reply step: it logs any send or status failure with its stack trace, and on
    /// success passes the body to OnOBHttpResponseString.
    /// </summary>
    private void OnOBHttpResponseMessage(Task<HttpResponseMessage> task)
    {
        try
        {
            HttpResponseMessage response = task.Result as HttpResponseMessage;
            response.EnsureSuccessStatusCode();

            response.Content.ReadAsStringAsync().ContinueWith(OnOBHttpResponseString);
        }
        catch (Exception ex)
        {
            Shell.LogError_Game(LogType.Log_GameProc, 0, "{0},{1}", ex.Message, ex.StackTrace);
        }
    }

    /// <summary>
    /// Logs the body text through the error channel, whatever it contains.
    /// </summary>
    private void OnOBHttpResponseString(Task<string> taskContent)
    {
        try
        {
            String responseJson = taskContent.Result as string;
            Shell.LogError_Game(LogType.Log_GameProc, 0, "{0}", responseJson);
        }
        catch (Exception ex)
        {
            Utility.PrintException(ex);
        }
    }
    #endregion

    #region 赛事系统-

    /// <summary>
    /// Here _path is already the full URL, because the caller prefixes GSUrl. There is no try
    /// block, so an unregistered requestType throws KeyNotFoundException back into the event
    /// handler. The continuation token allows 10 s, though the client itself times out at 5 s.
    /// </summary>
    private void PostGameSys(IMessage obPackage, string _path, int requestType)
    {
        string content = JsonEncode(obPackage);

        HttpContent c = new StringContent(content, Encoding.UTF8, "application/json");
        m_httpGameSysClient
            .PostAsync(_path, c)
            .ContinueWith(
            m_GSPostFunc[requestType].Invoke, new CancellationTokenSource(10000).Token
            );
    }

    /// <summary>
    /// The GET counterpart of PostGameSys. It picks its handler from m_GSGetFunc and uses the same
    /// 10 s token and the same lookup rule.
    /// </summary>
    private void GetGameSys(string _path, int requestType)
    {
        m_httpGameSysClient
            .GetAsync(_path)
            .ContinueWith(
            m_GSGetFunc[requestType].Invoke, new CancellationTokenSource(10000).Token
            );
    }

    /// <summary>
    /// Works like OnOBHttpResponseMessage, but prints the exception instead of writing it to the
    /// game log.
    /// </summary>
    private void OnGMHttpResponseMessage(Task<HttpResponseMessage> task)
    {
        try
        {
            HttpResponseMessage response = task.Result as HttpResponseMessage;
            response.EnsureSuccessStatusCode();

            response.Content.ReadAsStringAsync().ContinueWith(OnGMHttpResponseString);
        }
        catch (Exception ex)
        {
            Utility.PrintException(ex);
        }
    }

    /// <summary>
    /// Reading Result observes any fault from the body read, and the empty catch absorbs it.
    /// </summary>
    private void OnGMHttpResponseString(Task<string> taskContent)
    {
        try
        {
            String responseJson = taskContent.Result as string;
        }
        catch (Exception)
        {
        }
        }

    #region SendData

    /// <summary>
    /// Handles the reply to a Type_Query_Result POST. A failed send or a non-success status reports
    /// failure through SendGameResultToGameSys(0). A success status leaves the verdict to
    /// OnResultResponseString, which checks the Status field in the body.
    /// </summary>
    private void OnResultResponse(Task<HttpResponseMessage> res)
    {
        try
        {
            HttpResponseMessage response = res.Result as HttpResponseMessage;
            response.EnsureSuccessStatusCode();
            
            response.Content.ReadAsStringAsync().ContinueWith(OnResultResponseString);
        }
        catch (Exception ex)
        {
            Utility.PrintException(ex);
            SendGameResultToGameSys(0);
        }
    }

    /// <summary>
    /// Handles the reply to a Type_Query_Result_Data POST. Send and status failures are only logged
    /// here, and no result notice is sent.
    /// </summary>
    private void OnResultDataResponse(Task<HttpResponseMessage> res)
    {
        try
        {
            HttpResponseMessage response = res.Result as HttpResponseMessage;
            response.EnsureSuccessStatusCode();
   
            response.Content.ReadAsStringAsync().ContinueWith(OnResultDataResponseString);
        }
        catch (Exception ex)
        {
            Shell.LogError_Game(LogType.Log_GameProc, 0, "{0},{1}", ex.Message, ex.StackTrace);
            Shell.LogError_Game(LogType.Log_GameProc, 0, "发送结算统计数据异常");
        }
    }

    /// <summary>
    /// A parsed Status of 0 means the upload was accepted. Any other status, and any parse failure,
    /// leads to SendGameResultToGameSys(0), so every failing path of a result upload ends in a
    /// notice with result 0.
    /// </summary>
    private void OnResultResponseString(Task<string> obj)
    {
        try
        {
            String responseJson = obj.Result as string;
            GameResultResponse response = m_jsonParser.Parse<GameResultResponse>(responseJson);
            if (response.Status == 0)
            {
                Shell.LogSuc_Game(LogType.Log_GameProc, 0, "比赛结果上传赛事系统成功");
            }
            else
            {
                Shell.LogError_Game(LogType.Log_GameProc, 0, "比赛结果上传赛事失败");
                SendGameResultToGameSys(0);
            }
        }
        catch (Exception ex)
        {
            Utility.PrintException(ex);
            SendGameResultToGameSys(0);
        }
    }

    /// <summary>
    /// Status handling mirrors OnResultResponseString, except that a parse failure is only printed
    /// and sends no notice.
    /// </summary>
    private void OnResultDataResponseString(Task<string> obj)
    {
        try
        {
            String responseJson = obj.Result as string;
            GameResultResponse response = m_jsonParser.Parse<GameResultResponse>(responseJson);
            if (response.Status == 0)
            {
                Shell.LogSuc_Game(LogType.Log_GameProc, 0, "比赛统计数据上传赛事系统成功");
            }
            else
            {
                Shell.LogError_Game(LogType.Log_GameProc, 0, "比赛统计数据上传赛事失败");
                SendGameResultToGameSys(0);
            }
        }
        catch (Exception ex)
        {
            Utility.PrintException(ex);
        }
    }

    #endregion

    #region GetData   

    /// <summary>
    /// Any failure here is swallowed without logging, so no ScheduleEvent is posted and listeners
    /// hear neither success nor failure.
    /// </summary>
    private void OnGetScheduleResponse(Task<HttpResponseMessage> obj)
    {
        try
        {
            HttpResponseMessage response = obj.Result as HttpResponseMessage;

            response.EnsureSuccessStatusCode();
            response.Content.ReadAsStringAsync().ContinueWith(OnGetScheduleResponseString);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Posts a ScheduleEvent either way: success with the parsed response when Status is 0,
    /// otherwise failure with null data. A parse failure posts nothing and is only printed.
    /// </summary>
    private void OnGetScheduleResponseString(Task<string> obj)
    {
        try
        {
            String responseJson = obj.Result as string;
            GameScheduleResponse response = m_jsonParser.Parse<GameScheduleResponse>(responseJson);
            if (response.Status == 0)
            {
                ScheduleEvent ev = new ScheduleEvent();
                ev.success = true;
                ev.scheduleData = response;
                PostEvent(EventID.GetScheduleEvent, ev);
            }
            else
            {
                ScheduleEvent ev = new ScheduleEvent();
                ev.success = false;
                ev.scheduleData = null;
                PostEvent(EventID.GetScheduleEvent, ev);
            }
        }
        catch (Exception ex)
        {
            Utility.PrintException(ex);
        }
    }

    /// <summary>
    /// Handles the reply to a Type_Query_Divisions GET; send and status failures are printed.
    /// </summary>
    private void OnGetDivisionsResponse(Task<HttpResponseMessage> obj)
    {
        try
        {
            HttpResponseMessage response = obj.Result as HttpResponseMessage;
            response.EnsureSuccessStatusCode();
            response.Content.ReadAsStringAsync().ContinueWith(OnGetDivisionsResponseString);
        }
        catch (Exception _ex)
        {
            Utility.PrintException(_ex);
        }
    }

    /// <summary>
    /// Reads the body text without parsing it; a faulted read is printed.
    /// </summary>
    private void OnGetDivisionsResponseString(Task<string> obj)
    {
        try
        {
            String responseJson = obj.Result as string;
        }
        catch (Exception _ex)
        {
            Utility.PrintException(_ex);
        }
    }
    #endregion

    #region Login
    /// <summary>
    /// Login failures at the send or status stage are posted as a failed ScheduleEvent, the same
    /// event type the schedule GET uses, and are then logged.
    /// </summary>
    private void OnLoginResponse(Task<HttpResponseMessage> res)
    {
        try
        {
            HttpResponseMessage response = res.Result as HttpResponseMessage;
            response.EnsureSuccessStatusCode();
  
            response.Content.ReadAsStringAsync().ContinueWith(OnLoginResponseString);
        }
        catch (Exception)
        {
            ScheduleEvent ev = new ScheduleEvent();
            ev.success = false;
            ev.scheduleData = null;
            PostEvent(EventID.GetScheduleEvent, ev);
            Shell.LogError_Game(LogType.Log_GameProc, 0, "登录赛事系统异常");
        }
    }

    /// <summary>
    /// On Status 0 the returned token is stored on GameSystemManager.Instance. Otherwise a failed
    /// ScheduleEvent is posted and the server's Msg is logged. A parse failure is only printed.
    /// </summary>
    private void OnLoginResponseString(Task<string> obj)
    {
        try
        {
            String responseJson = obj.Result as string;
            UserLoginResponse response = m_jsonParser.Parse<UserLoginResponse>(responseJson);
            if (response.Status == 0)
            {
                GameSystemManager.Instance.token = response.Token;
                Shell.LogSuc_Game(LogType.Log_GameProc, 0, "赛事系统登录成功");
            } else
            {
                ScheduleEvent ev = new ScheduleEvent();
                ev.success = false;
                ev.scheduleData = null;
                PostEvent(EventID.GetScheduleEvent, ev);
                Shell.LogError_Game(LogType.Log_GameProc, 0, response.Msg);
                Shell.LogError_Game(LogType.Log_GameProc, 0, "赛事系统登录失败");
            }
        }
        catch (Exception ex)
        {
            Utility.PrintException(ex);

        }
    }

   #endregion

    #endregion

    /// <summary>
    /// 注意这个方法是在GameManager的主线程中被唤起的
    /// </summary>
    /// <param name="ev"></param>
    private void OnGameSystemPostEvent(GameSystemPostEvent ev)
    {
        Shell.LogWarning_Debug(LogType.Log_GameProc, 0, "收到赛事登录事件");
        // An empty GSUrl turns game-system traffic off. The event is dropped without any reply
        // event.
        if (GameSystemManagerConfig.GSUrl == "")
            return;
        IMessage pak = (IMessage)ev.eventData;
        PostGameSys(pak, GameSystemManagerConfig.GSUrl + ev.url, ev.requestType);
    }

    private void OnGameSystemGetEvent(GameSystemGetEvent ev)
    {
        // The same empty-GSUrl rule applies to GET requests.
        if (GameSystemManagerConfig.GSUrl == "")
            return;
        GetGameSys(GameSystemManagerConfig.GSUrl + ev.url, ev.requestType);
    }

    /// <summary>
    /// Builds the upload-result proto with the given byte and posts it as
    /// GameSysUploadResultNotify. Every failure path above passes 0. The len argument is the enEmum
    /// maximum of tagGameResultSystemNotify.
    /// </summary>
    public void SendGameResultToGameSys(byte result)
    {
        GameResultUploadToGameSys resultData = new GameResultUploadToGameSys();

        resultData.result = result;

        PostProto(ProtoDef.GameSysUploadResultNotify, resultData, len : (int)tagGameResultSystemNotify.enGameResultSystemNot_EnumMax);
    }

    #region 测试用函数

    /// <summary>
    /// Depends on the static formatter created in InitHttpHandler; both PostOBSys and PostGameSys
    /// use it.
    /// </summary>
    public static string JsonEncode(IMessage obPackage)
    {
        var json = m_jsonFormatter.Format(obPackage);
        return json;
    }

    /// <summary>
    /// Posts a fixed plain-text body to a fixed endpoint and hands the reply to OnTestResponse.
    /// </summary>
    private void TestToZJFServer(HttpClient client)
    {
        HttpContent c3 = new StringContent("test.user");
        client.PostAsync("http://192.168.1.101:3005", c3)
            .ContinueWith(OnTestResponse);
    }

    /// <summary>
    /// Uses the same status check and body read as the other reply handlers; failures are printed.
    /// </summary>
    private void OnTestResponse(Task<HttpResponseMessage> task)
    {
        try
        {
            HttpResponseMessage response = task.Result as HttpResponseMessage;

            response.EnsureSuccessStatusCode();

            response.Content.ReadAsStringAsync().ContinueWith(OnTestResponseString);
        }
        catch (Exception ex)
        {
            Utility.PrintException(ex);
        }
    }


    /// <summary>
    /// Logs a fixed success banner once the body has been read, whatever the body says.
    /// </summary>
    private void OnTestResponseString(Task<string> taskContent)
    {
        try
        {
            String responseJson = taskContent.Result as string;
            Shell.LogSuc_Debug(LogType.Log_GameProc, 0, "========================测试开始， 测试成功==========================");
            Shell.LogSuc_Debug(LogType.Log_GameProc, 0, "{0}", "本次测试成功");
            Shell.LogSuc_Debug(LogType.Log_GameProc, 0, "========================测试结束， 测试OK============================");

        }
        catch (Exception ex)
        {
            Utility.PrintException(ex);
        }
    }

    #endregion

}
