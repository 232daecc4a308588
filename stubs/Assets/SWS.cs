// Stand-in for the Simple Waypoint System asset (namespace SWS): splineMove, which moves its
// object along its waypoints with a DG.Tweening tween, and navMove with Stop.
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        // World points, filled in the scene.
        public Vector3[] waypoints;
        // Units per second along the path.
        public float speed = 5f;
        // The running movement, built by StartMove.
        public Tween tween;

        // Builds a tween along the waypoints (straight lines between them) lasting path length /
        // speed, places the object at the path start and plays it.
        public void StartMove()
        {
            if (waypoints == null || waypoints.Length == 0)
            {
                Debug.LogWarning("splineMove : " + name + " has no waypoints");
                return;
            }
            if (speed <= 0f)
            {
                Debug.LogWarning("splineMove : " + name + " needs a speed above 0");
                return;
            }
            if (tween != null)
            {
                tween.Pause();
                tween.killed = true;
            }

            Vector3[] points = (Vector3[])waypoints.Clone();
            float[] lengths = new float[points.Length];
            float total = 0f;
            for (int i = 1; i < points.Length; i++)
            {
                total += Vector3.Distance(points[i - 1], points[i]);
                lengths[i] = total;
            }

            Transform t = transform;
            tween = new Tween(t, total / speed, (loop, f) => Place(t, points, lengths, total, f)).SetEase(Ease.Linear);
            tween.fullPosition = 0f;
        }

        public void Pause()
        {
            if (tween != null) tween.Pause();
        }

        public void Resume()
        {
            if (tween != null) tween.Play();
        }

        // Puts the object at fraction f of the path, facing along the line it is on.
        static void Place(Transform t, Vector3[] points, float[] lengths, float total, float f)
        {
            if (points.Length == 1 || total <= 0f)
            {
                t.position = points[points.Length - 1];
                return;
            }
            float d = f * total;
            int i = 1;
            while (i < points.Length - 1 && (d > lengths[i] || lengths[i] - lengths[i - 1] <= 0f))
            {
                i++;
            }
            float seg = lengths[i] - lengths[i - 1];
            float s = seg > 0f ? (d - lengths[i - 1]) / seg : 1f;
            t.position = Vector3.Lerp(points[i - 1], points[i], s);
            Vector3 dir = points[i] - points[i - 1];
            if (dir.sqrMagnitude > 0f)
            {
                t.rotation = Quaternion.LookRotation(dir);
            }
        }
    }

    // A navigation-mesh mover. Nothing in this build sets it moving; Stop ends whatever it runs
    // (its coroutines and invokes).
    public class navMove : MonoBehaviour
    {
        public void Stop()
        {
            StopAllCoroutines();
            CancelInvoke();
            Debug.Log("navMove : " + name + " stopped");
        }
    }
}
