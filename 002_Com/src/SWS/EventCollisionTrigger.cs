/*
 * Invokes a UnityEvent when anything enters its trigger or collides with it, and each of these two
 * paths can be switched off by its flag. ApplyForce pushes the rigidbody of every collider within
 * 5 units outward. It first stops any navMove there, disabling its NavMeshAgent and trigger flag,
 * so physics can move it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.AI;

namespace SWS {
    public class EventCollisionTrigger : MonoBehaviour {
        public UnityEvent myEvent;
        public bool onTrigger = true; //on or off
        public bool onCollision = true; //on or off
        
        void OnTriggerEnter(Collider other) {
            if (!onTrigger)
                return;

            myEvent.Invoke();
        }

        void OnCollisionEnter(Collision other) {
            if (!onCollision)
                return;

            myEvent.Invoke();
        }

        #region ApplyPowerForce
        public void ApplyForce(int power) {
            Vector3 center = transform.position;
            float radius = 5;
            Collider[] colls = Physics.OverlapSphere(center, radius);
            foreach (Collider c in colls) {
                navMove move = c.GetComponent<navMove>();
                if (move != null) {
                    move.Stop();
                    c.GetComponent<NavMeshAgent>().enabled = false;
                    c.isTrigger = false;
                }
                Rigidbody rb = c.GetComponent<Rigidbody>();
                if (rb != null) {
                    // The last argument, 100, is the upwards modifier, which shifts the force's
                    // origin down so objects are also thrown upward.
                    rb.AddExplosionForce(power, center, radius, 100);
                }
            }
        }
        #endregion
    }
}
