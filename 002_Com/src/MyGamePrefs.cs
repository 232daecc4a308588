/// <summary>
/// Pref keys of the game. UnlockedCars is the same key as StaticVariables._sUnlockedCars, so
/// UpgradeManager, MyAdsManager and StaticVariables.str_UnkockedCars all read one value.
/// </summary>
public class MyGamePrefs
{
    public static string UnlockedCars
    {
        get
        {
            return StaticVariables._sUnlockedCars;
        }
    }
}
