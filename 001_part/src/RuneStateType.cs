/// <summary>
/// Rune state bytes used in RuneControl requests and in runeInfo.state comparisons.
/// </summary>
public class RuneStateType {
    //停机
    public const byte stop = 0;

    //未激活
    public const byte disable = 1;

    //可激活
    public const byte available = 2;

    public const byte achieved = 3;
}
