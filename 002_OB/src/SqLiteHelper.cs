/*
 * Wraps a single SQLite connection used to store records. The constructor opens the database file;
 * if the file is missing, it creates it and runs Server.sql first. SQLManager then calls
 * OpenTransaction, many InsertValues and CommitTransaction for each game, and CloseConnection at
 * shutdown. ExecuteQuery and InsertValues print failures and do not rethrow. ExecuteSqlScript
 * splits a script file into statements that end in semicolons and runs each through ExecuteQuery.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Data.Common;

/// <summary>
/// 用C#快速创建和使用Sqlite数据库的类 
/// </summary>
class SqLiteHelper
{
    private SQLiteConnection dbConnection;
    /// <summary>
    /// Holds only the most recent command; each ExecuteQuery or InsertValues call replaces it, and
    /// CloseConnection cancels that last one.
    /// </summary>
    private SQLiteCommand dbCommand;
    /// <summary>
    /// Set by OpenTransaction and read by CommitTransaction, so a commit needs a prior open.
    /// </summary>
    private System.Data.Common.DbTransaction trans;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="connectionString">数据库文件路径名</param>
    public SqLiteHelper(string connectionString)
    {
        //如果没有则创建一个数据库文件
        try
        {
            if (!File.Exists(connectionString))
            {
                Shell.LogInfo_Game(LogType.Log_GameProc, 0, "创建数据库成功");
                SQLiteConnection.CreateFile(connectionString);
                dbConnection = new SQLiteConnection("data source = " + connectionString);
                dbConnection.Open();
                // The schema script runs only for a newly created file, and its relative path
                // resolves against the current directory; an existing file is opened as it is.
                ExecuteSqlScript("Server.sql");
            }
            else
            {
                Shell.LogInfo_Game(LogType.Log_GameProc, 0, "打开数据库成功");
                dbConnection = new SQLiteConnection("data source = " + connectionString);
                dbConnection.Open();
            }
        }
        catch (Exception ex)
        {
            // Any failure while creating or opening is printed, and the constructor still returns
            // normally.
            Utility.PrintException(ex);
        }
    }

    /// <summary>
    /// 执行SQL命令
    /// </summary>
    /// <param name="queryString">SQL命令</param>
    public void ExecuteQuery(string queryString)
    {
        try
        {
            dbCommand = dbConnection.CreateCommand();
            dbCommand.CommandText = queryString;
            dbCommand.ExecuteNonQuery();
        }
        catch(Exception ex)
        {
            Utility.PrintException(ex);
        }
    }

    /// <summary>
    /// 关闭数据库连接
    /// </summary>
    public void CloseConnection()
    {
        if (dbCommand != null)
        {
            dbCommand.Cancel();
        }
        dbCommand = null;

        if (dbConnection != null)
        {
            dbConnection.Close();
        }
        dbConnection = null;
    }

    /// <summary>
    /// 插入一条数据
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <param name="values">插入的数组(要插入相应数据库的位置不能为空，否则出错)</param>
    public void InsertValues(string tableName, params string[] values)
    {
        // For three values the text becomes INSERT INTO t VALUES (@p0, @p1, @p2 ). The values are
        // bound as parameters, while tableName is concatenated into the text. Because no column
        // list is given, the value count must equal the table's column count.
        string queryString = "INSERT INTO " + tableName + " VALUES (@p0";
        for (int i = 1; i < values.Length; i++)
        {
            queryString += ", @p" + i;
        }
        queryString += " )";
        try
        {
            dbCommand = dbConnection.CreateCommand();
            dbCommand.CommandText = queryString;
            for (int i = 0; i < values.Length; i++)
            {
                // A null value is bound as an empty string.
                dbCommand.Parameters.AddWithValue("@p" + i, values[i] ?? "");
            }
            dbCommand.ExecuteNonQuery();
        }
        catch (Exception ex)
        {
            Utility.PrintException(ex);
        }
    }

    /// <summary>
    /// 创建一个表
    /// </summary>
    /// <param name="tableName">表名</param>
    /// <param name="colNames">字段名数组</param>
    /// <param name="colTypes">字段类型数组</param>
    public void CreateTable(string tableName, string[] colNames, string[] colTypes)
    {
        // For example, names id, name with types INTEGER, TEXT give CREATE TABLE IF NOT EXISTS t(
        // id INTEGER, name TEXT  ) . colNames must be non-empty, and colTypes needs at least as
        // many entries.
        string queryString = "CREATE TABLE IF NOT EXISTS " + tableName + "( " + colNames[0] + " " + colTypes[0];
        for (int i = 1; i < colNames.Length; i++)
        {
            queryString += ", " + colNames[i] + " " + colTypes[i];
        }
        queryString += "  ) ";
        ExecuteQuery(queryString);
    }

    /// <summary>
    /// 执行脚本文件
    /// </summary>
    /// <param name="sqlFile"></param>
    /// <returns>
    ///		 -1 出错或脚本文件找不到
    ///		 0	无可执行内容
    ///      1	成功执行
    ///      -2 成功与失败数相等
    /// </returns>
    public int ExecuteSqlScript(string sqlFile)
    {
        int ret = -1;
        int successCount = 0;
        int failureCount = 0;
        if (!File.Exists(sqlFile))
        {
            Shell.LogInfo_Game(LogType.Log_All, 0, "sql file not exists!", sqlFile);
            return ret;
        }
        using (StreamReader reader = new StreamReader(sqlFile))
        {
            string tmpLine = string.Empty;
            char trimChars = ' ';
            string newLine = "\r\n";
            string sqlEnd = ";";
            string sqlComment = "/";
            string sqlCommentLine = "-";
            string queryBuff = string.Empty;
            while ((tmpLine = reader.ReadLine()) != null)
            {
                // A line is dropped only when its very first character is / or -; an indented
                // comment line is kept as SQL.
                if (tmpLine.StartsWith(sqlComment) || tmpLine.StartsWith(sqlCommentLine))
                { }
                else
                {
                    // Trailing spaces are trimmed so that a statement whose semicolon is followed
                    // by spaces is still detected as complete.
                    tmpLine = tmpLine.TrimEnd(trimChars);
                    queryBuff += tmpLine;
                    if (queryBuff.EndsWith(sqlEnd))
                    {
                        try
                        {
                            successCount++;
                            ExecuteQuery(queryBuff);
                        }
                        catch (Exception e)
                        {
                            failureCount++;
                            Shell.LogInfo_Debug(LogType.Log_Debug, 0, queryBuff + newLine + e.Message);
                        }
                        queryBuff = string.Empty;
                    }
                    else if (queryBuff.Length > 0)
                    {
                        // Joins continuation lines, so the lines CREATE TABLE a ( and x INT);
                        // become one statement. The length check keeps blank lines before a
                        // statement from adding leading line breaks.
                        queryBuff += newLine;
                    }
                }
            }
        }
        //全部执行成功
        if (successCount > 0 && failureCount == 0) ret = 1;
        //无文件内容
        if (successCount == 0 && failureCount == 0) ret = 0;
        //部分失败
        else if (successCount > failureCount && failureCount > 0) ret = -1;
        //成功与失败数相等
        else if (successCount == failureCount) ret = -2;
        // No statements gives 0, and only successes gives 1. Fewer failures than successes gives
        // -1, equal nonzero counts give -2, and otherwise ret keeps its initial -1.
        return ret;
    }

    public void OpenTransaction()
    {
        // Begins a transaction on the open connection; commands later created on the same
        // connection run inside it until CommitTransaction.
        trans = dbConnection.BeginTransaction();
    }

    public void CommitTransaction()
    {
        try
        {
            trans.Commit();
        }
        catch(Exception ex)
        {
            // If Commit throws, the writes are rolled back and the error is logged instead of
            // rethrown, so the caller sees no exception.
            trans.Rollback();
            Shell.LogError_Game(LogType.Log_GameProc, 0, ex.Message);
        }
    }
}
