using System.Collections.Generic;
public class RobotData
{
    public int userid;
    public int id;
    public int type;
    public int level;
    public int warningCredit;
    public int fixHp;
    public int curhp;
    public float voltage;//电压
    public float current;//电流
    public byte rssi;//信号强度    
    public uint cpuID;

    public float fixPower;//功率
    public float curPower;//功率
    public float cachePower;//缓存功率
    public float cachePowerThreshlod;//缓存功率阈值

    public float fixSmallSpeed; //最大射速
    public float curSmallSpeed; //弹丸射速    
    public float fixSmallFreq;//最大射频
    public float curSmallFreq;//弹丸射频

    public float fixSmallHeatEnergy;//最大17mm的热量能量
    public float curSmallHeatEnergy;//17mm的热量能量
    public float fixSmallHeatEnergyCoolRate;//最大17mm热量能量的冷却速度
    public float curSmallHeatEnergyCoolRate;//17mm热量能量的冷却速度

    public float fixBigSpeed; //最大速射速
    public float curBigSpeed; //弹丸射速    
    public float fixBigFreq;//最大射频
    public float curBigFreq;//弹丸射频

    public float fixBigHeatEnergy;//最大42mm的热量能量
    public float curBigHeatEnergy;//42mm的热量能量
    public float fixBigHeatEnergyCoolRate;//最大42mm热量能量的冷却速度
    public float curBigHeatEnergyCoolRate;//42mm热量能量的冷却速度

    public float expOffer;//提供的经验
    public float fixExpUpgradeNeed;//升级需要的经验
    public float curExp;//当前的经验
    public float fixExpAddRate;
    public float curExpAddRate;
    public int fixRebornCD;//复活CD时间需要的符合计算公式的最大CD
    public int curRebornCD; //当前的死亡倒计时

    public bool wifiModule;
    /// <summary>
    /// Starts true unlike the other flags, which default to false.
    /// </summary>
    public bool RebornRFID = true;
    public byte rfidNum;
    public bool rfid0;//0号rfid
    public bool rfid1;//1号rfid
    public byte bloodNum;
    public bool blood0;//0号bled
    public bool blood1;//1号bled
    public bool blood2;//限制发弹用的
    public byte shooterDetectNum;
    public bool shooterDetect0;//枪口朝向 0 
    public bool shooterDetect1;//枪口朝向 1
    public bool shooterDetect2;//枪口朝向 3
    public byte uwbNum;
    public bool uwb;//定位
    public byte strikeNum;
    public bool strike0;//打击 0
    public bool strike1;//打击 1
    public bool strike2;//打击 2
    public bool strike3;//打击 3
    public bool strike4;//打击4
    public bool strike5;
    public bool strike6;
    public bool strike7;
    public bool strike8;
    public bool strike9;
    public byte cameraNum;
    public bool camera;

    public float x;//机器人位置
    public float y;
    public float z;
    public float compass;//朝向
    public byte anchor_mask;//基站接收掩码

    public byte wifi_en;//warning 等级
    public RobotStatus robotStatus = new RobotStatus();

    public List<int> buffIdList = new List<int>();
    public int byAttackTotal;
    public bool bBuffModify;    
    public float customData1;
    public float customData2;
    public float customData3;
    public hp_change_detail_val RTSHpChangeVal;
    public byte murderId;
    public float remaindReviveTime;
    /// <summary>
    /// Eight fixed slots; entries start null until filled.
    /// </summary>
    public BuffItem[] buffSlots = new BuffItem[8];
}

public class RobotStatus
{
    public bool connState;       //连接判断
    public bool joinState;       //是否参加比赛       
    public bool survivalState;   //生存状态

    /// <summary>
    /// Sub-state of death; the comment below lists the flags by the state they belong to.
    /// </summary>
    public int  deathSubState; //死亡细分状态
    /* wifiWeak-> 弱连接 ;[WiFi状态]
     * moduleOnline->离线； [WiFi状态]
     * idConflict->ID 冲突；[WiFi状态]
     *
     * [死亡状态] levelI->死亡状态 
     * batteryLow ->电量低
     * idConflict ->ID 冲突
     * moduleOnline ->离线
     */
    public bool wifiWeak;
    public bool moduleOnline;
    public bool batteryLow;    
    public bool idConflict;    
}
