/*
 * Gives the raw byte layouts for one robot's baseline stats and for the start-of-match
 * configuration table: damage values, power limits, and shooter-speed, heat and fire-rate limits.
 * Every struct here uses sequential layout with Pack = 1. When marshalled, fields sit in
 * declaration order with no padding, so the byte image is the plain sum of the field sizes.
 * GameLimit embeds three-element arrays of ShooterLimit, HeatLimit and ShooterFreqLimit.
 * RobotInitCfgTab nests HealthCalc and GameLimit, so resizing any inner struct shifts every later
 * offset in the structs that contain it.
 */
using System;
using System.Runtime.InteropServices;

namespace DrateLio.Protocol
{   
    /// <summary>
    /// Marshals to 73 bytes: a 2-byte userid, three single bytes, then seventeen 4-byte fields.
    /// Because of Pack = 1, cpuID starts at offset 5 with no alignment padding before it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RobotBaseDataSync
    {
        //基准值
        public UInt16 userid; //Td
        public Byte id;
        public Byte type;
        public byte level;
        public uint cpuID;
        public Int32 fixHp;//基础最大血量 直接从json中读 没有应该就为0或者空
        public float fixPower;//基础最大功率 直接从json中读 没有应该就为0或者空
        public float fixSmallSpeed;//基础最大小弹丸发射速度 直接从json中读 没有应该就为0或者空
        public float fixSmallFreq;//基础最大小弹丸频率 直接从json中读 没有应该就为0或者空
        public float fixSmallHeatEnergy;//基础小弹丸热量储存上限 直接从json中读 没有应该就为0或者空
        public float fixSmallHeatEnergyCoolRate;//基础小弹丸散热速率 直接从json中读 没有应该就为0或者空
        public float fixBigSpeed;//最大小弹丸发射速度，2020.03.26为了增加需求 
        public float fixBigFreq;
        public float fixBigHeatEnergy;//基础大弹丸热量储存上限 直接从json中读 没有应该就为0或者空
        public float fixBigHeatEnergyCoolRate;//基础大弹丸散热速率 直接从json中读 没有应该就为0或者空
        public float expOffer;
        public float curExpAddRate;
        public int curRebornCD;
        public float fixExpUpgradeNeed;//基础升级需求 直接从json中读 没有应该就为0或者空
        public float fixExpAddRate;//增加比例
        public int fixRebornCD;

    }

    /// <summary>
    /// Five UInt16 fields, 10 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct HealthCalc
    {
        public UInt16 healthPointStart;//起始占比
        public UInt16 healthPointFull;//满充系数
        public UInt16 bulletHurt;//小弹丸伤害
        public UInt16 golfHurt;//大弹丸伤害
        public UInt16 impactHurt;//撞击伤害
    }

    /// <summary>
    /// Marshals to 183 bytes. The three UInt16 fields take 6 and the hurt table takes 12. Then come
    /// 3 × 18 bytes for shooterLimits, 3 × 19 for heatLimits and 3 × 18 for freqLimits, each array
    /// copied inline as a fixed block of SizeConst elements.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GameLimit
    {
        public UInt16 powerThreshold;            //int	功率伤害门限值
        public UInt16 powerBuffer;               //int  最大削减幅度
        public UInt16 powerMaxhurt;				//int  功率上限最大伤害
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public Byte[] powerHurtTab;		        //byte 门限值后的按不同的伤害计数值
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public ShooterLimit[] shooterLimits;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public HeatLimit[] heatLimits;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public ShooterFreqLimit[] freqLimits;
    }

    /// <summary>
    /// 18 bytes: a float, a UInt16 and the 12-byte table. ShooterFreqLimit has the same field sizes
    /// in the same order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ShooterLimit
    {
        public float shooterSpdThreshold;
        public UInt16 shooterSpdMaxHurt;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public Byte[] shooterSpdHurtTab;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct HeatLimit
    {
        public UInt16 heatSpdThreshold;			//发射频率门限值
        public UInt16 heatSpdMaxHurt;			//速度超过限制的功率伤害上限
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public Byte[] heatHurtTab;		        //冷却值门限值后的按不同的伤害计数值
        /// <summary>
        /// heatCDFreq is a single byte, so heatCDStep starts at offset 17 with no padding. That
        /// makes HeatLimit 19 bytes, one more than the other two limit structs.
        /// </summary>
        public Byte heatCDFreq;				//加热计算频率,24小时发射速度连续不超过;
        public UInt16 heatCDStep;				//加热时长
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ShooterFreqLimit
    {
        public float shooterFreqThreshold;			//发射频率门限值
        public UInt16 shooterFreqMaxHurt;			//速度超过限制的功率伤害上限
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public Byte[] shooterFreqHurtTab;		        //冷却值门限值后的按不同的伤害计数值
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RobotInitCfgTab
    {
        public byte color;
        public MoudleNum moudleNum;
        public HealthCalc healthCalc;
        public GameLimit gameLimit;
    }
}
