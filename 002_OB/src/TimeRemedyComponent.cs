/*
 * Compares game time summed from per-frame deltaTime against a Stopwatch. When the two drift more
 * than 200 ms apart, it publishes the signed gap in GameService.remedyDeltTimeMs. Both clocks are
 * zeroed together whenever a NotifyGameProgress event reports prematch, prepare, match, end or
 * destroy.
 */
using System;
using System.Diagnostics;

/// <summary>
/// 累积时间误差修复
/// </summary>
public class TimeRemedyComponent : GameServiceObject
{
    /// <summary>
    /// 单调递增时间计数器
    /// </summary>
    private Stopwatch curWatchTime;


    /// <summary>
    /// 累计时间
    /// </summary>
    float curTime = 0;

    /// <summary>
    /// 时间差响应值
    /// </summary>
    public const long FixDeviationMs = 200;

    public override void Start()
    {
        // The stopwatch is created stopped and only InitCompTime starts it. Before the first
        // qualifying progress event it reads 0 while curTime keeps growing.
        curWatchTime = new Stopwatch();
        AddEvent(EventDef.NotifyGameProgress, OnNotifyGameProgress);
    }

    void OnNotifyGameProgress(NotifyGameProgressEvent ev)
    {
        //这几个阶段都从头开始统计服务器累计时间差
        if (ev.progress == (int)ProgressEnum.PREMATCH ||
            ev.progress == (int)ProgressEnum.PREPARE ||
            ev.progress == (int)ProgressEnum.MATCH ||
            ev.progress == (int)ProgressEnum.END ||
            ev.progress == (int)ProgressEnum.DESTROY)
        {
            InitCompTime();
        }
    }

    long tmp;
    public override void Update()
    {
        curTime += GameService.deltaTime;

        tmp = curWatchTime.ElapsedMilliseconds;
        RemedyDeltTime((long)(curTime*1000), tmp);


    }

    private void RemedyDeltTime(long curAccumuTime, long curRealTime)
    {
        long delt = Math.Abs(curAccumuTime - curRealTime);
        // A gap within 200 ms leaves the last published value unchanged rather than resetting it.
        // Accumulated 10000 ms against real 10350 ms publishes +350; when accumulated time is
        // ahead of real time, the gap is published as negative.
        if(delt > FixDeviationMs)
        {
            if(curAccumuTime < curRealTime)
            {
                GameService.remedyDeltTimeMs = delt;
            }
            else
            {
                GameService.remedyDeltTimeMs = -delt;
            }
        }
    }

    public override void OnDestroy()
    {
        RemoveEvent(EventDef.NotifyGameProgress, OnNotifyGameProgress);
    }
    /// <summary>
    /// 初始化计数变量
    /// </summary>
    private void InitCompTime()
    {
        // Restart zeroes and starts the stopwatch at the same moment curTime is zeroed, so the two
        // clocks are compared from a common start.
        curWatchTime.Restart();
        curTime = 0;
    }
}
