/// <summary>
/// Holds a robot's replicated state, all marked ClientVar(33) except mp, which is marked
/// SyncVar(0). It covers body position and four-component rotation, separate position and rotation
/// sets for gPitch and gYaw, a second rotation (brx to brw), another robot position and rotation,
/// current and maximum hp, and wheelState.
/// </summary>
public class RobotNetData : ReflectData
{
    [ClientVar(33)]
    public float x;
    [ClientVar(33)]

    public float y;
    [ClientVar(33)]

    public float z;
    [ClientVar(33)]

    public float rx;
    [ClientVar(33)]

    public float ry;
    [ClientVar(33)]

    public float rz;
    [ClientVar(33)]

    public float rw;
    [ClientVar(33)]

    public float gPitchPosX;
    [ClientVar(33)]

    public float gPitchPosY;
    [ClientVar(33)]

    public float gPitchPosZ;
    [ClientVar(33)]

    public float gPitchRotX;
    [ClientVar(33)]

    public float gPitchRotY;
    [ClientVar(33)]

    public float gPitchRotZ;
    [ClientVar(33)]

    public float gPitchRotW;

    [ClientVar(33)]
    public float gYawPosX;
    [ClientVar(33)]

    public float gYawPosY;
    [ClientVar(33)]

    public float gYawPosZ;
    [ClientVar(33)]

    public float gYawRotX;
    [ClientVar(33)]

    public float gYawRotY;
    [ClientVar(33)]

    public float gYawRotZ;
    [ClientVar(33)]

    public float gYawRotW;


    [ClientVar(33)]
    public float brx;
    [ClientVar(33)]

    public float bry;
    [ClientVar(33)]

    public float brz;
    [ClientVar(33)]
    public float brw;
    [ClientVar(33)]
    public float robotx;
    [ClientVar(33)]
    public float roboty;
    [ClientVar(33)]
    public float robotz;
    [ClientVar(33)]
    public float robotRotx;
    [ClientVar(33)]
    public float robotRoty;
    [ClientVar(33)]
    public float robotRotz;
    [ClientVar(33)]
    public float robotRotw;
    /// <summary>
    /// Hit points are ints, unlike the float pose fields above.
    /// </summary>
    [ClientVar(33)]
    public int curhp;
    [ClientVar(33)]
    public int maxhp;
    [SyncVar(0)]
    public int mp;

    [ClientVar(33)]
    public byte wheelState;//主控上报的状态由机器人数据处理后,再用该变量进行广播
}
