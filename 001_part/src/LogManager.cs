/*
 * Collects log messages in memory as LogItem records and writes them to text files on request. The
 * static Add*Log overloads build an item with a color (Null, Suc, Warning or Error) and an
 * optional LogType. Some also format the text with string.Format. They then pass the item through
 * the lazily created singleton to AddLogItem. AddLogItem cleans and shortens the message, stamps
 * it with the time and appends it to the game list, and also to the robot list when IsRobotLog
 * matches. Readers pick a list by number through GetLogItem and GetLogItemLen (1 game, 2 robot),
 * and DeriveGameLogs writes the game list into a per-round directory.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;
using System;
using UnityEngine;

//class LogManager(user interface log manager)
/// <summary>
/// 2021.9.27 更改封装模式，原来是直接挂载。其他脚本需要使用log相关功能可以用static调用
/// 比如：LogManager.AddInfoLog("")
/// </summary>
public class LogManager
{
    /// <summary>
    /// Every accepted item, in arrival order; each item's index field equals its position here.
    /// </summary>
    private List<LogItem> m_gameLogsList;
    /// <summary>
    /// Subset of the game items whose message names a robot; they are the same objects, so their
    /// index still refers to the game list position, not to this list.
    /// </summary>
    private List<LogItem> m_robotLogsList;

    private DataManager m_DataMgr;

    //单例
    #region 单例
    static LogManager m_logMgr;

    /// <summary>
    /// Private, so Instance is the only way to get an object; it also subscribes to
    /// GameProgressNotify on the main loop, whose handler below does nothing.
    /// </summary>
    private LogManager() 
    {
        m_DataMgr = DataManager.Instance;
        //log
        m_gameLogsList = new List<LogItem>();
        m_robotLogsList = new List<LogItem>();

        //事件
        ThreadPool.MainLoop.RegisterMessage(EventDef.GameProgressNotify, OnGameProgressNotify);
    }

    /// <summary>
    /// Creates the single LogManager on first access and returns the same one afterwards; every
    /// static Add method goes through it.
    /// </summary>
    public static LogManager Instance
    {
        get
        {
            if(m_logMgr==null)
            {
                m_logMgr = new LogManager();
            }
            return m_logMgr;
        }
    }
    #endregion

    //紧急log等级为 all->warning->error
    #region 静态方法相关
    public static void AddInfoLog(string msg)
    {
        // Plain message with no color and no category; the other Add overloads differ only in the
        // color they set and whether they format the text or take a LogType.
        LogItem item = new LogItem(msg);
        item.color = LogColor.Null;
        item.type = LogType.Null;

        Instance.AddLogItem(item);
    }

    public static void AddInfoLog(string msg, LogType type)
    {
        LogItem item = new LogItem(msg, type);
        item.color = LogColor.Null;

        Instance.AddLogItem(item);
    }

    public static void AddInfoLog(string format, params object[] paramlist)
    {
        // Formatting happens before the item exists, so a format string whose placeholders exceed
        // paramlist throws FormatException here and nothing is logged.
        string msg = string.Format(format, paramlist);

        LogItem item = new LogItem(msg);
        item.color = LogColor.Null;
        item.type = LogType.Null;

        Instance.AddLogItem(item);
    }

    public static void AddInfoLog(LogType type, string format, params object[] paramlist)
    {
        string msg = string.Format(format, paramlist);

        LogItem item = new LogItem(msg, type);
        item.color = LogColor.Null;

        Instance.AddLogItem(item);
    }

    public static void AddSucLog(string msg)
    {
        // LogColor.Suc, which LogWidget turns into a green color tag.
        LogItem item = new LogItem(msg);
        item.color = LogColor.Suc;
        item.type = LogType.Null;

        Instance.AddLogItem(item);
    }

    public static void AddSucLog(string msg, LogType type)
    {
        LogItem item = new LogItem(msg, type);
        item.color = LogColor.Suc;

        Instance.AddLogItem(item);
    }

    public static void AddSucLog(string format, params object[] paramlist)
    {
        string msg = string.Format(format, paramlist);

        LogItem item = new LogItem(msg);
        item.color = LogColor.Suc;
        item.type = LogType.Null;

        Instance.AddLogItem(item);
    }

    public static void AddSucLog(LogType type, string format, params object[] paramlist)
    {
        string msg = string.Format(format, paramlist);

        LogItem item = new LogItem(msg, type);
        item.color = LogColor.Suc;

        Instance.AddLogItem(item);
    }

    public static void AddWarningLog(string msg)
    {
        // LogColor.Warning, which LogWidget turns into a yellow color tag.
        LogItem item = new LogItem(msg);
        item.color = LogColor.Warning;
        item.type = LogType.Null;

        Instance.AddLogItem(item);
    }

    public static void AddWarningLog(string msg, LogType type)
    {
        LogItem item = new LogItem(msg, type);
        item.color = LogColor.Warning;

        Instance.AddLogItem(item);
    }

    public static void AddWarningLog(string format, params object[] paramlist)
    {
        string msg = string.Format(format, paramlist);

        LogItem item = new LogItem(msg);
        item.color = LogColor.Warning;
        item.type = LogType.Null;

        Instance.AddLogItem(item);
    }

    public static void AddWarningLog(LogType type, string format, params object[] paramlist)
    {
        string msg = string.Format(format, paramlist);

        LogItem item = new LogItem(msg, type);
        item.color = LogColor.Warning;

        Instance.AddLogItem(item);
    }

    public static void AddErrorLog(string msg)
    {
        // LogColor.Error, which LogWidget turns into a red color tag.
        LogItem item = new LogItem(msg);
        item.color = LogColor.Error;
        item.type = LogType.Null;

        Instance.AddLogItem(item);
    }

    public static void AddErrorLog(string msg, LogType type)
    {
        LogItem item = new LogItem(msg, type);
        item.color = LogColor.Error;

        Instance.AddLogItem(item);
    }

    public static void AddErrorLog(string format, params object[] paramlist)
    {
        string msg =string.Format(format, paramlist);

        LogItem item = new LogItem(msg);
        item.color = LogColor.Error;
        item.type = LogType.Null;

        Instance.AddLogItem(item);
    }

    public static void AddErrorLog(LogType type, string format, params object[] paramlist)
    {
        string msg = string.Format(format, paramlist);

        LogItem item = new LogItem(msg, type);
        item.color = LogColor.Error;

        Instance.AddLogItem(item);
    }
    #endregion

    //增加一个log项
    private void AddLogItem(LogItem item)
    {
        //2021.3.3上午专修增加，有些log输出带了尾巴
        //机器人见面时间出现过
        int index = item.message.IndexOf('\0');
        // Cuts the message at the first NUL character, e.g. abc followed by NUL and xy becomes
        // abc; a NUL at position 0 gives index 0, so the message is left as it is.
        if (index > 0)
        {
            item.message = item.message.Substring(0, index);
        }

        //log有比较大的格式问题，不能截取
        //注意的一点，这部分不能写进下面那个if里面
        //------------------------------------
        string[] res = item.message.Split('\n');
        //提示log在空行会自动换行
        if (res.Length > 1)
        {
            // Any message containing a newline is dropped here without being stored, before the
            // length cut, so a multi-line text never reaches either list.
            return;
        }
        //-----------------------------------

        if (item.message.Length > 50)//+11
        {
            // Keeps only the first 50 characters, so a 70-character message is stored as its first
            // 50 and a shorter one is unchanged; IsRobotLog below sees the shortened text.
            item.message = item.message.Substring(0, 50);
        }
        // Zero-padded hours:minutes:seconds followed by a space, e.g. "09:05:03 "; LogWidget and
        // the export put it straight before the category label.
        item.logTime = GetTime(TimeType.E_时分秒);

        // Taken before Add, so the first item gets 0 and indexes stay equal to list positions
        // until ClearLogs.
        item.index = m_gameLogsList.Count;
        m_gameLogsList.Add(item);

        // Robot items end up in both lists.
        if (IsRobotLog(item.message))
        {
            m_robotLogsList.Add(item);
            Debug.Log("Add Robot Log");
        }
    }

    /// <summary>
    /// type 1 reads the game list and type 2 the robot list; an index outside 0..Count-1 or any
    /// other type returns null instead of throwing.
    /// </summary>
    public LogItem GetLogItem(int index, int type)
    {
        if (type.Equals(1))//1为GameLogs
        {
            if (index < 0 || index > m_gameLogsList.Count - 1)
                return null;
            if (m_gameLogsList == null || m_gameLogsList[index] == null)
                return null;

            return m_gameLogsList[index];
        }
        else if (type.Equals(2))//2为RobotLogs
        {
            if (index < 0 || index > m_robotLogsList.Count - 1)
                return null;
            if (m_robotLogsList == null || m_robotLogsList[index] == null)
                return null;

            return m_robotLogsList[index];
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// Count of the list chosen by the same 1/2 code as GetLogItem; any other code gives 0, which
    /// LogWidget treats as an empty list.
    /// </summary>
    public int GetLogItemLen(int type)
    {
        if (type.Equals(1))
        {
            if (m_gameLogsList == null)
            {
                return 0;
            }
            return m_gameLogsList.Count;
        }
        else if (type.Equals(2))
        {
            if (m_robotLogsList == null)
            {
                return 0;
            }
            return m_robotLogsList.Count;
        }
        else
        {
            return 0;
        }
    }

    //获取时间
    //date:1-年月日 2-时分秒 3-年月日时分秒
    private string GetTime(TimeType type)
    {
        // Reads the clock and builds all four formats, then returns the one selected; an unlisted
        // TimeType returns an empty string.
        int year = System.DateTime.Now.Year;
        int month = System.DateTime.Now.Month;
        int day = System.DateTime.Now.Day;
        int hour = System.DateTime.Now.Hour;
        int min = System.DateTime.Now.Minute;
        int secon = System.DateTime.Now.Second;

        string date1 = string.Format("{0}年{1:D2}月{2:D2}日", year, month, day);
        string date2 = string.Format("{0:D2}时{1:D2}分{2:D2}秒", hour, min, secon);
        //log前加"|"会出错
        string date3 = string.Format("{0:D2}:{1:D2}:{2:D2} ", hour, min, secon);
        string date4 = string.Format("{0}年{1:D2}月{2:D2}日{3:D2}时{4:D2}分{5:D2}秒", year, month, day, hour, min, secon);

        if (type == TimeType.年月日)
            return date1;
        else if (type == TimeType.时分秒)
            return date2;
        else if (type == TimeType.E_时分秒)
            return date3;
        else if (type == TimeType.年月日时分秒)
            return date4;
        else
            return string.Empty;
    }

    //接收消息
    private void OnGameProgressNotify(GameProgressNotify ev)
    {
    }

    //清除所有log
    public void ClearLogs()
    {
        // Only the game list is emptied; the robot list keeps its items, and new game items start
        // again at index 0.
        m_gameLogsList.Clear();
    }

    //导出log
    //名字本局时间
    public void DeriveGameLogs()
    {
        // The directory must exist before DerveAll runs, since DerveAll returns without writing if
        // it is missing.
        string path = CreateDir();
        DerveAll(path);
    }

    private string CreateDir()
    {
        //根目录
        string txtLogDir = "./" + "RM裁判系统日志";
        // Relative to the process working directory; created on the first export.
        if (!Directory.Exists(txtLogDir))
        {
            Directory.CreateDirectory(txtLogDir);
        }

        //每个log
        string str1 = GetTime(TimeType.年月日);
        // The directory name is the date, the current round from DataManager and the export time
        // to the second, e.g. round 2 ends in 第2局 结束时间为14时03分07秒; a second export within the same
        // second reuses it.
        string str2 = "第" + m_DataMgr.currentRound + "局" + " 结束时间为" + GetTime(TimeType.时分秒);
        string str3 = str1 + str2;
        string data_path = Path.Combine(txtLogDir, str3);
        if (!Directory.Exists(data_path))
        {
            Directory.CreateDirectory(data_path);
        }

        return data_path;
    }

    private void DerveAll(string _path)
    {
        if (!Directory.Exists(_path))
            return;

        //文字形式的log
        //总
        string txtAllLog = Path.Combine(_path, "总日志.txt");
        // Opened in append mode, so if the directory already holds this file the new lines go
        // after the old ones.
        FileStream fs = new FileStream(txtAllLog, FileMode.Append);

        int sum = m_gameLogsList.Count;
        for (int i = 0; i < sum; i++)
        {
            // Each non-null item is first copied to its robot file, if it names a robot, and then
            // written to the summary file.
            LogItem item = m_gameLogsList[i];
            if (item == null)
            {
                continue;
            }

            //分解robot-log
            DerveRobotLog(_path, item.message);

            //总项
            StringBuilder sb = new StringBuilder();
            // One line per item: index, a space, the time (which ends in a space), the category
            // label and the message, ended with CRLF and encoded as UTF-8, e.g. "3 09:05:03 "
            // followed by the label and text.
            sb.Append(item.index);
            sb.Append(" ");//编号
            sb.Append(item.logTime);//进度
            sb.Append(GetLogTypeMessage(item.type));//类别
            sb.Append(item.message);//消息正文
            sb.Append("\r\n");//换行
            byte[] bt = Encoding.UTF8.GetBytes(sb.ToString());
            fs.Write(bt, 0, bt.Length);
        }
        fs.Close();
    }

    private void DerveRobotLog(string _path, string _msg)
    {
        // Uses the same test as IsRobotLog: the message must contain "robot" or "Robot"; the robot
        // number is the first character from 1 to 8 anywhere in the text, plus the next character
        // when that one is also from 1 to 8.
        int robotPos = _msg.IndexOf("robot");
        int Robotpos = _msg.IndexOf("Robot");
        if (robotPos == -1 && Robotpos == -1)//都不存在
            return;

        //获取ID
        string isSingle = "single";
        char[] str = { '1', '2', '3', '4', '5', '6', '7', '8' };
        int iID = _msg.IndexOfAny(str);
        if (iID > _msg.Length)
            return;
        // Example: "Robot 12 moved" finds '1' at position 6 with '2' after it, so the text counts
        // as double and goes to 12号机器人日志.txt; "robot3" goes to 3号机器人日志.txt.
        if (iID + 1 < _msg.Length)//超出会出错
        {
            if (_msg[iID + 1] > '0' && _msg[iID + 1] < '9')
                isSingle = "double";
        }
        if (iID == -1)
            return;

        if (_msg[iID] < '0' || _msg[iID] > '9')
            return;
        if (isSingle.Equals("double"))
        {
            if (_msg[iID + 1] < '0' || _msg[iID + 1] > '9')
                return;
        }

        string strPath;
        if (isSingle.Equals("single"))
            strPath = Path.Combine(_path, _msg[iID] + "号机器人日志.txt");
        else
            strPath = Path.Combine(_path, _msg[iID] + "" + _msg[iID + 1] + "号机器人日志.txt");

        // Opened, appended and closed per message, so all messages for one robot collect in one
        // file in list order.
        FileStream fs = new FileStream(strPath, FileMode.Append);
        byte[] bt = Encoding.UTF8.GetBytes(_msg + "\r\n");
        fs.Write(bt, 0, bt.Length);
        fs.Close();
    }

    /// <summary>
    /// Same labels as LogWidget.GetLogTypeString; every unlisted type, including Null, gets the
    /// "other" label.
    /// </summary>
    private string GetLogTypeMessage(LogType type)
    {
        switch (type)
        {
            case LogType.System:
                return "系统信息 ";
            case LogType.Server:
                return "服务器信息 ";
            case LogType.match:
                return "比赛信息 ";
            case LogType.Judge:
                return "裁判信息 ";
            default:
                return "其他信息 ";
        }
    }

    /// <summary>
    /// True exactly when the text contains "robot" or "Robot" and at least one character from 1 to
    /// 8. For example, "Robot 9 stops" is false because 9 is outside that set, while "robot 10" is
    /// true through its '1'.
    /// </summary>
    private bool IsRobotLog(string str)
    {
        int robotPos = str.IndexOf("robot");
        int Robotpos = str.IndexOf("Robot");
        if (robotPos == -1 && Robotpos == -1)//都不存在
            return false;

        //获取ID
        string isSingle = "single";
        char[] c = { '1', '2', '3', '4', '5', '6', '7', '8' };
        int point = str.IndexOfAny(c);
        if (point > str.Length)
            return false;
        if (point + 1 < str.Length)//超出会出错
        {
            if (str[point + 1] > '0' && str[point + 1] < '9')
                isSingle = "double";
        }
        if (point == -1)
            return false;

        if (str[point] < '0' || str[point] > '9')
            return false;
        if (isSingle.Equals("double"))
        {
            if (str[point + 1] < '0' || str[point + 1] > '9')
                return false;
        }

        return true;//是robolog
    }
}
