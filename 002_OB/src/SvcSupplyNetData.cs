/// <summary>
/// 加弹机构
/// 包含信息：总子弹数、待释放数量、已释放总量、弹仓状态、挡板状态
/// </summary>
public class SvcSupplyNetData : SupplyNetData
{

}
