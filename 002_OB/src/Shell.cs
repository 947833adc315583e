/*
 * Formats each log line, stamps it with the clock time and writes it to the console under a lock.
 * Lines with the _Game suffix are also packed into a ServerLogNotify and posted through the gate
 * service to the judge UI group. Every public method funnels into Log or Write. LogErrorOnConsole
 * skips the prefix and never reaches the UI.
 */
using System;

/// <summary>
/// 日志输出到控制台：Game为比赛日志，Debug为调试日志；Suc/Info/Warning/Error以颜色区分
/// </summary>
public static class Shell
{
    private static object m_lock = new object();

    public static void LogInfo_Game(LogType type, int userid, string fmt, params object[] args) { Log(ConsoleColor.Gray, "Game", "Info", type, userid, fmt, args); }
    public static void LogSuc_Game(LogType type, int userid, string fmt, params object[] args) { Log(ConsoleColor.Green, "Game", "Suc", type, userid, fmt, args); }
    public static void LogWarning_Game(LogType type, int userid, string fmt, params object[] args) { Log(ConsoleColor.Yellow, "Game", "Warning", type, userid, fmt, args); }
    public static void LogError_Game(LogType type, int userid, string fmt, params object[] args) { Log(ConsoleColor.Red, "Game", "Error", type, userid, fmt, args); }

    public static void LogInfo_Debug(LogType type, int userid, string fmt, params object[] args) { Log(ConsoleColor.Gray, "Debug", "Info", type, userid, fmt, args); }
    public static void LogSuc_Debug(LogType type, int userid, string fmt, params object[] args) { Log(ConsoleColor.Green, "Debug", "Suc", type, userid, fmt, args); }
    public static void LogWarning_Debug(LogType type, int userid, string fmt, params object[] args) { Log(ConsoleColor.Yellow, "Debug", "Warning", type, userid, fmt, args); }
    public static void LogError_Debug(LogType type, int userid, string fmt, params object[] args) { Log(ConsoleColor.Red, "Debug", "Error", type, userid, fmt, args); }

    public static void LogErrorOnConsole(string fmt, params object[] args)
    {
        Write(ConsoleColor.Red, Format(fmt, args));
    }

    private static void Log(ConsoleColor color, string kind, string level, LogType type, int userid, string fmt, object[] args)
    {
        string text = Format(fmt, args);
        // For example, LogWarning_Game(t, 3, "hp {0}", 50) prints [Game][Warning][t][3] hp 50
        // after the time stamp, with the LogType shown by its name.
        Write(color, string.Format("[{0}][{1}][{2}][{3}] {4}", kind, level, type, userid, text));
        // The UI receives only the formatted text, without the bracketed prefix.
        if (kind == "Game")
            NotifyUI(type, text);
    }

    //比赛日志同时发往裁判UI（ServerUI与MC）的日志栏
    private static void NotifyUI(LogType type, string text)
    {
        BaseService gate = BaseService.Find(Const.GateService);
        // Until the gate service exists, game logs appear on the console only.
        if (gate == null)
            return;
        ServerLogNotify msg = new ServerLogNotify();
        // Every UI log line uses colour id 2, whatever the console colour.
        msg.colorID = 2;
        msg.logType = (int)type;
        msg.logmode = (int)LogMode.Log_GameMode;
        // log is a fixed buffer of ServerLogNotify.size bytes. Longer UTF-8 text is cut at that
        // size, possibly partway through a three-byte Chinese character, and shorter text is left
        // padded with zeros.
        msg.log = new byte[ServerLogNotify.size];
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
        Array.Copy(bytes, msg.log, Math.Min(bytes.Length, ServerLogNotify.size));
        SendProtoEvent ev = new SendProtoEvent(ProtoDef.ServerLogNotify, UserID.SERVERUI_ALL);
        ev.proto = msg;
        gate.PostProto(ev);
    }

    //无参数时原样输出，避免文本中的花括号被当作格式
    private static string Format(string fmt, object[] args)
    {
        if (args == null || args.Length == 0)
            return fmt;
        return string.Format(fmt, args);
    }

    private static void Write(ConsoleColor color, string text)
    {
        lock (m_lock)
        {
            // Holding the lock across colour change, line and reset keeps lines from different
            // service threads from taking each other's colours.
            Console.ForegroundColor = color;
            // The stamp is a 24-hour time with milliseconds and a trailing space, such as
            // 14:03:07.045.
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + text);
            Console.ResetColor();
        }
    }
}
