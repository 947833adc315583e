/// <summary>
/// Holds one fire point's user id and status fields, which SyncFirePointStatus copies into each
/// snapshot.
/// </summary>
public class FirePointEnv : GameServiceObject
{
    public int userID;
    public int currentHP;
    public int totalHP;
    public byte online;
    public int status;
    public ushort errorCode;
    public byte robotid;

    DataManager m_data = DataManager.Instance;

    public FirePointEnv(int _userID)
    {
        userID = _userID;
    }
}
