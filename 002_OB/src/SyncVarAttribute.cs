/*
 * Attributes that ReflectData looks for on public fields. SyncVar fields are sent by Serialize,
 * while ClientVar fields only travel in full bundles and incoming updates.
 */
using System;

/// <summary>
/// 属性域(待同步)
/// </summary>
public class SyncVarAttribute : Attribute
{
    public float interval;
    public float time;
    public bool triggerMode;    //触发模式
    public Object obj;
    //构造，单位：毫秒，val <= 0--触发模式，val > 0--间隔发送模式
    public SyncVarAttribute(int _interval = 100)
    {
        triggerMode = false;
        if (_interval < 0) _interval = 0;
        if (_interval == 0)
            triggerMode = true;
        // Milliseconds become seconds to match deltaTime; for example, the default 100 gives 0.1
        // and ClientVar's 33 gives 0.033. obj holds the last value sent.
        interval = _interval / 1000.0f;
    }
}

/// <summary>
/// 属性域（服务器不同步）
/// </summary>
public class ClientVarAttribute : Attribute
{
    public float interval;
    public float time;
    public bool triggerMode;    //触发模式
    public Object obj;
    //构造，单位：毫秒，val <= 0--触发模式，val > 0--间隔发送模式
    public ClientVarAttribute(int _interval = 33)
    {
        triggerMode = false;
        if (_interval < 0) _interval = 0;
        if (_interval == 0)
            triggerMode = true;
        interval = _interval / 1000.0f;
    }
}
