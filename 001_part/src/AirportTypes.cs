using UnityEngine;
using System;
using Object = System.Object;


/// <summary>
/// 停机坪控制类型
/// </summary>
public class AirParkingCtrlType
{
    /// <summary>
    /// 自动
    /// </summary>
    public const byte auto = 0;
    /// <summary>
    /// 服务器控制
    /// </summary>
    public const byte serverCtrl = 1;
}

/// <summary>
/// 飞机状态枚举 
/// </summary>
public class AirportType
{    
    //有无飞机：
    public const byte NoPlane = 0;
    //有飞机，正在飞行：
    public const byte PlaneWithFlying = 1;
    //有飞机，停止在该场地
    public const byte PlaneStop = 2;
}
/// <summary>
/// 电梯错误状态枚举
/// </summary>
public class AirParkErrorType
{
    /// <summary>
    /// 电梯状态正常
    /// </summary>
    public const byte normal = 0;
    /// <summary>
    /// 电梯不能移动
    /// </summary>
    public const byte warning = 1;
    /// <summary>
    /// 电梯无任何动作
    /// </summary>
    public const byte error = 2;
}
