/*
 * Starts this object's splineMove and pauses it at once, resumes it when up arrow is pressed while
 * it is stopped, and draws infoText in a right-side box only while the tween is not playing.
 */
using UnityEngine;
using SWS;

public class CameraInputDemo : MonoBehaviour {
    splineMove myMove;
    public string infoText = "Welcome to this customized input example";

    void Start() {
        myMove = gameObject.GetComponent<splineMove>();
        myMove.StartMove();
        myMove.Pause();
    }

    void Update() {
        // Leaves early while the tween is missing or already moving, so Resume is only sent to a
        // paused path.
        if (myMove.tween == null || myMove.tween.IsPlaying())
            return;

        if (Input.GetKeyDown(KeyCode.UpArrow))
            myMove.Resume();
    }

    void OnGUI() {
        if (myMove.tween != null && myMove.tween.IsPlaying())
            return;

        //ingame column box
        GUI.Box(new Rect(Screen.width - 150, Screen.height / 2, 150, 100), "");
        Rect labelRect = new Rect(Screen.width - 130, Screen.height / 2 + 10, 110, 90);
        GUI.Label(labelRect, infoText);
    }

    public void ShowInformation(string text) {
        infoText = text;
    }
}
