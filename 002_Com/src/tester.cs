using UnityEngine;

public class tester : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Needs an iTweenPath named "one" in the scene. The path is covered in 50 seconds.
        iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath("one"), "time", 50f));

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
