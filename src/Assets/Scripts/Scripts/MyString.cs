/// <summary>
/// A plain pair of strings, s1 and s2, carried together as one value.
/// </summary>
public struct MyString
{
    public string s1;
    public string s2;
}
