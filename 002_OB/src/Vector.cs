/// <summary>
/// Small mutable data holders: Vector2 and Vector3 with int coordinates, Vector4_Color with int r,
/// g and b and a float a, and the value type Vector2Struct. Each parameterless constructor sets
/// every field to zero.
/// </summary>
public class Vector2
{
    public int x;
    public int y;

    public Vector2()
    {
        x = 0;
        y = 0;
    }

    public Vector2(int _x, int _y)
    {
        x = _x;
        y = _y;
    }
}

public class Vector3
{
    public int x;
    public int y;
    public int z;

    public Vector3()
    {
        x = 0;
        y = 0;
        z = 0;
    }

    public Vector3(int _x, int _y, int _z)
    {
        x = _x;
        y = _y;
        z = _z;
    }
}

public class Vector4_Color
{
    public int r;
    public int g;
    public int b;
    public float a;

    public Vector4_Color()
    {
        r = 0;
        g = 0;
        b = 0;
        a = 0f;
    }

    public Vector4_Color(int _r, int _g, int _b, float _a)
    {
        r = _r;
        g = _g;
        b = _b;
        a = _a;
    }
}

/// <summary>
/// As a struct it is copied on assignment, and default(Vector2Struct) already has x and y at 0.
/// </summary>
public struct Vector2Struct
{
    public int x;
    public int y;

    public Vector2Struct(int _x, int _y)
    {
        x = _x;
        y = _y;
    }
}
