using UnityEngine;
using UnityEngine.UI;

public class UpdataeCoins : MonoBehaviour {
    public Text Text_TotalCoins;
	// Use this for initialization
	void Start () {
        // Overrides the inspector value with this object's own Text.
        Text_TotalCoins = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		// Polled every frame, so any change to the static total shows without a notify call.
		if(Text_TotalCoins)
        {
            Text_TotalCoins.text = string.Empty + StaticVariables._iTotalCoins;
        }
	}
}
