/*
 * Relative endpoint paths for the match system's HTTP API; the result paths are split into head
 * and tail pieces around a game ID.
 */
using System;

public class GameSysUrl
{
    public const String URL_LOGIN = "api/users/login.json";
    public const String URL_SCHEDULE = "api/games/schedule.json?token=";
    public const String URL_DIVISIONS = "api/divisions.json";
    public const String URL_RESULT_HEAD = "api/games/";
    public const String URL_RESULT_TAIL = "/result.json";
    public const String URL_RESULT_DATA_TAIL = "/result_data.json";
}
