/// <summary>
/// 机器人串口协议的校验：CRC8（多项式0x31反射，初值0xFF）校验帧头，
/// CRC16（多项式0x1021反射，初值0xFFFF）校验整帧。查表法，表在静态构造时生成
/// </summary>
public static class CRCCheck
{
    public const byte CRC8_INIT = 0xFF;
    public const ushort CRC16_INIT = 0xFFFF;

    private static readonly byte[] CRC8_TABLE = new byte[256];
    private static readonly ushort[] CRC16_TABLE = new ushort[256];

    /// <summary>
    /// Builds both lookup tables for right-shifting (reflected) CRCs. Each index is shifted eight
    /// times, xoring 0x8C or 0x8408 (the bit-reversed forms of 0x31 and 0x1021) whenever the bit
    /// shifted out is 1.
    /// </summary>
    static CRCCheck()
    {
        for (int i = 0; i < 256; i++)
        {
            int c8 = i;
            int c16 = i;
            for (int bit = 0; bit < 8; bit++)
            {
                c8 = (c8 & 1) != 0 ? (c8 >> 1) ^ 0x8C : c8 >> 1;
                c16 = (c16 & 1) != 0 ? (c16 >> 1) ^ 0x8408 : c16 >> 1;
            }
            CRC8_TABLE[i] = (byte)c8;
            CRC16_TABLE[i] = (ushort)c16;
        }
    }

    public static byte GetCRC8(byte[] data, int offset, int length)
    {
        byte crc = CRC8_INIT;
        // Covers data[offset] through data[offset + length - 1]. A length of 0 returns the initial
        // 0xFF, and no final xor is applied.
        for (int i = offset; i < offset + length; i++)
            crc = CRC8_TABLE[crc ^ data[i]];
        return crc;
    }

    public static ushort GetCRC16(byte[] data, int offset, int length)
    {
        ushort crc = CRC16_INIT;
        for (int i = offset; i < offset + length; i++)
            crc = (ushort)((crc >> 8) ^ CRC16_TABLE[(crc ^ data[i]) & 0xFF]);
        return crc;
    }
}
