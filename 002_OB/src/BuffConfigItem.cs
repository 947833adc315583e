/*
 * Holds one buff row as parsed by BuffConfig. buffType is resolved to a runtime Type, and params
 * read as 0 when their column is empty.
 */
using System;

public class BuffConfigItem
{
    public string buffKey;
    public int buffId;
    public Type buffType;
    public string imgSource;
    public Vector4_Color color;
    public bool bShow;
    public int commonExist;
    public int remainTime;
    public float param1;
    public float param2;
    public float param3;
    public string description;
}
