/// <summary>
/// Linear scan of _array for _value: true on the first match, false when empty.
/// </summary>
public class Utility
{
    public static bool IsContainInArray(int[] _array, int _value)
    {
        for (int i = 0; i < _array.Length; i++)
        {
            if (_array[i] == _value)
            {
                return true;
            }
        }
        return false;
    }
}
