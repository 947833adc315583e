/*
 * Converts marshalable objects to and from their raw byte image with Marshal, and reads and writes
 * bit fields inside byte, UInt16 and UInt32 values. The types after ProtoManager are message
 * layouts with sequential Pack = 1 layout, so the byte image is their fields in declared order
 * with no padding, and properties are not part of that image. Many of them keep packed flags in a
 * byte or UInt16 field and expose each flag through a property that calls the bit helpers with a
 * fixed index and length. Instance creates one ProtoManager lazily, though every helper is static.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;

public class ProtoManager
{
    static ProtoManager m_instance;

    ProtoManager()
    {
    }

    public static ProtoManager Instance
    {
        get {
            if (m_instance == null)
                m_instance = new ProtoManager();
            return m_instance;
        }
    }

    /// <summary>
    /// Allocates unmanaged memory of the marshaled size, marshals the object into it, copies that
    /// into a new array and frees the memory; a null object gives null. For example a main_buff_t
    /// gives a 17-byte array and a SupplyStateReport a 10-byte one.
    /// </summary>
    public static byte[] StructToBytes(object structObj)
    {
        if (structObj == null)
            return null;

        int size = Marshal.SizeOf(structObj);
        byte[] bytes = new byte[size];

        IntPtr structPointer = Marshal.AllocHGlobal(size);
        // fDeleteOld is false because the block comes fresh from AllocHGlobal and holds nothing to
        // release.
        Marshal.StructureToPtr(structObj, structPointer, false);
        Marshal.Copy(structPointer, bytes, 0, size);
        Marshal.FreeHGlobal(structPointer);
        return bytes;
    }

    //startIndex是字节索引起始地址
    public static object BytesToStruct(byte[] bytes, int startIndex, Type type)
    {
        // Reads Marshal.SizeOf(type) bytes from startIndex and marshals them into a new object of
        // that type, boxed for structs. Returns null when fewer bytes remain: a 10-byte array with
        // startIndex 4 leaves 6 bytes, too few for a 10-byte SupplyStateReport. Bytes after the
        // object are ignored.
        int size = Marshal.SizeOf(type);
        if (size > bytes.Length - startIndex)
            return null;

        IntPtr structPointer = Marshal.AllocHGlobal(size);
        Marshal.Copy(bytes, startIndex, structPointer, size);
        object obj = Marshal.PtrToStructure(structPointer, type);
        Marshal.FreeHGlobal(structPointer);
        return obj;
    }

    /// <summary>
    /// These give the marshaled size of each header type, which is the offset where a body starts
    /// when the header sits at offset 0, usable as startIndex in BytesToStruct.
    /// </summary>
    public static int GetPCHeaderLen()
    {
        return Marshal.SizeOf(typeof(ProtoClientHeader));
    }

    public static int GetV3HeaderLen()
    {
        return Marshal.SizeOf(typeof(ProtoV3Header));
    }

    public static int GetV1HeaderLen()
    {
        return Marshal.SizeOf(typeof(ProtoV1Header));
    }

    //消息解析
    public static byte GetBitValue(byte srcValue, byte bitIndex, byte bitLen)
    {
        // Builds a mask of bitLen ones, shifts the source right by bitIndex and masks it. Example:
        // 0xA5 with bitIndex 4 and bitLen 4 gives mask 0x0F, and (0xA5 >> 4) & 0x0F = 0x0A. A
        // bitLen of 0 or less leaves the loop unrun, so the mask is one bit wide, as for bitLen 1.
        byte bitMask = 0x01;
        for (int i = 0; i < bitLen - 1; ++i)
            bitMask = (byte)((bitMask << 1) + 1);
        return (byte)((srcValue >> bitIndex) & bitMask);
    }

    /// <summary>
    /// Clears the field by ANDing with the inverted, shifted mask, then ORs in setValue shifted to
    /// bitIndex. setValue is not masked, so it must fit in bitLen bits or its extra bits land in
    /// the fields above. Example: 0x3C with setValue 5, bitIndex 0 and bitLen 4: mask 0x0F becomes
    /// 0xF0, 0x3C &amp; 0xF0 = 0x30, and 0x30 | 0x05 = 0x35.
    /// </summary>
    public static void SetBitValue(ref byte srcValue, byte setValue, byte bitIndex, byte bitLen)
    {
        byte bitMask = 0x01;
        for (int i = 0; i < bitLen - 1; ++i)
            bitMask = (byte)((bitMask << 1) + 1);
        bitMask = (byte)~ (bitMask << bitIndex); //revert

        srcValue = (byte)((srcValue & bitMask) | (setValue << bitIndex));
    }

    /// <summary>
    /// Throws when the field would run past bit 15. Otherwise it shifts the field's top bit up to
    /// bit 15 and drops everything above bit 15, which is needed because the shift is done in int.
    /// It then shifts right by shift + bitIndex so the field lands at bit 0. Example: 0x0100 with
    /// bitIndex 8 and bitLen 1: shift is 7, 0x0100 &lt;&lt; 7 = 0x8000, and 0x8000 &gt;&gt; 15 = 1.
    /// </summary>
    public static UInt16 GetBitValueFromUInt16(UInt16 srcValue, byte bitIndex, byte bitLen)
    {
        if (bitIndex + bitLen > 16)
        {
            throw new System.Exception("GetBitValueFromUInt16: Error");
        }

        UInt16 dstValue = srcValue;
        int shift = 16 - (bitIndex + bitLen);
        int temp = dstValue << shift;
        temp = temp & 0x0ffff;
        UInt16 retValue = Convert.ToUInt16((temp >> (shift + bitIndex)));
        return retValue;
    }

    /// <summary>
    /// Same clear-and-OR steps as SetBitValue on 16 bits, and setValue must fit in bitLen bits.
    /// Example: setting bit 8 of 0x0000 to 1 uses mask 0x0100, inverted to 0xFEFF, and gives
    /// 0x0100.
    /// </summary>
    public static void SetBitValueFromUInt16(ref UInt16 srcValue, UInt16 setValue, byte bitIndex, byte bitLen)
    {
        UInt16 bitMask = 0x01;
        for (int i = 0; i < bitLen - 1; ++i)
            bitMask = (UInt16)((bitMask << 1) + 1);
        bitMask = (UInt16)~(bitMask << bitIndex); //revert
        srcValue = (UInt16)((srcValue & bitMask) | (setValue << bitIndex));
    }

    /// <summary>
    /// Same scheme as the UInt16 version on 32 bits, with the shift done in UInt32 so bits past 31
    /// fall off by themselves. Example: 0xF0000000 with bitIndex 28 and bitLen 4: shift is 0, and
    /// 0xF0000000 &gt;&gt; 28 = 0xF.
    /// </summary>
    public static UInt32 GetBitValueFromUInt32(UInt32 srcValue, byte bitIndex, byte bitLen)
    {
        if (bitIndex + bitLen > 32)
        {
            throw new System.Exception("GetBitValueFromUInt32: Error");
        }

        UInt32 dstValue = srcValue;
        int shift = 32 - (bitIndex + bitLen);
        UInt32 temp = dstValue << shift;
        temp = temp & 0xffffffff;
        UInt32 retValue = Convert.ToUInt32((temp >> (shift + bitIndex)));
        return retValue;
    }

    /// <summary>
    /// Same clear-and-OR steps on 32 bits, and setValue must fit in bitLen bits.
    /// </summary>
    public static void SetBitValueFromUInt32(ref UInt32 srcValue, UInt32 setValue, byte bitIndex, byte bitLen)
    {
        UInt32 bitMask = 0x01;
        for (int i = 0; i < bitLen - 1; ++i)
            bitMask = (UInt32)((bitMask << 1) + 1);
        bitMask = (UInt32)~(bitMask << bitIndex); //revert
        srcValue = (srcValue & bitMask) | (setValue << bitIndex);
    }
}

public class ATTACKRUNE_STATUS
{
    public const byte Disable = 0;
    public const byte Available = 1;
    public const byte Activating = 2;
    public const byte Achieved = 3;
}

/// <summary>
/// Marshals to 17 bytes: the 6-byte downlink part, the 4-byte uplink part, two UInt16 countdowns,
/// one byte holding two team ids, and two rate bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] //不能有指针：IP=>CLIENT
public struct main_buff_t
{
    /// <summary>
    /// down_data and up_data are fields, so buff.down_data.status = 3 writes into buff itself when
    /// buff is a variable; on a copy it changes only the copy.
    /// </summary>
    public tMainBuffDownLinkData down_data;
    public tMainBuffUpLinkData up_data;

    //host add
    public UInt16 old_buff_countdown;
    public UInt16 new_buff_countdown;
    /// <summary>
    /// Holds old_buff_team_id in bits 0 to 3 and new_buff_team_id in bits 4 to 7. Each id must stay
    /// within 0 to 15 because the setter ORs the value in unmasked.
    /// </summary>
    Byte innerData1;
    public byte old_buff_team_id
    {
        get { return ProtoManager.GetBitValue(innerData1, 0, 4); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 0, 4); }
    }
    public byte new_buff_team_id
    {
        get { return ProtoManager.GetBitValue(innerData1, 4, 4); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 4, 4); }
    }
    public byte r_extra_harm_rate;
    public byte b_extra_harm_rate;
}

/// <summary>
/// 6 bytes: the status and robotID nibbles share innerData1 at offset 0, followed by three single
/// bytes and the UInt16 remainTime at offset 4.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] //不能有指针：IP=>CLIENT
public struct tMainBuffDownLinkData
{
    Byte innerData1;
    public byte status     
    {
        get { return ProtoManager.GetBitValue(innerData1, 0, 4); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 0, 4); }
    }

    public byte robotID 
    {
        get { return ProtoManager.GetBitValue(innerData1, 4, 4); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 4, 4); }
    }

    public byte switchtime;
    public byte reset;
    public byte version;   
    public UInt16 remainTime;     
}

/// <summary>
/// 4 bytes, one per innerData field, each split into a low nibble in bits 0 to 3 and a high nibble
/// in bits 4 to 7: random0 to random4, reserved0, round and beHit, in declared order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] //不能有指针：IP=>CLIENT
public struct tMainBuffUpLinkData
{
    Byte innerData1;
    public byte random0     
    {
        get { return ProtoManager.GetBitValue(innerData1, 0, 4); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 0, 4); }
    }

    public byte random1
    {
        get { return ProtoManager.GetBitValue(innerData1, 4, 4); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 4, 4); }
    }

    Byte innerData2;
    public byte random2     
    {
        get { return ProtoManager.GetBitValue(innerData2, 0, 4); }
        set { ProtoManager.SetBitValue(ref innerData2, value, 0, 4); }
    }

    public byte random3
    {
        get { return ProtoManager.GetBitValue(innerData2, 4, 4); }
        set { ProtoManager.SetBitValue(ref innerData2, value, 4, 4); }
    }

    Byte innerData3;
    public byte random4     
    {
        get { return ProtoManager.GetBitValue(innerData3, 0, 4); }
        set { ProtoManager.SetBitValue(ref innerData3, value, 0, 4); }
    }

    public byte reserved0
    {
        get { return ProtoManager.GetBitValue(innerData3, 4, 4); }
        set { ProtoManager.SetBitValue(ref innerData3, value, 4, 4); }
    }

    Byte innerData4;
    public byte round     
    {
        get { return ProtoManager.GetBitValue(innerData4, 0, 4); }
        set { ProtoManager.SetBitValue(ref innerData4, value, 0, 4); }
    }
    public byte beHit
    {
        get { return ProtoManager.GetBitValue(innerData4, 4, 4); }
        set { ProtoManager.SetBitValue(ref innerData4, value, 4, 4); }
    }
}


/// <summary>
/// 8 bytes: state, the error flag byte, the UInt16 rotate_deg and the float rotate_speed. In the
/// flag byte armor_0 to armor_4 are bits 0 to 4 and reserve is bits 5 and 6; bit 7 has no property.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] //不能有指针：IP=>CLIENT
public struct energy_state_upload_t
{
    public byte state;
    Byte inner_error_state;
    public byte armor_0
    {
        get { return ProtoManager.GetBitValue(inner_error_state, 0, 1); }
        set { ProtoManager.SetBitValue(ref inner_error_state, value, 0, 1); }
    }

    public byte armor_1
    {
        get { return ProtoManager.GetBitValue(inner_error_state, 1, 1); }
        set { ProtoManager.SetBitValue(ref inner_error_state, value, 1, 1); }
    }

    public byte armor_2
    {
        get { return ProtoManager.GetBitValue(inner_error_state, 2, 1); }
        set { ProtoManager.SetBitValue(ref inner_error_state, value, 2, 1); }
    }

    public byte armor_3
    {
        get { return ProtoManager.GetBitValue(inner_error_state, 3, 1); }
        set { ProtoManager.SetBitValue(ref inner_error_state, value, 3, 1); }
    }

    public byte armor_4
    {
        get { return ProtoManager.GetBitValue(inner_error_state, 4, 1); }
        set { ProtoManager.SetBitValue(ref inner_error_state, value, 4, 1); }
    }

    public byte reserve
    {
        get { return ProtoManager.GetBitValue(inner_error_state, 5, 2); }
        set { ProtoManager.SetBitValue(ref inner_error_state, value, 5, 2); }
    }
    public UInt16 rotate_deg;
    public float rotate_speed;
}


//补弹
[StructLayout(LayoutKind.Sequential, Pack = 1)] //不能有指针：IP=>CLIENT
public struct tMagazineDownLinkData
{
    /// <summary>
    /// 5 bytes: status is bit 0 and reserved0 bits 1 to 7 of innerData1, followed by two UInt16
    /// counts.
    /// </summary>
    Byte innerData1;
    public byte status     
    {
        get { return ProtoManager.GetBitValue(innerData1, 0, 1); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 0, 1); }
    }
    public byte reserved0
    {
        get { return ProtoManager.GetBitValue(innerData1, 1, 7); }
        set { ProtoManager.SetBitValue(ref innerData1, value, 1, 7); }
    }

    public UInt16 apped_bullets;
    public UInt16 push_bullets;
}


/// <summary>
/// A class with sequential layout marshals like a struct: 3 bytes, the UInt16 then the byte.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] //监听后2填弹状态：REQ
public class SetSupplyStateReq
{
    public UInt16 reportTime;
    public byte reportReq = 0;
}

/// <summary>
/// 10 bytes. state holds IsInit in bit 0, IsReloading in bit 1, IsShutdowm in bit 2, FailState in
/// bits 3 and 4, and Resver_1 in bits 5 to 7. fail_state holds BulletGear0, BulletGear1,
/// Loadselector0, Box0, Box1, Box2, Relase and Scales in bits 0 to 7, one bit each.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] //监听后2填弹状态：ANSWER
public class SupplyStateReport
{
    //host add
    public byte state;//联合体，做此处理 bit0~3、IsInit;bit1~3、IsReloading;bit2~3、IsShutdowm;bit3~2、FailState;bit5~3Resver_1;
    public byte fail_state;//联合体，做此处理 fail_state:bit0~3、bulletGear[0];bit1~3、bulletGear[1];bit2~4、decelerationEleLoadSelect;bit3~7、decelerationEleBox[0]...bit6~8、decelerationEleRelase;bit7~8、decelerationEleScales;
    public byte box_remainingNum;//会有空仓
    public byte box_readyNum;
    public byte box_freedNum;
    public byte isInFreed;//会有空仓
    public UInt32 bullet_leakNum;

    public byte IsInit
    {
        get { return ProtoManager.GetBitValue(state, 0, 1); }
        set { ProtoManager.SetBitValue(ref state, value, 0, 1); }
    }
    public byte IsReloading
    {
        get { return ProtoManager.GetBitValue(state, 1, 1); }
        set { ProtoManager.SetBitValue(ref state, value, 1, 1); }
    }

    public byte IsShutdowm
    {
        get { return ProtoManager.GetBitValue(state, 2, 1); }
        set { ProtoManager.SetBitValue(ref state, value, 2, 1); }
    }
    public byte FailState
    {
        get { return ProtoManager.GetBitValue(state, 3, 2); }
        set { ProtoManager.SetBitValue(ref state, value, 3, 2); }
    }
    public byte Resver_1
    {
        get { return ProtoManager.GetBitValue(state, 5, 3); }
        set { ProtoManager.SetBitValue(ref state, value, 5, 3); }
    }

    public byte BulletGear0
    {
        get { return ProtoManager.GetBitValue(fail_state, 0, 1); }
        set { ProtoManager.SetBitValue(ref fail_state, value, 0, 1); }
    }
    public byte BulletGear1
    {
        get { return ProtoManager.GetBitValue(fail_state, 1, 1); }
        set { ProtoManager.SetBitValue(ref fail_state, value, 1, 1); }
    }
    public byte Loadselector0
    {
        get { return ProtoManager.GetBitValue(fail_state, 2, 1); }
        set { ProtoManager.SetBitValue(ref fail_state, value, 2, 1); }
    }
    public byte Box0
    {
        get { return ProtoManager.GetBitValue(fail_state, 3, 1); }
        set { ProtoManager.SetBitValue(ref fail_state, value, 3, 1); }
    }
    public byte Box1
    {
        get { return ProtoManager.GetBitValue(fail_state, 4, 1); }
        set { ProtoManager.SetBitValue(ref fail_state, value, 4, 1); }
    }

    public byte Box2
    {
        get { return ProtoManager.GetBitValue(fail_state, 5, 1); }
        set { ProtoManager.SetBitValue(ref fail_state, value, 5, 1); }
    }
    public byte Relase
    {
        get { return ProtoManager.GetBitValue(fail_state, 6, 1); }
        set { ProtoManager.SetBitValue(ref fail_state, value, 6, 1); }
    }

    public byte Scales
    {
        get { return ProtoManager.GetBitValue(fail_state, 7, 1); }
        set { ProtoManager.SetBitValue(ref fail_state, value, 7, 1); }
    }
}

/// <summary>
/// Like the other request and answer classes here, every field is a byte starting at 0, so the
/// marshaled size equals the field count, 2 in this case.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] //下位机 上位机 请求补弹  用于监听并且控制补弹机构的执行：REQ
public class SupplyReloadReq
{
    public byte reloadEnable = 0;
    public byte boxReloadNum = 0;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)] //监听后反馈给上位机,用于监听并且控制补弹机构的执行：ANSWER
public class SupplyReloadAck
{
    public byte isAccept = 0;
    public byte isReloading = 0;
    public byte boxReloadNum = 0;
    public byte boxNeedReload = 0;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)] //监听并且控制分弹机构的执行 : REQ
public class SupplyFreedReq
{
    public byte boxFreedNum = 0;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)] //监听并且控制分弹机构的执行 : ANSWER
public class SupplyFreedAck
{
    public byte isAccept = 0;
    public byte boxFreedNum = 0;
    public byte boxReadyNum = 0;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)] //控制对准盒子出弹机构 : REQ
public class SupplyExportReq
{
    public byte exportEnable = 0;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)] //控制对准盒子出弹机构 : ANSWER
public class SupplyExportAck
{
    public byte lastState = 0;
    public byte nowState = 0;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)] //清除刻度 : REQ
public class SupplyClearScaleReq
{
}

[StructLayout(LayoutKind.Sequential, Pack = 1)] //清除刻度 : ANSWER
public class SupplyClearScaleAck
{
}

/// <summary>
/// 4 bytes. innerdata1 holds base_status in bits 0 to 3 and the motor one flags in bits 4, 5 and 6;
/// innerdata2 holds the motor two flags in bits 0 to 2 and the motor three flags in bits 4 to 6.
/// Bit 7 of each byte and bit 3 of innerdata2 have no property, and reserved0 and reserved2 are
/// plain bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] 
public struct baseShellStatus
{
    public byte innerdata1;
    public byte innerdata2;
    public byte reserved0;
    public byte reserved2;
    public byte base_status
    {
        get { return ProtoManager.GetBitValue(innerdata1, 0, 4); }
        set { ProtoManager.SetBitValue(ref innerdata1, value, 0, 4); }
    }
    public byte base_moto_one_status
    {
        get { return ProtoManager.GetBitValue(innerdata1, 4, 1); }
        set { ProtoManager.SetBitValue(ref innerdata1, value, 4, 1); }
    }
    public byte base_moto_one_block_status
    {
        get { return ProtoManager.GetBitValue(innerdata1, 5, 1); }
        set { ProtoManager.SetBitValue(ref innerdata1, value, 5, 1); }
    }
    public byte base_moto_one_online_status
    {
        get { return ProtoManager.GetBitValue(innerdata1, 6, 1); }
        set { ProtoManager.SetBitValue(ref innerdata1, value, 6, 1); }
    }
    public byte base_moto_two_status
    {
        get { return ProtoManager.GetBitValue(innerdata2, 0, 1); }
        set { ProtoManager.SetBitValue(ref innerdata2, value, 0, 1); }
    }
    public byte base_moto_two_block_status
    {
        get { return ProtoManager.GetBitValue(innerdata2, 1, 1); }
        set { ProtoManager.SetBitValue(ref innerdata2, value, 1, 1); }
    }
    public byte base_moto_two_online_status
    {
        get { return ProtoManager.GetBitValue(innerdata2, 2, 1); }
        set { ProtoManager.SetBitValue(ref innerdata2, value, 2, 1); }
    }
    public byte base_moto_three_status
    {
        get { return ProtoManager.GetBitValue(innerdata2, 4, 1); }
        set { ProtoManager.SetBitValue(ref innerdata2, value, 4, 1); }
    }
    public byte base_moto_three_block_status
    {
        get { return ProtoManager.GetBitValue(innerdata2, 5, 1); }
        set { ProtoManager.SetBitValue(ref innerdata2, value, 5, 1); }
    }
    public byte base_moto_three_online_status
    {
        get { return ProtoManager.GetBitValue(innerdata2, 6, 1); }
        set { ProtoManager.SetBitValue(ref innerdata2, value, 6, 1); }
    }
}	//必须手动sizeof(需要1个字节), 不然默认4字节对齐


[StructLayout(LayoutKind.Sequential, Pack = 1)] //空中机器人机库电控上报 : ANSWER
public class AirplaneParkingAck
{
    public UInt16 reportPeriod;
    public byte ackNow;
}

/// <summary>
/// 3 bytes; errorCode is private but is still marshaled in place, with weight0 to weight3 in bits 0
/// to 3 and wind0 to wind3 in bits 4 to 7.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] //空中机器人机库电控状态 : ANSWER
public class AirplaneParkingStatus
{
    public byte bSystemNormal;
    public byte status;
    byte errorCode;

    public byte weight0
    {
        get { return ProtoManager.GetBitValue(errorCode, 0, 1); }
        set { ProtoManager.SetBitValue(ref errorCode, value, 0, 1); }
    }
    public byte weight1
    {
        get { return ProtoManager.GetBitValue(errorCode, 1, 1); }
        set { ProtoManager.SetBitValue(ref errorCode, value, 1, 1); }
    }
    public byte weight2
    {
        get { return ProtoManager.GetBitValue(errorCode, 2, 1); }
        set { ProtoManager.SetBitValue(ref errorCode, value, 2, 1); }
    }
    public byte weight3
    {
        get { return ProtoManager.GetBitValue(errorCode, 3, 1); }
        set { ProtoManager.SetBitValue(ref errorCode, value, 3, 1); }
    }
    public byte wind0
    {
        get { return ProtoManager.GetBitValue(errorCode, 4, 1); }
        set { ProtoManager.SetBitValue(ref errorCode, value, 4, 1); }
    }
    public byte wind1
    {
        get { return ProtoManager.GetBitValue(errorCode, 5, 1); }
        set { ProtoManager.SetBitValue(ref errorCode, value, 5, 1); }
    }
    public byte wind2
    {
        get { return ProtoManager.GetBitValue(errorCode, 6, 1); }
        set { ProtoManager.SetBitValue(ref errorCode, value, 6, 1); }
    }
    public byte wind3
    {
        get { return ProtoManager.GetBitValue(errorCode, 7, 1); }
        set { ProtoManager.SetBitValue(ref errorCode, value, 7, 1); }
    }
}

/// <summary>
/// 5 bytes: with Pack = 1 the UInt16 state follows error at offset 1 and fail sits at offset 3,
/// with no padding. elevator_0 to elevator_8 map bits 0 to 8 of state and elevatorFail_0 to
/// elevatorFail_8 the same bits of fail; bits 9 to 15 have no property.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] //上位机->底盘舵轮电控: ANSWER
public class ElevatorReport
{
    public byte error;
    //host add
    public UInt16 state;
    public UInt16 fail;
    public UInt16 elevator_0
    {
        get { return ProtoManager.GetBitValueFromUInt16(state, 0, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref state, value, 0, 1); }
    }
    public UInt16 elevator_1
    {
        get { return ProtoManager.GetBitValueFromUInt16(state, 1, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref state, value, 1, 1); }
    }
    public UInt16 elevator_2
    {
        get { return ProtoManager.GetBitValueFromUInt16(state, 2, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref state, value, 2, 1); }
    }
    public UInt16 elevator_3
    {
        get { return ProtoManager.GetBitValueFromUInt16(state, 3, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref state, value, 3, 1); }
    }
    public UInt16 elevator_4
    {
        get { return ProtoManager.GetBitValueFromUInt16(state, 4, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref state, value, 4, 1); }
    }
    public UInt16 elevator_5
    {
        get { return ProtoManager.GetBitValueFromUInt16(state, 5, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref state, value, 5, 1); }
    }
    public UInt16 elevator_6
    {
        get { return ProtoManager.GetBitValueFromUInt16(state, 6, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref state, value, 6, 1); }
    }
    public UInt16 elevator_7
    {
        get { return ProtoManager.GetBitValueFromUInt16(state, 7, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref state, value, 7, 1); }
    }
    public UInt16 elevator_8
    {
        get { return ProtoManager.GetBitValueFromUInt16(state, 8, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref state, value, 8, 1); }
    }

    public UInt16 elevatorFail_0
    {
        get { return ProtoManager.GetBitValueFromUInt16(fail, 0, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref fail, value, 0, 1); }
    }
    public UInt16 elevatorFail_1
    {
        get { return ProtoManager.GetBitValueFromUInt16(fail, 1, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref fail, value, 1, 1); }
    }
    public UInt16 elevatorFail_2
    {
        get { return ProtoManager.GetBitValueFromUInt16(fail, 2, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref fail, value, 2, 1); }
    }
    public UInt16 elevatorFail_3
    {
        get { return ProtoManager.GetBitValueFromUInt16(fail, 3, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref fail, value, 3, 1); }
    }
    public UInt16 elevatorFail_4
    {
        get { return ProtoManager.GetBitValueFromUInt16(fail, 4, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref fail, value, 4, 1); }
    }
    public UInt16 elevatorFail_5
    {
        get { return ProtoManager.GetBitValueFromUInt16(fail, 5, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref fail, value, 5, 1); }
    }
    public UInt16 elevatorFail_6
    {
        get { return ProtoManager.GetBitValueFromUInt16(fail, 6, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref fail, value, 6, 1); }
    }
    public UInt16 elevatorFail_7
    {
        get { return ProtoManager.GetBitValueFromUInt16(fail, 7, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref fail, value, 7, 1); }
    }
    public UInt16 elevatorFail_8
    {
        get { return ProtoManager.GetBitValueFromUInt16(fail, 8, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref fail, value, 8, 1); }
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 1)] //上位机->单个发射机构: REQ
public class ElevatorControl_Single
{
    public byte index;
    public byte control;
}

/// <summary>
/// 2 bytes; elevator_0 to elevator_8 set or read bits 0 to 8 of control, so setting elevator_0 and
/// elevator_8 to 1 on a zero control gives 0x0101.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] //上位机->所有发射机构 : REQ
public class ElevatorControl_All
{
    //host add
    public UInt16 control;
    public UInt16 elevator_0
    {
        get { return ProtoManager.GetBitValueFromUInt16(control, 0, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref control, value, 0, 1); }
    }
    public UInt16 elevator_1
    {
        get { return ProtoManager.GetBitValueFromUInt16(control, 1, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref control, value, 1, 1); }
    }
    public UInt16 elevator_2
    {
        get { return ProtoManager.GetBitValueFromUInt16(control, 2, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref control, value, 2, 1); }
    }
    public UInt16 elevator_3
    {
        get { return ProtoManager.GetBitValueFromUInt16(control, 3, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref control, value, 3, 1); }
    }
    public UInt16 elevator_4
    {
        get { return ProtoManager.GetBitValueFromUInt16(control, 4, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref control, value, 4, 1); }
    }
    public UInt16 elevator_5
    {
        get { return ProtoManager.GetBitValueFromUInt16(control, 5, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref control, value, 5, 1); }
    }
    public UInt16 elevator_6
    {
        get { return ProtoManager.GetBitValueFromUInt16(control, 6, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref control, value, 6, 1); }
    }
    public UInt16 elevator_7
    {
        get { return ProtoManager.GetBitValueFromUInt16(control, 7, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref control, value, 7, 1); }
    }
    public UInt16 elevator_8
    {
        get { return ProtoManager.GetBitValueFromUInt16(control, 8, 1); }
        set { ProtoManager.SetBitValueFromUInt16(ref control, value, 8, 1); }
    }
}

[StructLayout(LayoutKind.Sequential, Pack = 1)] //上位机->所有发射机构货仓情况: NOTIFY
public class ElevatorNotify
{
    /// <summary>
    /// ByValArray with SizeConst 9 places the array inline as 9 bytes, so the class marshals to 9
    /// bytes and BytesToStruct reads exactly 9.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
    public byte[] state;
}


[StructLayout(LayoutKind.Sequential, Pack = 1)] //上位机电梯控制: REQ
public class LiftControlReq
{
    public byte cmd;
}

/// <summary>
/// 3 bytes in declared order, error, ctrlType and state; FlycatReport below has the same layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)] //上位机电梯控制情况: ANSWER
public class LiftReport
{
    public byte error;
    public byte ctrlType;
    public byte state;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)] //上位机飞坡控制: REQ
public class FlycatControlReq
{
    public byte cmd;
}

[StructLayout(LayoutKind.Sequential, Pack = 1)] //上位机飞坡控制情况: ANSWER
public class FlycatReport
{
    public byte error;
    public byte ctrlType;
    public byte state;
}
