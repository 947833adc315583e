/// <summary>
/// One line of the log view. LogManager fills logTime and index when it stores the item.
/// </summary>
public class LogItem
{
    public string message;
    public LogType type;
    public LogColor color;
    public string logTime;
    public int index;

    public LogItem(string msg)
    {
        message = msg;
    }

    public LogItem(string msg, LogType _type)
    {
        message = msg;
        type = _type;
    }
}

/// <summary>
/// Colour of a log line: white, green, yellow, red (LogWidget.GetColorHead).
/// </summary>
public enum LogColor
{
    Null,
    Suc,
    Warning,
    Error,
}

/// <summary>
/// Category of a log line (LogWidget.GetLogTypeString); Null is shown as "other".
/// </summary>
public enum LogType
{
    System,
    Server,
    Judge,
    match,
    Null,
}

/// <summary>
/// Time formats of LogManager.GetTime.
/// </summary>
public enum TimeType
{
    年月日,
    时分秒,
    E_时分秒,
    年月日时分秒,
}

/// <summary>
/// Which list the log view shows: LogManager.GetLogItem takes 1 for the game logs, 2 for the robot
/// logs.
/// </summary>
public enum logType
{
    notice_logerror = LogsType.GAME,
}
