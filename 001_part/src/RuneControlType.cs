/// <summary>
/// Byte values 0 to 4 naming rune states, from stop through achieved.
/// </summary>
public class RuneControlType
{
    public const byte stop = 0;
    public const byte disable = 1;
    public const byte available = 2;
    public const byte activating = 3;
    public const byte achieved = 4;
}
