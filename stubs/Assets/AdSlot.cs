// Part of the ad network stand-ins: one ad of a network's kind. A request loads it, a show uses it
// up; a rewarded video that is shown runs to its end and reports the reward to MyAdsManager.
using UnityEngine;

public class AdSlot
{
    readonly string label;
    readonly bool reward;
    public bool Ready { get; private set; }

    public AdSlot(string label, bool reward)
    {
        this.label = label;
        this.reward = reward;
    }

    public void Load()
    {
        Ready = true;
        Debug.Log(label + " : Loaded");
    }

    public bool Show()
    {
        if (!Ready)
        {
            Debug.Log(label + " : Not Loaded");
            return false;
        }
        Ready = false;
        Debug.Log(label + " : shown" + (reward ? " : watched to the end" : ""));
        if (reward && MyAdsManager.myScript)
        {
            MyAdsManager.myScript.RewardVideoSuccess();
        }
        return true;
    }
}
