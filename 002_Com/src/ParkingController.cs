/*
 * Sits on the player's vehicle and routes its physics events. Checkpoints go to the current
 * level's Slots and coins to GameManager. Obstacles go to CollisionCountCheck, gates and AI
 * vehicles to level failure, and passenger points to PassengersHandler. Parking is detected while
 * the vehicle stays inside a trigger whose name contains "Middle": rays cast left and right from
 * _traypos must both hit matching markers before the parking bar starts filling. Any miss or
 * leaving that trigger resets the bar. mb_ParkDone is shared with LevelInfo, which clears it for
 * each new slot.
 */
using UnityEngine;

public class ParkingController : MonoBehaviour
{
    public static ParkingController _instance;
    public Material _CheckPointMaterial;
    /// <summary>
    /// Set when the bar starts filling so FillParkingBar is called once per successful alignment,
    /// not every physics step.
    /// </summary>
    public bool mb_ParkDone;
    public bool canpark;
    public GameObject mg_RevCam;
    public ParticleSystem _ParticleSystem;
    public void RevCamEnable(bool _isActive)
    {
        mg_RevCam.gameObject.SetActive(_isActive);
    }
    public Transform _traypos;
    private RaycastHit hitL,
                       hitR;
    private bool mb_Left,
                 mb_Right;
    private void Awake()
    {
        _instance = this;
    }
    private void OnTriggerEnter(Collider other)
    {
        // -- Check Point

        if (other.gameObject.tag.Contains("CheckPoints"))
        {
            if (MusicManager.myScript != null)
            {
                MusicManager.myScript.PlaySound(MusicManager.myScript.Sound_Collect);
            }

            iTween.ShakeScale(other.gameObject, iTween.Hash("x", 0.2f, "time", 0.1f));
            // The short delay lets the shake start before the checkpoint is removed.
            Destroy(other.gameObject, 0.1f);

            // _iSelectedLevel is 1-based, so level 1 uses index 0.
            GameManager._instance.mlist_Levels[StaticVariables._iSelectedLevel - 1].Slots();
        }
        
        // -- Coins

        if (other.gameObject.tag.Contains("Coin"))
        {
            if (MusicManager.myScript != null)
            {
                MusicManager.myScript.PlaySound(MusicManager.myScript.Sound_Collect);
            }

            // One particle system is reused: it is moved to each coin and replayed.
            _ParticleSystem.gameObject.transform.position = new Vector3(other.transform.position.x, other.transform.position.y, other.transform.position.z);
             _ParticleSystem.Play();
            GameManager._instance.CollectedCoins(1);
            Destroy(other.gameObject, 0.1f);
        }
    }
    
    public void OnCollisionEnter(Collision col)
    {     
        if (col.transform.tag.Contains("Obstacle"))
        {
            GameManager._instance.CollisionCountCheck();                                   
        }
        
        if(col.gameObject.tag.Contains("Gate"))
        {
            InGameUIHandler._instance.Call_LF();
        }

        // -- AI 
        if (col.gameObject.tag.Contains("AI"))
        {
            InGameUIHandler._instance.Call_LF();
        }


    }


    /// <summary>
    /// Trigger-stay runs every physics step while overlapping, so these calls repeat for as long as
    /// the vehicle stays in the point. Dropping also requires a passenger to be picked up.
    /// </summary>
    void OnTriggerStay(Collider _obj)
    {
        // -- Pick Up Passenger

        if (_obj.gameObject.name == "PickUpPoint")
        {
            PassengersHandler._this.PickUpPassenger();
        }

        // -- Dropping Passenger

        if (_obj.gameObject.name == "DroppingPoint" && PassengersHandler._this._IsPick)
        {
            PassengersHandler._this.DroppingPassenger();
        }

        // -- Is Parking Done

        if (_obj.transform.name.Contains("Middle"))
        {            
            DrawRay();
        }
    }
    private void OnTriggerExit(Collider _obj)
    {       
        if (_obj.gameObject.tag.Contains("GateTrigger"))
        {
            // Finds the first object tagged Gate and switches its animator parameters to the
            // closed state.
            Animator gateAnim = GameObject.FindGameObjectWithTag("Gate").GetComponent<Animator>();
            Debug.Log("Trigger working");
            gateAnim.SetInteger("Close", 1);
            gateAnim.SetInteger("Open", 0);
        }

        // -- ILC Checking 
        if (_obj.transform.name.Contains("Middle"))
        {
                // Leaving the middle area clears both side flags and the done flag, then empties,
                // hides and stops animating the bar.
                mb_ParkDone = false;

                mb_Left = false;
                mb_Right = false;

                GameManager._instance.im_ParkingBar.fillAmount = 0;
                GameManager._instance.im_ParkingBar.gameObject.SetActive(false);
                iTween.Stop(GameManager._instance.im_ParkingBar.gameObject);
        }       
    }
    // - Ray Cast

    private void DrawRay()
    {
 
        // The vehicle's local left and right are converted to world directions so the rays follow
        // its heading.
        Vector3 fwdL = transform.TransformDirection(Vector3.left);
        Vector3 fwdR = transform.TransformDirection(Vector3.right);

        Debug.DrawRay(_traypos.position, fwdL * 3, Color.red);
        Debug.DrawRay(_traypos.position, fwdR * 3, Color.green);
        
        // A side counts only if something is hit within 3 units and its name contains "Left_" or
        // "Right_". Anything else clears that side and resets the bar.
        if (Physics.Raycast(_traypos.position, fwdL, out hitL, 3f))
        {
            if (hitL.transform.name.Contains("Left_") )
            {
                mb_Left = true;
            }
            else
            {
                mb_Left = false;
                StopRay();
            }
        }
        else
        {
            mb_Left = false;
            StopRay();
        }

        if (Physics.Raycast(_traypos.position, fwdR, out hitR, 3f))
        {
            if (hitR.transform.name.Contains("Right_"))
            {
                mb_Right = true;
               
            }
            else
            {
                mb_Right = false;
                StopRay();
            }
        }
        else
        {
            mb_Right = false;
            StopRay();
        }

        CheckParkingStatus();
    }

    private void StopRay()
    {
        mb_ParkDone = false;
        GameManager._instance.im_ParkingBar.fillAmount = 0;
        iTween.Stop(GameManager._instance.im_ParkingBar.gameObject);
    }

    private void CheckParkingStatus()
    {
        // Both sides hitting on the same step starts the fill once. A later miss clears
        // mb_ParkDone, so the next alignment starts it again.
        if (mb_Left && mb_Right && !mb_ParkDone)
        {
            Debug.Log("----- Checking Rays Here");
            mb_ParkDone = true;
            GameManager._instance.FillParkingBar();
        }
    }

}
