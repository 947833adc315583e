namespace CSRDataConfig
{
    /// <summary>
    /// Column positions of RobotDataConfig.csv, in the order of the file's columns.
    /// </summary>
    public enum ENU_TROOPS_CONFIG_COLUMN
    {
        TROOPSCONFIGCOLUMN_ROBOTLEVEL = 0,      //等级
        TROOPSCONFIGCOLUMN_ROBOTNAME,           //机器人类型名
        TROOPSCONFIGCOLUMN_ROBOTHP,             //初始血量
        TROOPSCONFIGCOLUMN_ROBOTMAXHP,          //血量上限
        TROOPSCONFIGCOLUMN_CHARGINGSPEED,       //底盘功率上限
        TROOPSCONFIGCOLUMN_CHARGINGTHRESHOLD,   //缓冲能量
        TROOPSCONFIGCOLUMN_BULLETHURT,          //小弹丸伤害
        TROOPSCONFIGCOLUMN_GOLFHURT,            //大弹丸伤害
        TROOPSCONFIGCOLUMN_CRASHHURT,           //撞击伤害
        TROOPSCONFIGCOLUMN_BULLETFORCE,         //小弹丸射速上限
        TROOPSCONFIGCOLUMN_MOMENTUM,            //小弹丸热量上限
        TROOPSCONFIGCOLUMN_INTERVAL,            //小弹丸冷却值
        TROOPSCONFIGCOLUMN_GOLFFORCE,           //大弹丸射速上限
        TROOPSCONFIGCOLUMN_MOMENTUM2,           //大弹丸热量上限
        TROOPSCONFIGCOLUMN_COOLINGTIME2,        //大弹丸冷却值
        TROOPSCONFIGCOLUMN_KILLEXP,             //被击杀提供的经验
        TROOPSCONFIGCOLUMN_UPGRADEEXP,          //升级所需经验，-1为满级
        TROOPSCONFIGCOLUMN_PERMISSIONEXP,       //每分钟增加的经验
        TROOPSCONFIGCOLUMN_RESURGEENCETIME,     //复活时间
        TROOPSCONFIGCOLUMN_DESCRIPTION,         //描述
        TROOPSCONFIGCOLUMN_PACIFICSKILL,        //被动技能，buffKey以';'分隔
    }

    /// <summary>
    /// Robot type numbers as RobotFactory registers them. Infantry to mainframe are the rows of
    /// RobotModuleConfig.csv in order; the base has its own number and uses the mainframe row.
    /// </summary>
    public enum ENU_ROBOT_TYPE
    {
        ROBOTTYPE_INFANTRY = 1,
        ROBOTTYPE_MAINFRAME = 6,
        ROBOTTYPE_BASE = 128,
    }
}
