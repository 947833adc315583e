/// <summary>
/// 定位数据结构，记录uwb与rfid卡数据
/// </summary>
public class UWBPosData
{
    //uwb与card共有数据
    public float passTime;
    /// <summary>
    /// Each instance becomes one rfiduwb row, and its position in m_uwbData supplies that row's
    /// index.
    /// </summary>
    public long gameId;
    public byte robotId;//机器人id
    public float x;//uwb数据表示坐标系，而非位置
    public float y;
    public float z;
    public float yaw;
    //yaw:
    //uwb: 雷达数据偏正东方向的弧度
    //地图  ：正东方向偏正北方向（0 ~ 2PI）
    public byte effect;//uwb:位置是否有效  card:1代表金矿 2代表障碍物 3代表能量核心

    //card
    public byte rfidType;//1为己方补血站现身 2为己方补弹站现身 3为对方区域现身
    public byte subType;//card表示rfid子类型 1小符 2大符 3金矿
    public byte cardId;//金矿id
}
