using System.Collections;
using UnityEngine;

public class FadeInOut : MonoBehaviour
{
    public static FadeInOut _instance;
    /// <summary>
    /// The full-screen fade image, hidden while no fade runs.
    /// </summary>
    public GameObject FadeImage;

    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Shows the fade image, waits _time seconds of game time, then hides it.
    /// </summary>
    public IEnumerator Call_Fade(float _time)
    {
        FadeImage.SetActive(true);
        yield return new WaitForSeconds(_time);
        FadeImage.SetActive(false);
    }
}
