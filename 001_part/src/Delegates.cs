/// <summary>
/// Stage commands a combo box item can send (ComboBoxDelegates.GetAction).
/// </summary>
public enum Delegates
{
    pre,
    free,
    start,
    check,
    validate,
}
