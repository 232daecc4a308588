using System.Collections;
using UnityEngine;

/// <summary>
/// The title page shown on first entry to the menu, before the home tab.
/// </summary>
public class TitleLoading : MonoBehaviour
{
    public static TitleLoading myScript;
    public GameObject TitlePage;
    /// <summary>
    /// Seconds the title page stays up.
    /// </summary>
    public float TitleTime = 2f;

    void Awake()
    {
        myScript = this;
    }

    public void Title_In()
    {
        TitlePage.SetActive(true);
        StartCoroutine(Title_Out());
    }

    /// <summary>
    /// Hides the title page, marks the init done and lets UIHandler open the home tab.
    /// </summary>
    IEnumerator Title_Out()
    {
        yield return new WaitForSeconds(TitleTime);
        TitlePage.SetActive(false);
        Debug.Log("---- Title Done");
        UIHandler.Is_AtInit = true;
        UIHandler.myScript.Menu_In();
    }
}
