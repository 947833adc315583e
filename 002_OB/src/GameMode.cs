/// <summary>
/// Lazily created singleton that keeps the match mode in DataManager, starting at 1, and broadcasts
/// each change to all server UI users as GameModeAck.
/// </summary>
public class GameMode : GameServiceObject
{
    private int m_gameMode;

    private static GameMode m_instance;

    private DataManager data = DataManager.Instance;

    public static GameMode Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GameMode();
            }
            return m_instance;
        }
    }

    private GameMode()
    {
        m_gameMode = 1;
        // The constructor writes mode 1, so the first access to Instance overwrites any mode
        // already stored in DataManager.
        data.GameMode = m_gameMode;
        Shell.LogInfo_Debug(LogType.Log_GameProc, 0, "当前比赛模式为{0}", data.GameMode);
    }

    public void SetGameMode(int gameMode)
    {
        data.GameMode = gameMode;
        Shell.LogInfo_Debug(LogType.Log_GameProc, 0, "Current Game Mode {0}", data.GameMode);
        GameModeSync send = default(GameModeSync);
        send.GameMode = data.GameMode;
        PostProto(ProtoDef.GameModeAck, send, UserID.SERVERUI_ALL);
    }
}
