using System.Collections;
using UnityEngine;

/// <summary>
/// The menu's page switcher: UIRef's UI_Obj list of pages, reached through Instance.
/// </summary>
public class UIAnimationHandler : UIRef
{
    public static UIAnimationHandler Instance;

    /// <summary>
    /// Page indices of UI_Obj; the garage page follows them at 6.
    /// </summary>
    public enum VerticalViewTabs
    {
        Home,
        Settings,
        Packs,
        GooglePlay,
        Upgrade,
        MoreGames
    }

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Same as Enable_UIObj: after 0.1 s every page goes out and page ID comes in.
    /// </summary>
    public IEnumerator Enable_UIAnimation(int ID)
    {
        return Enable_UIObj(ID);
    }
}
