using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{

    /// <summary>
    /// Singleton reference assigned in Awake; the other methods here and other scripts reach this
    /// manager through it.
    /// </summary>
    public static GameManager _instance;

    public enum e_GameState { None, GamePlay, LC, LF, Revive, Pause }

    [HeaderAttribute("========= Testing Purpose Only ============")]
    //  this bool is for testing purpose set it true if u wnat to test particular level
    public bool Is_Test;
    /// <summary>
    /// One-based level number that Set_InitialProperties loads instead of
    /// StaticVariables._iSelectedLevel while Is_Test is set.
    /// </summary>
    public int _iLevelNum;

    public UnityEngine.UI.Image im_ParkingBar;
    /// <summary>
    /// Seconds the parking bar takes to tween from 0 to 1; because FillImage completes at 0.7, a
    /// value of 5 finishes about 3.5 seconds after the 0.1 second delay.
    /// </summary>
    public float mf_ParkChecktime; 

    public void FillParkingBar()
    {
        im_ParkingBar.gameObject.SetActive(true);
        // Tweens a value from 0 to 1 linearly and reports each step through the FillImage
        // callback, which both draws the bar and decides when parking is complete.
        iTween.ValueTo(im_ParkingBar.gameObject, iTween.Hash("from", 0, "to", 1, "time", mf_ParkChecktime, "delay", .1f, "onupdate", "FillImage", "easetype", iTween.EaseType.linear, "Onupdatetarget", gameObject));
    }

    
    public UnityEngine.UI.Image FuelImage;


    public GameObject mg_Camera;

    public bool _IsActiveSpeed;


    #region          Passenger                               
    //this is for passinger checking or coin collection type

    public LevelInfo scr_LevelInfo;

    /// <summary>
    /// Running total changed only by CollectedCoins and compared against the level's target.
    /// </summary>
    private int TotalCollectedCoins;
    
    #endregion


    #region          Distance                            
    //this is for Distanced Based Crossing
    public float SpeedCrossingCount;

    /// <summary>
    /// Counts collisions reported through CollisionCountCheck; reset to zero when a revive follows
    /// a collision failure.
    /// </summary>
    public int CollisionCount;
    #endregion

    public e_GameState m_GameState;

    public List<LevelInfo> mlist_Levels;
    public List<GameObject> mlist_Cars;
    public List<Transform> mlist_CarPositions;


    /// <summary>
    /// Adds the value, refreshes the "collected / target" label and unlocks parking only on an
    /// exact match, so with a target of 10 a total stepping from 9 to 11 never sets canpark.
    /// </summary>
    public void CollectedCoins(int value)
    {
        TotalCollectedCoins = TotalCollectedCoins + value;
        InGameUIHandler._instance.CoinsCount.text = string.Empty + TotalCollectedCoins + " / " + scr_LevelInfo._iTargetCoins;
        if(TotalCollectedCoins == scr_LevelInfo._iTargetCoins)
        {
            Debug.Log("----- u can Park Now");
            ParkingController._instance.canpark = true;
        }
    }

    /// <summary>
    /// Copies the player car's speed, rounds it for the on-screen label (42.6 shows as 43) and logs
    /// the raw value; called every frame from Update.
    /// </summary>
    public void CalculateSpeed()
    {
        SpeedCrossingCount = RCC_CarControllerV3._instance.speed;
        int speedValue = Mathf.RoundToInt(SpeedCrossingCount);
       Debug.Log("Speed Value" + SpeedCrossingCount);
        InGameUIHandler._instance._txtSpeed.text = speedValue.ToString();
        if(RCC_CarControllerV3._instance.speed > 40f)
        {
            
        }
    }

    /// <summary>
    /// Speed polling runs only while _IsActiveSpeed is true.
    /// </summary>
    public void Update()
    {
        if(_IsActiveSpeed)
        {
            CalculateSpeed();
        }
    }

    /// <summary>
    /// Only the fifth collision triggers the revive offer, because the count must equal 5 exactly;
    /// the counter is cleared again in Revive_Resume.
    /// </summary>
    public void CollisionCountCheck()
    {
        CollisionCount = CollisionCount + 1; 
        if(CollisionCount == 5 )
        {
            StaticVariables._iLevelFaildType = "Collision";
            InGameUIHandler._instance.Call_Revive();
        }
    }

    /// <summary>
    /// Returns to play after a revive by unfreezing the selected car, restoring its engine sound
    /// pitch and volume ranges and reactivating every AI vehicle, then resetting only the condition
    /// named by _iLevelFaildType.
    /// </summary>
    public void Revive_Resume()
    {
        m_GameState = e_GameState.GamePlay;
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<Rigidbody>().isKinematic = false;

        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().minEngineSoundPitch = 0.75f;
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().maxEngineSoundPitch = 1.75f;

        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().minEngineSoundVolume = 0.05f;
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().maxEngineSoundVolume = 0.85f;

        for (int i = 0; i < LevelInfo.instance.AIVechicles.Length; i++)
        {
            LevelInfo.instance.AIVechicles[i].gameObject.SetActive(true);
        }


        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<Rigidbody>().isKinematic = false;


        if(StaticVariables._iLevelFaildType == "Collision")
        {
            GameManager._instance.CollisionCount = 0;
            Debug.Log("Collisons happend");
        }
        else if(StaticVariables._iLevelFaildType == "Time")
        {
            // A time failure gets 30 fresh seconds and a running timer.
            TimerScript.myScript.TimerCanRun = true;
            TimerScript.myScript.TimeInSec = 30;
        }
        else if(StaticVariables._iLevelFaildType == "Fuel")
        {
            // A fuel failure refills the gauge and restarts the fuel drain.
            InGameUIHandler._instance.FuelImage.fillAmount = 1;
            InGameUIHandler._instance.ReducingPetrol();
        }

        // The UI is restored last, after the car and the failure state are ready again.
        InGameUIHandler._instance.Revive.Call_TweenOut();
        InGameUIHandler._instance.mg_PlayArea.gameObject.SetActive(true);
        InGameUIHandler._instance.mg_IngameCanvas.SetActive(true);
       
    }
   
    /// <summary>
    /// Receives each tween value from FillParkingBar and handles it according to the level type.
    /// Past 0.7 the bar is cleared and hidden and the level is completed, through Check_LC on the
    /// level object for CheckPoint levels and through Call_LC for the others.
    /// </summary>
    void FillImage(float _val)
    {
        if(_instance.scr_LevelInfo.LevelType == "CheckPoint")
        {
            Debug.Log("we are in Fill Image In CheckPoint");
            im_ParkingBar.fillAmount = _val;
            if (_val > .7f)
            {
                im_ParkingBar.fillAmount = 0f;

                im_ParkingBar.gameObject.SetActive(false);
                _instance.mlist_Levels[StaticVariables._iSelectedLevel - 1].Check_LC();
            }
        }

        if(_instance.scr_LevelInfo.LevelType == "PassingerType")
        {
            // Passenger levels fill the bar only after CollectedCoins has set canpark.
            if (ParkingController._instance.canpark)
            {
                im_ParkingBar.fillAmount = _val;
                if (_val > .7f)
                {
                    im_ParkingBar.fillAmount = 0f;

                    im_ParkingBar.gameObject.SetActive(false);
                    InGameUIHandler._instance.Call_LC();
                }
            }
        }

        if(_instance.scr_LevelInfo.LevelType == "DistanceBased")
        {
            Debug.Log("we are in DistanceBased Type");
            im_ParkingBar.fillAmount = _val;
            if(_val > .7f)
            {
                im_ParkingBar.fillAmount = 0f;

                im_ParkingBar.gameObject.SetActive(false);
                InGameUIHandler._instance.Call_LC();
            }
        }

        if(_instance.scr_LevelInfo.LevelType == "FuelBased")
        {
            im_ParkingBar.fillAmount = _val;
            if(_val > .7f)
            {
                // Fuel levels also hide the fuel gauge on completion.
                InGameUIHandler._instance.FuelImage.gameObject.SetActive(false);
                im_ParkingBar.fillAmount = 0f;

                im_ParkingBar.gameObject.SetActive(false);
                InGameUIHandler._instance.Call_LC();
            }
        }

        if(_instance.scr_LevelInfo.LevelType == "CoinCollection")
        {
            if(ParkingController._instance.canpark)
            {
                im_ParkingBar.fillAmount = _val;
                if(_val > .7f)
                {
                    InGameUIHandler._instance.CollectCoins.SetActive(false);
                    im_ParkingBar.fillAmount = 0f;

                    im_ParkingBar.gameObject.SetActive(false);
                    InGameUIHandler._instance.Call_LC();
                }
            }
            else
            {
                // Without canpark, coin levels show a warning that is scheduled for destruction
                // after 3 seconds; the null check skips the warning once that reference is gone.
                Debug.Log("Collect all the Coins");
                if (InGameUIHandler._instance.CoinsNotCollecting != null)
                {
                    InGameUIHandler._instance.CoinsNotCollecting.gameObject.SetActive(true);
                    Destroy(InGameUIHandler._instance.CoinsNotCollecting,3);
                }
            }
        }
    }

    /// <summary>
    /// Setting the singleton in Awake makes it available before any Start method runs, including
    /// this manager's own setup.
    /// </summary>
    void Awake()
    {
        _instance = this;
    }
    

    void Start ()
    {     
        Set_InitialProperties();
    }
	
    /// <summary>
    /// Initiaizing some data
    /// </summary>
    public void Set_InitialProperties()
    {
        m_GameState = e_GameState.GamePlay;
        // Levels are one-based, so level 3 uses index 2 in both mlist_Levels and
        // mlist_CarPositions.
        scr_LevelInfo = mlist_Levels[StaticVariables._iSelectedLevel - 1];

        // Every level is hidden before the chosen one is shown, so exactly one level stays active.
        foreach(LevelInfo _levels in mlist_Levels)
        {
            _levels.gameObject.SetActive(false);
        }

        if(!Is_Test)
        {
            mlist_Levels[StaticVariables._iSelectedLevel - 1].gameObject.SetActive(true);
        }
        else
        {
            // Test mode overwrites the shared selected level, which later index lookups in this
            // method and FillImage then use.
            StaticVariables._iSelectedLevel = _iLevelNum;
            scr_LevelInfo = mlist_Levels[StaticVariables._iSelectedLevel - 1];
            mlist_Levels[StaticVariables._iSelectedLevel - 1].gameObject.SetActive(true);
        }
        



        // The same hide-all-then-show-one pattern leaves only the selected car active.
        foreach (GameObject _vehicle in mlist_Cars)
        {
            _vehicle.gameObject.SetActive(false);
        }

       
        mlist_Cars[StaticVariables._iSelectedCar].gameObject.SetActive(true);
        foreach (Transform _CarPos in mlist_CarPositions)
        {
            _CarPos.gameObject.SetActive(false);
        }


        mlist_CarPositions[StaticVariables._iSelectedLevel - 1].gameObject.SetActive(true);  // settting up the position of the vehicle depending on level choosen
       
        // The car is moved to the selected level's start point, copying both its position and its
        // rotation.
        mlist_Cars[StaticVariables._iSelectedCar].gameObject.transform.position = mlist_CarPositions[StaticVariables._iSelectedLevel - 1].transform.position;
        mlist_Cars[StaticVariables._iSelectedCar].gameObject.transform.rotation = mlist_CarPositions[StaticVariables._iSelectedLevel - 1].transform.rotation;


        // The camera follows the selected car.
        RCC_Camera.myScript.playerCar = mlist_Cars[StaticVariables._iSelectedCar].gameObject.transform;

    }

    #region          All Methods

    /// <summary>
    /// Handles a rewarded video result. A value of 0 grants 30 seconds and restarts the timer; any
    /// other value only closes the revive panel.
    /// </summary>
    public void Call_VideoSuccessEvent(int _val)
    {
        if(_val == 0)
        {
            TimerScript.myScript.TimeInSec = 30;
            TimerScript.myScript.TimerCanRun = true;
            InGameUIHandler._instance.Revive.Call_TweenOut();
        }
        else
        {
            InGameUIHandler._instance.Revive.Call_TweenOut();
        }
    }
    #endregion
}
