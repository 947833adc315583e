/// <summary>
/// One shot as recorded at fire time (RobotManager.SendFireEvToRecordServive): the match, the
/// shot's running id, the shooter, its position and gun yaw, the bullet type and muzzle speed.
/// hitType takes the HpChangeType hit codes (1 bullet, 2 golf), so a shot can be paired with the
/// damage record whose hpChangeType it caused.
/// </summary>
public struct AttackSrcData
{
    public long gameID;
    public int attackID;
    public float gametime;
    public int userId;
    public float x;
    public float y;
    public float z;
    public float yaw;
    public int hitType;
    public float speed;
}

/// <summary>
/// A shot considered as the cause of a hit during kill detection, with the weight it earned.
/// </summary>
public class AttackResult
{
    public AttackSrcData src;
    public KillerWeightData weight;
}
