/// <summary>
/// Three buy choices, X1, X10 and X100, with enum values 0 to 2.
/// </summary>
public enum TYPE_BUY
{
    X1,
    X10,
    X100
}
