/// <summary>
/// Names three dialog button kinds with fixed negative integer values.
/// </summary>
public enum DialogInterface
{
    Positive = -1,
    Negative = -2,
    Neutral = -3
}
