/// <summary>
/// Gives two banner positions, top and bottom, the fixed values 1 and 2.
/// </summary>
public enum IronSourceBannerPosition
{
    TOP = 1,
    BOTTOM = 2
}
