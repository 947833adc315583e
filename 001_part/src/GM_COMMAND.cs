/// <summary>
/// Command keywords as upper-case strings, grouped into game flow, whole-robot reset and kill,
/// judging outcomes, and buff add or remove. Each value repeats its constant name without the
/// GM_CMD_ prefix.
/// </summary>
public class GM_COMMAND
{
    // Fields
    public const string GM_CMD_STARTGAME = "STARTGAME";
    public const string GM_CMD_RESETGAME = "RESETGAME";
    public const string GM_CMD_SELFCHECK = "SELFCHECK";
    public const string GM_CMD_PREPAREGAME = "PREPAREGAME";

    public const string GM_CMD_RESETALLROBOTS = "RESETALLROBOTS";
    public const string GM_CMD_KILLALLROBOTS = "KILLALLROBOTS";

    public const string GM_CMD_WIN = "WIN";
    public const string GM_CMD_WARNING = "WARNING";
    public const string GM_CMD_PENALTY = "PENALTY";

    public const string GM_CMD_ADDBUFF = "ADDBUFF";
    public const string GM_CMD_REMOVEBUFF = "REMOVEBUFF";
    public const string GM_CMD_REMOVEALLBUFF = "REMOVEALLBUFF";
}
