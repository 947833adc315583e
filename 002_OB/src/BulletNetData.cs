/// <summary>
/// Adds no fields of its own; it is a bare ReflectData subclass.
/// </summary>
public class BulletNetData : ReflectData
{
}
