/// <summary>
/// 机场类型
/// </summary>
public class AirportType
{
    /// <summary>
    /// 没有飞机
    /// </summary>
    public const byte NoPlane = 0;
    /// <summary>
    /// 飞机在飞行途中
    /// </summary>
    public const byte PlaneWithFlying = 1;
    /// <summary>
    /// 飞机停靠在机场
    /// </summary>
    public const byte PlaneStop = 2;
}
