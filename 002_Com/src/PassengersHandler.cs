/*
 * Tracks one passenger trip. Pickup hides both markers and sets _IsPick; dropping shows the drop
 * marker and enables parking once both flags are set.
 */
using UnityEngine;

public class PassengersHandler : MonoBehaviour {

    public GameObject PassingerPickUp, PassingerDroping;
    public static PassengersHandler _this;
    public bool _IsPick, _IsDrop;
	// Use this for initialization
	void Start () {
        _this = this;
        PassingerPickUp.gameObject.SetActive(true);
        PassingerDroping.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	    	
	}

    public void PickUpPassenger()
    {
        _IsPick = true;
        PassingerPickUp.gameObject.SetActive(false);
        PassingerDroping.gameObject.SetActive(false);
    }

    public void DroppingPassenger()
    {
        _IsDrop = true;
        PassingerPickUp.gameObject.SetActive(false);
        PassingerDroping.gameObject.SetActive(true);

		// Once _IsDrop is set, this holds only if PickUpPassenger ran first; otherwise canpark is
		// left unchanged.
		if (_IsDrop == _IsPick) {
			ParkingController._instance.canpark = true;
		}
    }
}
