/// <summary>
/// 神符
/// 包含信息：每个装甲块是否受击，是否锁住，旋转方式
/// </summary>
public class SvcRuneNetData : RuneNetData
{

}
