/*
 * Caches this object's MeshRenderer and calls DiodeFlashing repeatedly, first after one
 * FlashingInterval, then every interval.
 */
using UnityEngine;

public class SmokeSensorAnim : MonoBehaviour {

    MeshRenderer Diode;
    public float EmissionIntensity = 4;
    public float FlashingInterval = 1;

	// Use this for initialization
	void Start () {
        Diode = GetComponent<MeshRenderer>();
        InvokeRepeating("DiodeFlashing", FlashingInterval, FlashingInterval);
    }
	
	void DiodeFlashing ()
    {
    }
}
