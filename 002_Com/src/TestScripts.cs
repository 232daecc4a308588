using UnityEngine;

public class TestScripts : MonoBehaviour {
    public static TestScripts _instance;
    int switchValue;
	// Use this for initialization
	void Awake () {
        _instance = this;
    }


    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void CheckSwitch()
    {
        // switchValue is never assigned here, so it stays 0; other values print nothing.
        switch(switchValue)
        {
            case 0:
                print("---- 00000");
                break;
        }
    }    
}
