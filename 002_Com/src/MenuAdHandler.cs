using UnityEngine;

/// <summary>
/// The menu's cross-promotion panel.
/// </summary>
public class MenuAdHandler : MonoBehaviour
{
    public static MenuAdHandler myScript;
    public GameObject MenuAdPanel;

    void Awake()
    {
        myScript = this;
    }

    /// <summary>
    /// Shows the panel unless the game is ad-free or ads are turned off; hides it otherwise.
    /// </summary>
    public void Set_MenuAd()
    {
        bool _show = !MyAdsManager.AdsFreeGame && !MyAdsReadXML.Is_TurnOffAllAds;
        Debug.Log("---- Menu Ad : " + _show);
        MenuAdPanel.SetActive(_show);
    }
}
