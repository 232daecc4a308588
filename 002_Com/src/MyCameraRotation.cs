/*
 * Slowly spins this object about world up, two degrees per second.
 */
using UnityEngine;

public class MyCameraRotation : MonoBehaviour
{

    void Update()
    {
        transform.Rotate(Vector3.up * (Time.deltaTime * 2f));
    }
}
