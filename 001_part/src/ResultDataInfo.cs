/*
 * Packed end-of-game result record, registered under event id 130. With Pack=1 the fields before
 * RobotsInfo take 676 bytes: 620 up to and including winner, then 56 for the fourteen four-byte
 * per-side totals. The 20 RobotDataInfo entries follow inline.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class ResultDataInfo
{
    public long GameID;
    public byte gameOverReasonID;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
    public byte[] gameOverReason;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
    public byte[] startTime;
    public int durationTime;
    public byte gameOrder;
    public byte total_round;
    /// <summary>
    /// Marshals as exactly 7 ints, 28 bytes.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
    public int[] records;
    public byte winner;

    public int ScoreRed;
    public int ScoreBlue;
    public int redCurrentHP;
    public int blueCurrentHP;
    public int redTotalHP;
    public int blueTotalHP;
    public int redWarning1;
    public int redWarning2;
    public int redWarning3;
    public int blueWarning1;
    public int blueWarning2;
    public int blueWarning3;
    public int redHits;
    public int blueHits;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
    public RobotDataInfo[] RobotsInfo;

}
