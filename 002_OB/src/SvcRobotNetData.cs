/// <summary>
/// 机器人信息包括机器人id、父对象 id，位置信息（3维），姿态（四元数，4 维）
/// </summary>
public class SvcRobotNetData : RobotNetData
{

    /// <summary>
    /// Set from the instantiation request; DestroyRobotByUserId matches on userId.
    /// </summary>
    public int userId;
    public int parentId;
}
