/*
 * Shared server helpers. Exceptions go to the console through Shell. Supply stations, robot ids
 * and robot types get Chinese display names for logs. Byte arrays are joined, and bit fields are
 * read through ProtoManager.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// 服务器通用工具：异常输出、机器人与补给站的日志名称、结构体与字节数组辅助
/// </summary>
public static class Utility
{
    public static void PrintException(Exception e)
    {
        // Goes to the console only, so exceptions never appear in the judge UI log.
        Shell.LogErrorOnConsole(e.ToString());
    }

    //补给站名称，userid见UserID.ENV_SUPPLY_*
    public static string GetSupplyID(int userid)
    {
        switch (userid)
        {
            case UserID.ENV_SUPPLY_RED1: return "红方补给站1";
            case UserID.ENV_SUPPLY_RED2: return "红方补给站2";
            case UserID.ENV_SUPPLY_BLUE1: return "蓝方补给站1";
            case UserID.ENV_SUPPLY_BLUE2: return "蓝方补给站2";
            // An unknown id still gets a name: the supply-station word followed by the number.
            default: return "补给站" + userid;
        }
    }

    //机器人编号：1-10红方，11-20蓝方
    public static string GetRobotID(int id)
    {
        // Ids 1-10 print as red plus the id and 11-20 as blue plus the id minus 10, so 13 gives
        // blue 3. Anything else, such as 0 or 21, prints as the bare number.
        if (id >= UserID.ROBOT_RED1 && id <= 10)
            return "红" + id;
        if (id >= UserID.ROBOT_BLUE1 && id <= 20)
            return "蓝" + (id - 10);
        return id.ToString();
    }

    //机器人类型名称，type见RobotType
    public static string GetRobotNameByRobotID(int type)
    {
        // Unknown types get the generic word for robot rather than an error.
        switch (type)
        {
            case RobotType.INFANTRY: return "步兵";
            case RobotType.HERO: return "英雄";
            case RobotType.SAPPER: return "工程";
            case RobotType.GUARD: return "哨兵";
            case RobotType.AIRPLANE: return "无人机";
            case RobotType.BASESTATION: return "基地";
            default: return "机器人";
        }
    }

    public static int GetStructSize(Type type)
    {
        // Marshal.SizeOf gives the unmanaged size; for a Pack = 1 struct such as AmorLife that is
        // 1 + 4 + 4×4 = 21 bytes, with no padding.
        return Marshal.SizeOf(type);
    }

    public static byte[] MergeByteArray(byte[] first, byte[] second)
    {
        // A null array counts as empty, so null plus null gives a zero-length array. For example,
        // 3 bytes plus 2 bytes gives 5, with the second array starting at index 3.
        if (first == null) first = new byte[0];
        if (second == null) second = new byte[0];
        byte[] result = new byte[first.Length + second.Length];
        Array.Copy(first, 0, result, 0, first.Length);
        Array.Copy(second, 0, result, first.Length, second.Length);
        return result;
    }

    //从bitIndex起取bitLen位
    public static UInt32 BitFromUInt16(UInt16 value, int bitIndex, int bitLen)
    {
        // Position and length are both cast to byte, so values above 255 wrap before ProtoManager
        // sees them.
        return ProtoManager.GetBitValueFromUInt16(value, (byte)bitIndex, (byte)bitLen);
    }
}
