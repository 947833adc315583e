/// <summary>
/// 基地底盘
/// 包含信息：经纬坐标、热量、底盘姿态、血量、底盘状态
/// </summary>
public class SvcBaseStationNetData : BaseStationNetData
{

}
