/// <summary>
/// Carries a caisson's position in three ClientVar(33) floats, while the four rotation floats carry
/// no attribute.
/// </summary>
public class CaissonNetData : ReflectData
{
    [ClientVar(33)]
    public float cassion_position_x;
    [ClientVar(33)]
    public float cassion_position_y;
    [ClientVar(33)]
    public float cassion_position_z;


    public float rx;
    public float ry;
    public float rz;
    public float rw;

}
