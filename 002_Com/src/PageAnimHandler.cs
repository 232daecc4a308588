using UnityEngine;

/// <summary>
/// One UI page: tween in shows it, tween out hides it.
/// </summary>
public class PageAnimHandler : MonoBehaviour
{
    public void Call_TweenIn()
    {
        gameObject.SetActive(true);
    }

    public void Call_TweenOut()
    {
        gameObject.SetActive(false);
    }
}
