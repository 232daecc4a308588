/// <summary>
/// Lists two camera modes: free hand and static.
/// </summary>
public enum eCAMERA_MODE
{
    FreeHand,
    Static
}
