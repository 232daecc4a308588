/*
 * Unlocks the welcome achievement through GPGSManager's shared instance; other scripts reach this
 * handler through the static _instance, which Awake sets.
 */
using UnityEngine;

public class AchievementUnlockHandler : MonoBehaviour
{
    public static AchievementUnlockHandler _instance;

    void Awake()
    {
        _instance = this;
    }

    public void Unlock_Ach()
    {
        Debug.Log("---- Unlock Achievement : " + GPGSIds.achievement_welcome);
        GPGSManager.myScript.UnlockAchievement(GPGSIds.achievement_welcome);
    }
}
