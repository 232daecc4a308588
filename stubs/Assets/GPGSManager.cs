// Stand-in for the Google Play Games services script (GPGSManager): achievements unlocked and
// scores posted are kept in order and logged, not sent.
using System.Collections.Generic;
using UnityEngine;

public class GPGSManager : MonoBehaviour
{
    public static GPGSManager myScript;

    public List<string> UnlockedAchievements = new List<string>();
    public List<int> PostedScores = new List<int>();

    void Awake()
    {
        myScript = this;
    }

    public void UnlockAchievement(string id)
    {
        UnlockedAchievements.Add(id);
        Debug.Log("GPGS : Achievement Unlocked : " + id);
    }

    public void PostToLeaderboard(int score)
    {
        PostedScores.Add(score);
        Debug.Log("GPGS : Leaderboard Posted : " + score);
    }
}
