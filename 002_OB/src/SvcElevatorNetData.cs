/// <summary>
/// 电梯
/// 包含信息：是否使能，电梯放置格子的数目，电梯最小火力点高度
/// </summary>
public class SvcElevatorNetData : ElevatorNetData
{

}
