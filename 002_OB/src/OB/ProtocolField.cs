/*
 * Defines fixed binary layouts for robot, status, magazine, rune and timing records, plus protobuf
 * enums for buffs, game status and bullet types. Each struct uses sequential layout with one-byte
 * packing, so its fields sit back to back in declaration order with no padding, and the marshaller
 * can copy it to or from a raw byte buffer. robot_status_t nests system_status_t and gps_data_t by
 * value, so any field added to either one shifts every later offset in robot_status_t. The enums
 * record their protobuf names in OriginalName attributes, which protobuf reflection uses to map
 * wire names to C# members.
 */
using System.Runtime.InteropServices;
using Google.Protobuf;
using pr = global::Google.Protobuf.Reflection;

/// <summary>
/// Pack = 1 removes padding, so this struct marshals to 39 bytes: 4+4+1 for the hp fields and
/// level, 4 for lightEffectMask at the unaligned offset 9, then three inline arrays of 8 bytes each
/// and a final 2-byte ushort.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct robot_data_sync
{
    public int curhp;
    public int maxhp;
    public byte level;

    public uint lightEffectMask;
    
    /// <summary>
    /// The marshaller stores each of these arrays inline as exactly two floats rather than as a
    /// pointer. Reading a buffer into the struct allocates a new two-element array for each one.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public float[] shooter_heat;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public float[] shooterHeatThres;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public float[] curHeatCool;

    public ushort guardstatus;
}


