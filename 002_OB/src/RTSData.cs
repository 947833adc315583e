/// <summary>
/// Per-robot HP loss broken down by cause.
/// </summary>
public class RTSData
{
    public hp_change_detail_val detail;
    /// <summary>
    /// Resets every counter; the default branch of StatisticData leaves these untouched.
    /// </summary>
    public void Clear()
    {
        detail.byattack = 0;//#define HP_CHANGE_BULLET                     1   环状装甲板击打扣血
        detail.byoverspeed = 0;//#define HP_CHANGE_OVER_SPEED              8   机器人速度超限
        detail.byoverfreq = 0;//#define HP_CHANGE_OVER_FREQ               7   机器人发射机构热量超限
        detail.byoverpower = 0;//#define HP_CHANGE_OVER_POWER              6   机器人功率超限
        detail.byoverheat = 0;//#define HP_CHANGE_OVER_TEMP               9   机器人平台温度过高
        detail.bymoduleoffline = 0;//#define HP_CHANGE_OFFLINE_MODULE 10    机器人模块离线
        detail.bypunish = 0;//#define HP_CHANGE_DETECT_PUNISH 5 惩罚性扣血
        detail.bykill = 0;//#define HP_CHANGE_KILLED 12 击杀扣血
        detail.bycrash = 0;//#define #define HP_CHANGE_CRASH 3 机器人撞击
        detail.bywifioffline = 0;//#define HP_CHANGE_OFFLINE_WIFI 11  机器人wifi离线
        detail.all = 0;
    }

    /// <summary>
    /// Bullet, golf and gun damage are all counted as attack. Unknown types return early and
    /// are not added to the total.
    /// </summary>
    public void StatisticData(int val, int hpChangeType)
    {
        switch (hpChangeType)
        {
            case hp_def.HP_CHANGE_BULLET:
            case hp_def.HP_CHANGE_GOLF:
            case hp_def.HP_CHANGE_GUN:
                detail.byattack -= val;
                break;
            case hp_def.HP_CHANGE_OVER_SPEED:
                detail.byoverspeed -= val;
                break;
            case hp_def.HP_CHANGE_OVER_FREQ:
                detail.byoverfreq -= val;
                break;
            case hp_def.HP_CHANGE_OVER_POWER:
                detail.byoverpower -= val;
                break;
            case hp_def.HP_CHANGE_OVER_TEMP:
                detail.byoverheat -= val;
                break;
            case hp_def.HP_CHANGE_OFFLINE_MODULE:
                detail.bymoduleoffline -= val;
                break;
            case hp_def.HP_CHANGE_DETECT_PUNISH:
                detail.bypunish -= val;
                break;
            case hp_def.HP_CHANGE_KILLED:
                detail.bykill -= val;
                break;
            case hp_def.HP_CHANGE_CRASH:
                detail.bycrash -= val;
                break;
            case hp_def.HP_CHANGE_OFFLINE_WIFI:
                detail.bywifioffline -= val;
                break;
            default:
                return;
        }
        detail.all -= val;
    }

}
