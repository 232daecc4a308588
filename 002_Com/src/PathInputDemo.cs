/*
 * Lets the arrow keys scrub a paused splineMove tween back and forth by writing its position
 * directly, and feeds the path speed to an Animator's Speed parameter only while the object is
 * actually moving. Start must run first, so that the tween exists and is paused, before Update
 * reads its duration. LateUpdate turns the object around while left is held.
 */
using UnityEngine;
using SWS;

public class PathInputDemo : MonoBehaviour {
    public float speedMultiplier = 10;
    public float progress;

    splineMove move;
    Animator animator;

    void Start() {
        animator = GetComponent<Animator>();
        move = GetComponent<splineMove>();
        move.StartMove();
        move.Pause();
        progress = 0;
    }

    void Update() {
        float mulitplyValue = speedMultiplier / 100f;
        float duration = move.tween.Duration();

        //increase
        if (Input.GetKey("right")) {
            // With the default speedMultiplier of 10, each second adds 10 * 0.1 = 1 second of
            // tween time. The result is clamped to the range 0 to duration.
            progress += Time.deltaTime * 10f * mulitplyValue;
            progress = Mathf.Clamp(progress, 0, duration);
            move.tween.fullPosition = progress;
        }
        //decrease
        if (Input.GetKey("left")) {
            progress -= Time.deltaTime * 10f * mulitplyValue;
            progress = Mathf.Clamp(progress, 0, duration);
            move.tween.fullPosition = progress;
        }

        //set animation
        if ((Input.GetKey("right") || Input.GetKey("left")) && progress != 0f && progress != duration)
            animator.SetFloat("Speed", move.speed);
        else
            animator.SetFloat("Speed", 0);
    }

    void LateUpdate() {
        if (Input.GetKey("left")) {
            // LateUpdate runs after Update, so this 180-degree turn is applied on top of whatever
            // rotation this frame already set.
            Vector3 e = transform.localEulerAngles;
            e.y += 180;
            transform.localEulerAngles = e;
        }
    }
}