[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct robot_property_t
{
    public byte type;
    public byte id;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct robot_status_t
{
    /// <summary>
    /// Because nothing is padded, the 2-byte hp is followed directly by voltage at offset 2. The
    /// four floats and rssi together bring hwID to offset 19.
    /// </summary>
    public ushort hp;
    public float voltage;
    public float current;
    public float chassisPower;
    public float powerBuffer;
    public byte rssi;

    public uint hwID;
    /// <summary>
    /// The status is embedded inline, so its 23 bytes start at offset 23, and gps follows right
    /// after them.
    /// </summary>
    public system_status_t status;
    public gps_data_t gps;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct syncTimeInfo
{
    /// <summary>
    /// The struct is 16 bytes: two unsigned 64-bit values laid end to end.
    /// </summary>
    public ulong recv_timestamp;
    public ulong trans_timestamp;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct system_status_t
{
    public byte power;
    public byte rfid0;
    public byte rfid1;
    public byte camera;
    public byte blood0;
    public byte blood1;

    public byte shooterDetect0;
    public byte shooterDetect1;
    public byte shooterDetect2;

    public byte uwb;
    public byte armor0;
    public byte armor1;
    public byte armor2;
    public byte armor3;
    public byte armor4;
    public byte armor5;
    public byte armor6;
    public byte armor7;
    public byte armor8;
    public byte armor9;
    /// <summary>
    /// The three reserved bytes follow 20 single-byte flags (power, two rfid, camera, two blood,
    /// three shooterDetect, uwb and ten armor), which makes the struct 23 bytes.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    public byte[] reserved;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tMagazineUpLinkData
{
    /// <summary>
    /// Together with status and resvered1, the struct is 4 bytes long.
    /// </summary>
    public ushort bullets;
    public byte status;
    public byte resvered1;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tMagazineUpStatus
{
    public ushort priManazineStatus;
    public ushort subManazineStatus;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tRobotOnAttackRuneRFID
{
    public byte AttackBuffID;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct tTimeCounterLinkData
{
    public ushort gameProgress;
    /// <summary>
    /// passtime starts at offset 2, directly after gameProgress, which makes the struct 6 bytes.
    /// </summary>
    public float passtime;
}

namespace OB
{
    #region Enums
    /// <summary>
    /// BUFF配置
    /// </summary>
    public enum BuffId {
      /// <summary>
      /// Zero is the invalid value, and it is also the value proto3 uses for an unset enum field.
      /// </summary>
      [pr::OriginalName("INVALID_BUFF_ID")] InvalidBuffId = 0,
      /// <summary>
      /// 定点补给区回血百分比
      /// </summary>
      [pr::OriginalName("ADD_HP_CONT_PCT_BUFF1")] AddHpContPctBuff1 = 1,
      /// <summary>
      /// 恢复buff 回血百分比
      /// </summary>
      [pr::OriginalName("RESTORE_PCT_BUFF2")] RestorePctBuff2 = 2,
      /// <summary>
      /// 基地回血百分比
      /// </summary>
      [pr::OriginalName("ADD_HP_CONT_PCT_BUFF3")] AddHpContPctBuff3 = 3,
      /// <summary>
      /// 高地伤害减少百分比
      /// </summary>
      [pr::OriginalName("SUB_AD_PCT_BUFF4")] SubAdPctBuff4 = 4,
      /// <summary>
      /// 小符开启增幅
      /// </summary>
      [pr::OriginalName("INCINCIBLE_BUFF5")] IncincibleBuff5 = 5,
      /// <summary>
      /// 小符开启不增幅
      /// </summary>
      [pr::OriginalName("SUB_DEF_DEBUFF6")] SubDefDebuff6 = 6,
      /// <summary>
      /// 小符未开启增幅
      /// </summary>
      [pr::OriginalName("SUB_DEF_DEBUFF7")] SubDefDebuff7 = 7,
      /// <summary>
      /// 大符开启增幅
      /// </summary>
      [pr::OriginalName("BIG_RUNE_BUFF8")] BigRuneBuff8 = 8,
      /// <summary>
      /// 大符开启不增幅
      /// </summary>
      [pr::OriginalName("BIG_RUNE_BUFF9")] BigRuneBuff9 = 9,
      /// <summary>
      /// 热量冷却倍率百分比
      /// </summary>
      [pr::OriginalName("ACC_COOL_RATE_PCT_BUFF10")] AccCoolRatePctBuff10 = 10,
      /// <summary>
      /// 死亡惩罚减少比秒数
      /// </summary>
      [pr::OriginalName("DEATH_DURATION_BUFF11")] DeathDurationBuff11 = 11,
      /// <summary>
      /// 破坏狙击点 - 小符开启增幅
      /// </summary>
      [pr::OriginalName("INCINCIBLE_BUFF12")] IncincibleBuff12 = 12,
      [pr::OriginalName("SUB_AD_PCT_BUFF13")] SubAdPctBuff13 = 13,
      [pr::OriginalName("ICRA_BIG_RUNE_BUFF14")] IcraBigRuneBuff14 = 14,
      [pr::OriginalName("ICRA_SUB_DEF_DEBUFF15")] IcraSubDefDebuff15 = 15,
      [pr::OriginalName("GIDDY_BUFF16")] GiddyBuff16 = 16,
      /// <summary>
      /// 占领狙击点 - 小符开启增幅
      /// </summary>
      [pr::OriginalName("INCINCIBLE_BUFF17")] IncincibleBuff17 = 17,
      [pr::OriginalName("SUB_AD_PCT_BUFF18")] SubAdPctBuff18 = 18,
      /// <summary>
      /// 占领功能高地 - 小符开启增幅
      /// </summary>
      [pr::OriginalName("INCINCIBLE_BUFF19")] IncincibleBuff19 = 19,
      [pr::OriginalName("SUB_AD_PCT_BUFF20")] SubAdPctBuff20 = 20,
    }

    /// <summary>
    /// 游戏状态枚举
    /// </summary>
    public enum GameStatus {
      /// <summary>
      /// As with BuffId, zero marks a status that is unset or invalid.
      /// </summary>
      [pr::OriginalName("INVALID_GAME_STATUS")] InvalidGameStatus = 0,
      /// <summary>
      /// 空闲
      /// </summary>
      [pr::OriginalName("FREE")] Free = 1,
      /// <summary>
      /// 准备
      /// </summary>
      [pr::OriginalName("PREPARE")] Prepare = 2,
      /// <summary>
      /// 开启自检
      /// </summary>
      [pr::OriginalName("SELFCHECK")] Selfcheck = 3,
      /// <summary>
      /// 自检完毕，倒计时中
      /// </summary>
      [pr::OriginalName("FREEZE")] Freeze = 4,
      /// <summary>
      /// 比赛中
      /// </summary>
      [pr::OriginalName("BATTLE")] Battle = 5,
      /// <summary>
      /// 比赛结束，数据校验中
      /// </summary>
      [pr::OriginalName("BATTLE_VALIDATE")] BattleValidate = 6,
      /// <summary>
      /// 比赛结束，数据已确认
      /// </summary>
      [pr::OriginalName("BATTLE_CONFIRM")] BattleConfirm = 7,
      /// <summary>
      /// 暂停，可以继续
      /// </summary>
      [pr::OriginalName("PAUSE")] Pause = 8,
    }

    #endregion

}

namespace SimulatorClientProto {

    #region Enums
    /// <summary>
    /// 子弹类型枚举
    /// </summary>
    public enum BulletType {
      [pr::OriginalName("NONE")] None = 0,
      [pr::OriginalName("BULLET")] Bullet = 1,
      /// <summary>
      /// Small shares the value 1 with Bullet, and Big shares 2 with Golf. PreferredAlias = false
      /// makes protobuf reflection use BULLET and GOLF when it turns these numbers back into names.
      /// </summary>
      [pr::OriginalName("SMALL", PreferredAlias = false)] Small = 1,
      [pr::OriginalName("GOLF")] Golf = 2,
      [pr::OriginalName("BIG", PreferredAlias = false)] Big = 2,
    }

    #endregion

}
