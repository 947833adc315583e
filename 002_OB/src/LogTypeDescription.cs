/*
 * Pairs the log type labels shown to users with LogType values; the dictionary keys reuse TxtArray
 * entries, which keeps both in step.
 */
using System.Collections.Generic;

public class LogTypeDescription
{
    public static string[] TxtArray = { "机器人", "比赛进程", "调试","所有" };
    public static Dictionary<string, LogType> TypeDic = new Dictionary<string, LogType>
    {
        {TxtArray[0],LogType.Log_Robot },
        {TxtArray[1],LogType.Log_GameProc },
        {TxtArray[2],LogType.Log_Debug },
        {TxtArray[3],LogType.Log_All },
    };
}
