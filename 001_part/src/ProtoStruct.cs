/*
 * Wire layouts for two protocol messages, packed at one-byte alignment so ProtoManager's Marshal
 * copies map each field byte for byte.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)] // 单字节方式对齐
public class RobotResultAck
{
    public ushort CmdID;
    public byte Winner;	//0平局，1红，2蓝
}
[StructLayout(LayoutKind.Sequential, Pack = 1)] // 单字节方式对齐
public class RobotPowerStatus
{
    public byte robotid;//0:角色状态，1-7:小车状态
    public byte status; //取值No/Yes,机器人断电状态,1直流电输出,2交流电不输出。
};
