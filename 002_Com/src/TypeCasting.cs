public class TypeCasting
{
    /// <summary>
    /// One digit character to its number: '3' gives 3.
    /// </summary>
    public static int CharToInt(char _char)
    {
        return _char - '0';
    }

    /// <summary>
    /// The character at _index of the number's text: (12, 0) gives '1', (3, 0) gives '3'.
    /// </summary>
    public static char IntToChar(int _value, int _index)
    {
        return _value.ToString()[_index];
    }
}
