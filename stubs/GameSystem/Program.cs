// A stand-in for the tournament system and the OB receivers that the server's HttpHandler talks to.
// One HTTP listener on 127.0.0.1 answers the tournament paths (login, divisions, schedule, result uploads) from
// data.json beside it, keeps what it is sent in that file (a game's result also counts for its winner in that
// game's schedule), and takes the OB posts. It prints each request.
//
//   GameSystem.exe [port, 8090]
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Google.Protobuf;
using Newtonsoft.Json.Linq;

public static class GameSystemProgram
{
    private static string m_dataPath;
    private static JObject m_data;
    private static JsonFormatter m_formatter = new JsonFormatter(new JsonFormatter.Settings(true));
    private static JsonParser m_parser = new JsonParser(JsonParser.Settings.Default.WithIgnoreUnknownFields(true));

    public static void Main(string[] args)
    {
        string prefix = "http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8090") + "/";
        m_dataPath = Path.Combine(AppContext.BaseDirectory, "data.json");
        m_data = JObject.Parse(File.ReadAllText(m_dataPath));

        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        Console.WriteLine("GameSystem stand-in on {0}, data {1}", prefix, m_dataPath);

        while (true)
        {
            HttpListenerContext ctx = listener.GetContext();
            int status = 200;
            string answer;
            try
            {
                answer = Answer(ctx.Request, ref status);
            }
            catch (Exception e)
            {
                status = 400;
                answer = e.Message;
            }
            if (ctx.Request.Url.AbsolutePath.StartsWith("/api/") || status != 200)
            {
                Console.WriteLine("  -> {0} {1}", status, answer);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }

    private static string Answer(HttpListenerRequest req, ref int status)
    {
        string body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
        string path = req.Url.AbsolutePath;
        Console.WriteLine("{0} {1} {2} {3}", DateTime.Now.ToString("HH:mm:ss.fff"), req.HttpMethod, req.Url.PathAndQuery,
            body.Length > 160 ? body.Substring(0, 160) + "..." : body);

        if (req.HttpMethod == "HEAD")
        {
            return "";
        }

        if (path.StartsWith("/api/"))
        {
            // The tournament system: Basic auth with the user and authorization it keeps.
            string basic = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(
                String.Format("{0}:{1}", (string)m_data["user"], (string)m_data["authorization"])));
            if (req.Headers["Authorization"] != basic)
            {
                status = 401;
                return "{\"status\":401,\"msg\":\"authorization\"}";
            }
            return AnswerGameSystem(req, path, body);
        }

        // The OB receivers (ob1..ob4 name a path prefix each): the latest body each receiver got on each path but
        // game_hp (ten a second) is kept.
        IMessage msg;
        string name = path.Substring(path.LastIndexOf('/'));
        switch (name)
        {
            case "/game_hp.json": msg = m_parser.Parse<OB.GameHp>(body); break;
            case "/game_schedule.json": msg = m_parser.Parse<OB.GameSchedule>(body); break;
            case "/game_event.json": msg = m_parser.Parse<OB.Event>(body); break;
            case "/statistics.json": msg = m_parser.Parse<OB.ResultDataInfo>(body); break;
            case "/game_result.json": msg = m_parser.Parse<OB.GameOverData>(body); break;
            default:
                status = 404;
                return "{}";
        }
        if (name != "/game_hp.json")
        {
            Keep("ob", path, msg);
        }
        return "{}";
    }

    private static string AnswerGameSystem(HttpListenerRequest req, string path, string body)
    {
        string token = req.QueryString["token"];

        if (path == "/api/users/login.json")
        {
            OB.UserLoginRequest login = m_parser.Parse<OB.UserLoginRequest>(body);
            OB.UserLoginResponse res = new OB.UserLoginResponse();
            foreach (JToken user in m_data["users"])
            {
                if ((string)user["login"] == login.Login && (string)user["password"] == login.Password
                    && (int)user["divisionId"] == login.DivisionId)
                {
                    res.Token = Guid.NewGuid().ToString("N");
                    ((JArray)m_data["tokens"]).Add(res.Token);
                    Save();
                    return m_formatter.Format(res);
                }
            }
            res.Status = 1;
            res.Msg = "unknown login " + login.Login;
            return m_formatter.Format(res);
        }

        if (path == "/api/divisions.json")
        {
            OB.DivisonResponse res = m_parser.Parse<OB.DivisonResponse>(m_data["divisions"].ToString());
            return m_formatter.Format(res);
        }

        bool known = token != null && ((JArray)m_data["tokens"]).Any(t => (string)t == token);

        if (path == "/api/games/schedule.json")
        {
            JToken schedule = m_data["schedules"][req.QueryString["division_id"] ?? ""];
            OB.GameScheduleResponse res = new OB.GameScheduleResponse();
            if (known && schedule != null)
            {
                res = m_parser.Parse<OB.GameScheduleResponse>(schedule.ToString());
            }
            else
            {
                res.Status = 1;
            }
            return m_formatter.Format(res);
        }

        // api/games/{id}/result.json and api/games/{id}/result_data.json
        string[] parts = path.Split('/');
        if (parts.Length == 5 && parts[2] == "games")
        {
            if (parts[4] == "result.json")
            {
                OB.GameResultRequest result = m_parser.Parse<OB.GameResultRequest>(body);
                OB.GameResultResponse res = new OB.GameResultResponse();
                res.Status = known ? 0 : 1;
                if (known)
                {
                    Score(int.Parse(parts[3]), result.WinnerTeamId);
                    Keep("results", parts[3], result);
                }
                return m_formatter.Format(res);
            }
            if (parts[4] == "result_data.json")
            {
                OB.GameResultDataRequest result = m_parser.Parse<OB.GameResultDataRequest>(body);
                OB.GameResultDataResponse res = new OB.GameResultDataResponse();
                res.Status = known ? 0 : 1;
                if (known)
                {
                    Keep("resultData", parts[3], result);
                }
                return m_formatter.Format(res);
            }
        }
        throw new Exception("no such path " + path);
    }

    /// <summary>
    /// A game's result counts for its winner in the schedule that game is in: the winner's score goes up by one.
    /// </summary>
    private static void Score(int gameId, int winnerTeamId)
    {
        foreach (JProperty division in ((JObject)m_data["schedules"]).Properties())
        {
            JToken schedule = division.Value;
            if ((int)schedule["gameId"] != gameId)
                continue;
            if ((int)schedule["redTeam"]["id"] == winnerTeamId)
                schedule["redScore"] = (int)schedule["redScore"] + 1;
            if ((int)schedule["blueTeam"]["id"] == winnerTeamId)
                schedule["blueScore"] = (int)schedule["blueScore"] + 1;
        }
    }

    private static void Keep(string table, string key, IMessage msg)
    {
        if (m_data[table] == null)
        {
            m_data[table] = new JObject();
        }
        m_data[table][key] = JToken.Parse(m_formatter.Format(msg));
        Save();
    }

    private static void Save()
    {
        // Written beside it and then moved over it, so that a stop mid-write leaves the old file whole.
        File.WriteAllText(m_dataPath + ".tmp", m_data.ToString());
        File.Move(m_dataPath + ".tmp", m_dataPath, true);
    }
}
