/// <summary>
/// 子弹数据
/// 包括子弹id、父对象 id，位置信息（3维），姿态（四元数，4 维）
/// </summary>
public class SvcBulletNetData : BulletNetData
{
    /// <summary>
    /// Filled from the creation request; DestroyBulletByUserId matches on userId.
    /// </summary>
    public int userId;
    public int parentId;
    public float x;
    public float y;
    public float z;
    public float rx;
    public float ry;
    public float rz;
    public float rw;
}
