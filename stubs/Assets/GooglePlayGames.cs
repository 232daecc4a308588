// Stand-in for the Google Play Games plugin types the game's GooglePlayGames files name:
// declarations only, nothing calls them. The two placeholder types make the namespaces
// GooglePlayGames.Native and GooglePlayGames.Native.PInvoke exist for their using directives.
namespace GooglePlayGames.BasicApi
{
    public class TokenClient
    {
    }

    public class PlayerStats
    {
    }

    public enum CommonStatusCodes
    {
        Success,
    }

    public enum Gravity
    {
        Top,
        Bottom,
        Left,
        Right,
        Center,
    }

    public class PlatformConfiguration
    {
    }

    public struct PlayGamesClientConfiguration
    {
    }
}

namespace GooglePlayGames.Native
{
    internal static class NativeNamespacePlaceholder
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    internal static class PInvokeNamespacePlaceholder
    {
    }
}
