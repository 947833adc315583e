/*
 * Static helpers for the wire format. They convert between byte arrays and sequential-layout
 * protocol structures by copying through unmanaged memory with Marshal, report header sizes, and
 * read or write bit fields packed in a byte or a 16-bit value. NetThread uses BytesToStruct to
 * turn header and body bytes into objects.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

public class ProtoManager
{
    static ProtoManager m_instance;
    private ProtoManager() { }

    public static ProtoManager Instance
    {
        get
        { 
            if (m_instance == null)
            {
                m_instance = new ProtoManager();
            }
            return m_instance;
        }
    }
    // 结构体类型 转 字节数组
    public static byte[] StructToBytes(object structObj)
    {
        // 得到结构体的大小
        int size = Marshal.SizeOf(structObj);
        // The size is Marshal.SizeOf of the marshalled layout, so the output follows the Pack = 1
        // layout of classes such as RobotResultAck.
        byte[] bytes = new byte[size];
        // 分配结构体大小的内存空间
        IntPtr structPtr = Marshal.AllocHGlobal(size);
        // 将结构体拷到分配好的内存空间
        Marshal.StructureToPtr(structObj, structPtr, false);// 从 structPtr 拷贝到 bytes
        Marshal.Copy(structPtr, bytes, 0, size);
        // 释放内存空间
        Marshal.FreeHGlobal(structPtr);
        // 返回byte数组
        return bytes;      
    }

    //静态方法 字节数组 转 结构体
    public static object BytesToStruct(byte[] bytes, int startIndex, Type type)
    {
         
        //得到结构体的大小
        int size = Marshal.SizeOf(type);
        //byte数组长度小于结构体的大小
        if (size > bytes.Length - startIndex)
        {
            //返回空
            return null;
        }
        
        //分配结构体大小的内存空间
        IntPtr structPtr = Marshal.AllocHGlobal(size);
        //将byte数组拷到分配好的内存空间
        Marshal.Copy(bytes, startIndex, structPtr, size);
        //将内存空间转换为目标结构体
        object obj = Marshal.PtrToStructure(structPtr, type);
        //释放内存空间
        Marshal.FreeHGlobal(structPtr);
        //返回结构体
        return obj;
    }

    /// <summary>
    /// Size of the client packet header that NetThread uses to frame TCP and UDP data.
    /// </summary>
    public static int GetPCHeaderLen()
    {
        return Marshal.SizeOf(typeof(ProtoClientHeader));
    }

    public static int GetV3HeaderLen()
    {
        return Marshal.SizeOf(typeof(ProtoV3Header));
    }

    /// <summary>
    /// 从字节中取 几位数
    /// </summary>
    /// <param name="srcValue"></param>
    /// <param name="bitIndex"></param>
    /// <param name="bitLen"></param>
    /// <returns></returns>
    public static byte GetBitValue(byte srcValue, byte bitIndex, byte bitLen)
    {
        // A mask of bitLen ones is built by shifting and adding. Example: srcValue 10110100,
        // bitIndex 2, bitLen 3 gives mask 111, and 10110100 >> 2 is 00101101, so the result is
        // 101, which is 5. A bitLen of 0 yields the same one-bit mask as 1.
        byte mask = 1;
        for (int i = 0; i < (bitLen - 1); i++)
        {
            mask = (byte)((mask << 1) + 1);
            //01110011 >>2   00011100   11
        }
        return (byte)((srcValue >> bitIndex) & mask);
    }
    /// <summary>
    /// setValue 为处理过字节，直接或——srcValue中
    /// bitLen为需要占用的bit位
    /// bitIndex为bit位置的索引
    /// </summary>
    /// <param name="srcValue"></param>
    /// <param name="setValue"></param>
    /// <param name="bitIndex"></param>
    /// <param name="bitLen"></param>
    public static void SetBitValue(ref byte srcValue, byte setValue, byte bitIndex, byte bitLen)
    {
        // setValue is ORed in unmasked, so it must already fit in bitLen bits. Example: srcValue
        // 11111111, setValue 010, bitIndex 1, bitLen 3: the cleared mask is 11110001, and ORing in
        // 00000100 gives 11110101.
        byte mask = 1;
        //00000001<<2--3 000000111
        for (int i = 0; i < (bitLen - 1); i++)
        {
            mask = (byte)((mask << 1) + 1);
        }
        //取反
        mask = (byte)~(mask << bitIndex);
        //00000111 11111100
        srcValue = (byte)((srcValue & mask) | (setValue << bitIndex));
    }

    /// <summary>
    /// 从16位二进制中取值
    /// </summary>
    /// <param name="srcValue"></param>
    /// <param name="bitIndex"></param>
    /// <param name="bitLen"></param>
    /// <returns></returns>
    public static UInt16 GetBitValueFromUInt16(UInt16 srcValue, byte bitIndex, byte bitLen)
    {
        // Rejects fields that would run past bit 15.
        if (bitIndex + bitLen > 16)
        {
            throw new Exception("GetBitValueFromUInt16: Error");
        }
        UInt16 src = srcValue;

        // Shifting left by offsetNum puts the field's top bit at bit 15, and masking drops the
        // bits above it; one right shift then brings the field down to bit 0. Example: 0xABCD,
        // bitIndex 4, bitLen 8 gives offsetNum 4, 0xABCD0 is masked to 0xBCD0, and shifting right
        // by 8 gives 0xBC.
        int offsetNum = 16 - (bitIndex + bitLen);
        int result = src << offsetNum;
        result = result & 0xffff;//截取后两字节
        UInt16 ret = Convert.ToUInt16(result >> (bitIndex + offsetNum));
        return ret;
    }

    /// <summary>
    /// 向16位二进制中放置值
    /// </summary>
    /// <param name="srcValue"></param>
    /// <param name="setValue"></param>
    /// <param name="bitIndex"></param>
    /// <param name="bitLen"></param>
    public static void SetBitValueFromUInt16(ref UInt16 srcValue, UInt16 setValue, byte bitIndex, byte bitLen)
    {
        // Uses the same clear-then-OR scheme as SetBitValue on 16 bits, so setValue must fit in
        // bitLen bits, and the UInt16 cast drops any bits shifted past bit 15.
        UInt16 mask = 1;
        //00000001<<2--3 000000111
        for (int i = 0; i < (bitLen - 1); i++)
        {
            mask = (UInt16)((mask << 1) + 1);
        }
        //取反
        mask = (UInt16)~(mask << bitIndex);
        //00000111 11111100
        srcValue = (UInt16)((srcValue & mask) | (setValue << bitIndex));
    }
}
