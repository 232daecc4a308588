/*
 * Runs the in-game HUD and the pause, help, revive, level-complete and level-fail screens for one
 * level. Awake registers the static instance and turns on the controls chosen in StaticVariables;
 * Start hides the result pages, shows first-time help and readies the player car, and AI cars come
 * on a second later through a name-based Invoke. Call_LC, Call_LF and Call_Revive share one
 * pattern: mute the engine, disable the AI cars and freeze the car, then check GameManager's game
 * state before opening a page. Rewards reach the StaticVariables totals half a second after
 * Call_LC or Call_LF, and button clicks arrive as strings in OnBtnClick, which also leaves the
 * level by storing a scene name and loading LoadingScene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InGameUIHandler : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the running handler; other scripts and FillPetrol reach it through this
    /// field, and if two handlers exist the one whose Awake runs last wins.
    /// </summary>
    public static InGameUIHandler _instance;
    [Header("UI Obj's")]
    public PageAnimHandler LevelComplete;
    public PageAnimHandler LevelFail;
    /// <summary>
    /// Page opened by Call_Revive; its child 1 holds one message per fail type, chosen there by
    /// index.
    /// </summary>
    public PageAnimHandler Revive;

    public GameObject mg_Pause;
    public GameObject mg_PlayArea;
    public GameObject mg_IngameCanvas;
    public GameObject mg_Help;


    [Header("LC Data")]
    public Text LevelCollisions;
    public Text LevelTime;
    public Text LevelScore;
    public Text TotalScore;

    [Header("LF Data")]
    public Text LevelScoreLF;
    public Text TotalScoreLF;
    public Text LevelCollisionsLF;  

    /// <summary>
    /// Message shown by EnableParkingInfo; while it is visible outside the GamePlay state,
    /// Call_Revive stops before opening the revive page.
    /// </summary>
    public GameObject ParkingInfo;

    /// <summary>
    /// Fixed coin reward added by ShowLFProperties each time the fail page fills in, so a total of
    /// 1000 coins becomes 1100.
    /// </summary>
    int LevelFaildReward = 100;

    public Text CollisionCountTxt;
    
    public GameObject ButtonControlls1;
    public GameObject ButtonControlls2;
    public GameObject SteeringControlls;
    public GameObject TiltControlls;

    public GameObject Brake, acceleration;
    public Vector3 ButtonsTimeBrakePosition, ButtonTimeAcceelationPosition;
    public Vector3 TiltTimeBrakePosition, TiltTImeAccelationPosition;
    public  PageAnimHandler Pack1 , Pack2;
    
    public GameObject FuelParentObject;
    public Image FuelImage;
    
    public GameObject CollectCoins;
    public Text CoinsCount;
    public GameObject IndicationCoins;
    
    public GameObject CoinsNotCollecting;
    public Text _txtSpeed;
    public GameObject SpeedObject;
    public GameObject PsngrLvlTypeMsg;

    public GameObject DistanceMessage;
    public GameObject DistanceParent;

    public GameObject UnlockAllLevels;
    
    /// <summary>
    /// Filled by ShowLCProperties: _iTotalReward is the level reward plus the timer reward, and it
    /// is the amount added to the coin total.
    /// </summary>
    int _iLevelReward;
    int _iTimerReward;
    int _iTotalReward;
    public Text[] Text_TotalGems;

    /// <summary>
    /// Awake runs before any Start in the scene, so the control objects and the RCC_Settings
    /// steering flags are set before the first frame is played.
    /// </summary>
    void Awake()
    {
        _instance = this;
        SelectedControllsEnable(StaticVariables._iSelectedControlls); 
                mg_IngameCanvas.gameObject.SetActive(true);
                mg_PlayArea.gameObject.SetActive(true);
    }
    void Start()
    {
        // AI cars come on one second after Start through an Invoke by method name, so renaming
        // AISetting breaks it without a compile error.
        Invoke("AISetting", 1f);
        mg_Help.SetActive(false);
        mg_Pause.gameObject.SetActive(false);
        mg_IngameCanvas.gameObject.SetActive(true);
        // Both result pages are tweened out at the start, so neither is left showing when the
        // level begins.
        LevelComplete.Call_TweenOut();
        LevelFail.Call_TweenOut();
        // First-time help shows only on level 1 while _iHelpDone is 0; the timer is held until
        // Btn_Help sets _iHelpDone to 1 and lets it run again.
        if (StaticVariables._iSelectedLevel == 1 && StaticVariables._iHelpDone == 0)
        {
            LevelComplete.Call_TweenOut();
            LevelFail.Call_TweenOut();
            TimerScript.myScript.TimerCanRun = false;
            mg_Help.SetActive(true);

            // Help children are picked by control scheme: child 3 for buttons, 2 for steering and
            // 9 for tilt, with the others hidden and tilt also hiding child 4. A scheme matching
            // none of the three strings leaves the children as laid out.
            if(StaticVariables._iSelectedControlls =="buttons")
            {
                mg_Help.gameObject.transform.GetChild(2).gameObject.SetActive(false);
                mg_Help.gameObject.transform.GetChild(9).gameObject.SetActive(false);
                mg_Help.gameObject.transform.GetChild(3).gameObject.SetActive(true);
            }

            if (StaticVariables._iSelectedControlls == "steering")
            {
                mg_Help.gameObject.transform.GetChild(3).gameObject.SetActive(false);
                mg_Help.gameObject.transform.GetChild(9).gameObject.SetActive(false);
                mg_Help.gameObject.transform.GetChild(2).gameObject.SetActive(true);
            }

            if (StaticVariables._iSelectedControlls == "tilt")
            {
                mg_Help.gameObject.transform.GetChild(3).gameObject.SetActive(false);
                mg_Help.gameObject.transform.GetChild(2).gameObject.SetActive(false);
                mg_Help.gameObject.transform.GetChild(4).gameObject.SetActive(false);
                mg_Help.gameObject.transform.GetChild(9).gameObject.SetActive(true);
            }
        }

        if (SoundManager.myScript != null)
        {
            SoundManager.myScript.StopAll();
            SoundManager.myScript.PlaySound(SoundManager.myScript.Sound_Button);
        }

        if (MusicManager.myScript != null)
        {
            MusicManager.myScript.StopAll();
            MusicManager.myScript.PlaySound(MusicManager.myScript.Sound_InGameBG);
        }
        // The car becomes non-kinematic and gets a 0.75 to 1.75 pitch range and a 0.05 to 0.85
        // volume range; Call_LC, Call_LF and Call_Revive set it kinematic and zero these values.
        // The selected car index must be valid in mlist_Cars.
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<Rigidbody>().isKinematic = false;

        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().minEngineSoundPitch = 0.75f;
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().maxEngineSoundPitch = 1.75f;
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().minEngineSoundVolume= 0.05f;
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().maxEngineSoundVolume = 0.85f;
        if (MyAdsManager.myScript)
        {
            MyAdsManager.myScript.Call_Interistial(MyAdsManager.GameStates.InGame, 0f, 0);
        }
    }

    public void AISetting()
    {
        // Activates every entry in LevelInfo's AI list; Call_LC, Call_LF and Call_Revive
        // deactivate the same list.
        for (int i = 0; i < LevelInfo.instance.AIVechicles.Length; i++)
        {
            LevelInfo.instance.AIVechicles[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Starts the fuel gauge draining: iTween moves a value linearly from 1 to 0 over the level's
    /// Time_OfReducingPetrol seconds, after a 0.1 s delay, and passes each step to FillPetrol by
    /// name.
    /// </summary>
    public void ReducingPetrol()
    {
                FuelParentObject.gameObject.SetActive(true);
                FuelImage.gameObject.SetActive(true);

        iTween.ValueTo(_instance.FuelImage.gameObject, iTween.Hash("from", 1, "to", 0, "time", GameManager._instance.scr_LevelInfo.Time_OfReducingPetrol, "delay", 0.1f,"onupdate", "FillPetrol", "easetype", iTween.EaseType.linear, "Onupdatetarget", this.gameObject));
    }

    /// <summary>
    /// Writes each tween value into the gauge fill, so halfway through a 60 s drain the fill is
    /// 0.5. Only an update equal to exactly 0 sets the fail type to Fuel and opens the revive page.
    /// </summary>
    private void FillPetrol(float _val)
    {
                _instance.FuelImage.fillAmount = _val;
                if (_val == 0)
                {
                    StaticVariables._iLevelFaildType = "Fuel";
                    Call_Revive();
                }
           
    }

 /// <summary>
 /// Maps a control name to the RCC steering flags and the on-screen controls: buttons turns both
 /// flags off, steering turns on the wheel flag, and tilt turns on the accelerometer flag. Any
 /// other name changes nothing. The brake sits at (-255, 73) except under tilt, where it moves to
 /// (-900, 73); acceleration stays at (-100, 115) in all three cases.
 /// </summary>
 public void SelectedControllsEnable(string name)
    {
        if (name == "buttons")
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            SteeringControlls.gameObject.SetActive(false);
            ButtonControlls1.gameObject.SetActive(true);
            ButtonControlls2.gameObject.SetActive(true);
            Brake.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-255, 73);
            acceleration.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-100, 115);
        }

        else if (name == "steering")
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            ButtonControlls1.gameObject.SetActive(false);
            ButtonControlls2.gameObject.SetActive(false);
            SteeringControlls.gameObject.SetActive(true);
            Brake.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-255, 73);
            acceleration.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-100, 115);
        }
        else
        if (name == "tilt")
        {
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            SteeringControlls.gameObject.SetActive(false);
            ButtonControlls1.gameObject.SetActive(false);
            ButtonControlls2.gameObject.SetActive(false);
            Brake.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-900, 73);
            acceleration.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-100, 115);
            Debug.Log("we are in  tilt Controller");
        }
    }

    /// <summary>
    /// Refreshes the collision counter every frame from GameManager's count.
    /// </summary>
    public void Update()
    {
        CollisionCountTxt.text = GameManager._instance.CollisionCount.ToString();
    }
    /// <summary>
    /// UI buttons pass their action as a string. The button sound plays on every call, and a string
    /// that matches no case does nothing else.
    /// </summary>
    public void OnBtnClick(string _str)
    {
        if (SoundManager.myScript != null)
        {
            SoundManager.myScript.PlaySound(SoundManager.myScript.Sound_Button);
        }

        switch (_str)
        {
            case "Btn_Pause":
                // Call_Pause sets timeScale to 0, pauses audio and sets the Pause state; the HUD
                // and play area are hidden after it.
                Call_Pause(true);
                mg_IngameCanvas.gameObject.SetActive(false);
                mg_PlayArea.gameObject.SetActive(false);
                break;
            // Resume sets GamePlay and timeScale itself, shows the HUD, then Call_Pause(false)
            // hides the pause page and clears the audio pause.
            case "Btn_Resume":
                GameManager._instance.m_GameState = GameManager.e_GameState.GamePlay;
                Time.timeScale = 1;
                mg_IngameCanvas.gameObject.SetActive(true);
                mg_PlayArea.gameObject.SetActive(true);
                Call_Pause(false);
                break;
            case "Btn_Retry":
                // Time.timeScale and AudioListener.pause are global and outlast a scene load, so
                // both are cleared before leaving a paused game.
                Time.timeScale = 1f;
                AudioListener.pause = false;
                GameManager._instance.m_GameState = GameManager.e_GameState.GamePlay;
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_Interistial(MyAdsManager.GameStates.LF, 0f, 0);
                }
                // The target scene name is stored in LoadingManager.SceneName first, then
                // LoadingScene is loaded; a retry targets FinalSet_Levels.
                LoadingManager.SceneName = "FinalSet_Levels";
                SceneManager.LoadScene("LoadingScene");
                break;
            case "Btn_Home":
                Time.timeScale = 1f;
                AudioListener.pause = false;
                if (MusicManager.myScript != null)
                {
                    MusicManager.myScript.StopAll();
                    MusicManager.myScript.PlaySound(MusicManager.myScript.Sound_Menu);
                }
                if (SoundManager.myScript != null)
                {
                    SoundManager.myScript.StopAll();
                    SoundManager.myScript.PlaySound(SoundManager.myScript.Sound_Button);
                }
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_Interistial(MyAdsManager.GameStates.LF, 0f, 0);
                }
                // Home and Garage both go to MenuMultiVechicles and differ in the value stored in
                // _iGarageOrMenuLoad: menu here, garage there.
                StaticVariables._iGarageOrMenuLoad = "menu";
                LoadingManager.SceneName = "MenuMultiVechicles";
                SceneManager.LoadScene("LoadingScene");
                break;
            case "Btn_Garage":
                AudioListener.pause = false;
                if (MusicManager.myScript != null)
                {
                    MusicManager.myScript.StopAll();
                    MusicManager.myScript.PlaySound(MusicManager.myScript.Sound_Menu);
                }
                if (SoundManager.myScript != null)
                {
                    SoundManager.myScript.StopAll();
                    SoundManager.myScript.PlaySound(SoundManager.myScript.Sound_Button);
                }
                Time.timeScale = 1f;
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_Interistial(MyAdsManager.GameStates.LF, 0f, 0);
                }
                Debug.Log("Hello we are in Garage");
                StaticVariables._iGarageOrMenuLoad = "garage";
                LoadingManager.SceneName = "MenuMultiVechicles";
                SceneManager.LoadScene("LoadingScene");
                break;
            // Next goes to the same menu scene with the same garage flag as Btn_Garage.
            case "Btn_Next":
                if (SoundManager.myScript != null)
                {
                    SoundManager.myScript.StopAll();
                    SoundManager.myScript.PlaySound(SoundManager.myScript.Sound_Button);
                }
                if (MusicManager.myScript != null)
                {
                    MusicManager.myScript.StopAll();
                    MusicManager.myScript.PlaySound(MusicManager.myScript.Sound_Menu);
                }
                if (MyAdsManager.myScript)
                {
                    MyAdsManager.myScript.Call_Interistial(MyAdsManager.GameStates.LF, 0f, 0);
                }
                StaticVariables._iGarageOrMenuLoad = "garage";
                LoadingManager.SceneName = "MenuMultiVechicles";
                SceneManager.LoadScene("LoadingScene");
                break;
            // Closes help for good: with _iHelpDone at 1, Start no longer shows it on later level
            // 1 runs, and the timer held in Start runs again.
            case "Btn_Help":
                StaticVariables._iHelpDone = 1;
                mg_Help.SetActive(false);
                TimerScript.myScript.TimerCanRun = true;
                break;
                case "pack1":
                Debug.Log("we are in  pack1");
                Pack1.Call_TweenIn();
                break;
                case "pack2":
                Debug.Log("we are in  pack2");
                Pack2.Call_TweenIn();
                break;
        }
    }

    /// <summary>
    /// Pausing and resuming move three pieces of global state together: timeScale 0 or 1,
    /// AudioListener.pause, and GameManager's state Pause or GamePlay. Call_LC goes on only from
    /// GamePlay, so the complete page cannot open while paused.
    /// </summary>
    public void Call_Pause(bool _isActive)
    {
        mg_Pause.SetActive(_isActive);
        if (_isActive)
        {
            Time.timeScale = 0f;
            AudioListener.pause = true;
            GameManager._instance.m_GameState = GameManager.e_GameState.Pause;
        }
        else
        {
            Time.timeScale = 1f;
            AudioListener.pause = false;
            GameManager._instance.m_GameState = GameManager.e_GameState.GamePlay;
        }
    }
    /// <summary>
    /// Ends the level as won. Muting, disabling the AI and freezing run before the state check, so
    /// they happen on every call; the rest runs once, from GamePlay, because it switches the state
    /// to LC.
    /// </summary>
    public void Call_LC()
    {
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().minEngineSoundPitch = 0f;
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().maxEngineSoundPitch = 0f;
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().minEngineSoundVolume = 0f;
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().maxEngineSoundVolume = 0f;
        for (int i = 0; i < LevelInfo.instance.AIVechicles.Length; i++)
        {
            LevelInfo.instance.AIVechicles[i].gameObject.SetActive(false);
        }
        // Making the car kinematic freezes it in place so physics cannot move it behind the result
        // screen; the timer stops so that no time-out revive opens over it.
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<Rigidbody>().isKinematic = true;
        TimerScript.myScript.TimerCanRun = false;

        if (GameManager._instance.m_GameState != GameManager.e_GameState.GamePlay)
        {
            return;
        }

        if (MusicManager.myScript != null)
        {
            MusicManager.myScript.StopAll();
            MusicManager.myScript.PlaySound(MusicManager.myScript.Sound_LC);
        }

        if (SoundManager.myScript != null)
        {
            SoundManager.myScript.StopAll();
            SoundManager.myScript.PlaySound(SoundManager.myScript.Sound_Button);
        }

        GameManager._instance.m_GameState = GameManager.e_GameState.LC;
        mg_IngameCanvas.gameObject.SetActive(false);
        mg_PlayArea.gameObject.SetActive(false);

        // Unlocks one more level only when the level played is at or beyond the highest unlocked
        // and the total is not yet reached. With unlocked 3, level 3 and total 20, unlocked
        // becomes 4; replaying level 2, or finishing with 20 of 20 unlocked, leaves it unchanged.
        if (StaticVariables._iUnlockedLevels <= StaticVariables._iSelectedLevel)
        {
            if (StaticVariables._iUnlockedLevels < StaticVariables._iTotalLevels)
            {
                StaticVariables._iUnlockedLevels += 1;
                Debug.Log("Unlocked Levels" + StaticVariables._iUnlockedLevels);
            }
        }

        // Rewards fill in half a second later through an Invoke by name, while the complete page
        // tweens in.
        Invoke("ShowLCProperties", 0.5f);
        LevelComplete.Call_TweenIn();

        if (MyAdsManager.myScript)
        {
            MyAdsManager.myScript.Call_Interistial(MyAdsManager.GameStates.LC, 0.5f, StaticVariables._iSelectedLevel);
        }
    }
    /// <summary>
    /// Ends the level as lost, with the same freeze as Call_LC. Each counted failure raises
    /// _iLevelFaildCount, a static that outlives scene reloads, and every third one resets it to 0
    /// and shows the UnlockAllLevels panel beside the fail page; other failures hide the panel. For
    /// example, fails 1 and 2 hide it, fail 3 shows it, and the count restarts.
    /// </summary>
    public void Call_LF()
    {
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().minEngineSoundPitch = 0f;
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().maxEngineSoundPitch = 0f;
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().minEngineSoundVolume = 0f;
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().maxEngineSoundVolume = 0f;
        for (int i = 0; i < LevelInfo.instance.AIVechicles.Length; i++)
        {
            LevelInfo.instance.AIVechicles[i].gameObject.SetActive(false);
        }
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<Rigidbody>().isKinematic = true;
        TimerScript.myScript.TimerCanRun = false;
        // The count, rewards and fail screen run only from GamePlay or Revive, so a second call
        // while the fail screen shows does nothing more.
        if (GameManager._instance.m_GameState != GameManager.e_GameState.GamePlay && GameManager._instance.m_GameState != GameManager.e_GameState.Revive)
        {
            return;
        }
        StaticVariables._iLevelFaildCount +=1;
        if (StaticVariables._iLevelFaildCount == 3)
        {
            StaticVariables._iLevelFaildCount = 0;
            UnlockAllLevels.gameObject.SetActive(true);
            GameManager._instance.m_GameState = GameManager.e_GameState.LF;
            if (GameManager._instance.m_GameState == GameManager.e_GameState.GamePlay || GameManager._instance.m_GameState == GameManager.e_GameState.Revive)
                return;

            // The guard above lets Call_LF run from the Revive state, so a revive page that is
            // still open is closed before the fail page.
            if (Revive.gameObject.activeInHierarchy)
            {
                Revive.gameObject.SetActive(false);
            }

            if (MusicManager.myScript != null)
            {
                MusicManager.myScript.StopAll();
                MusicManager.myScript.PlaySound(MusicManager.myScript.Sound_LF);
            }
            GameManager._instance.m_GameState = GameManager.e_GameState.LF;
            mg_IngameCanvas.gameObject.SetActive(false);
            mg_PlayArea.gameObject.SetActive(false);
            // ShowLFProperties pays the fail reward half a second later, called by name.
            Invoke("ShowLFProperties", 0.5f);
            LevelFail.Call_TweenIn();
           
        }
        else
        {
            UnlockAllLevels.gameObject.SetActive(false);
            GameManager._instance.m_GameState = GameManager.e_GameState.LF;
            if (GameManager._instance.m_GameState == GameManager.e_GameState.GamePlay || GameManager._instance.m_GameState == GameManager.e_GameState.Revive)
                return;

            if (Revive.gameObject.activeInHierarchy)
            {
                Revive.gameObject.SetActive(false);
            }

            if (MusicManager.myScript != null)
            {
                MusicManager.myScript.StopAll();
                MusicManager.myScript.PlaySound(MusicManager.myScript.Sound_LF);
            }
            GameManager._instance.m_GameState = GameManager.e_GameState.LF;
            mg_IngameCanvas.gameObject.SetActive(false);
            mg_PlayArea.gameObject.SetActive(false);
            Invoke("ShowLFProperties", 0.5f);
            LevelFail.Call_TweenIn();
        }
        

        if (MyAdsManager.myScript)
        {
            MyAdsManager.myScript.Call_Interistial(MyAdsManager.GameStates.LF, 0.25f, StaticVariables._iSelectedLevel);
        }
    }

    /// <summary>
    /// Resets the fail counter to 0 and hides the panel, so three more counted failures are needed
    /// before it shows again.
    /// </summary>
    public void Closes_UnlockAllLevels()
    {
        StaticVariables._iLevelFaildCount = 0;
        UnlockAllLevels.SetActive(false);
    }

    /// <summary>
    /// Opens the revive page with a message chosen by StaticVariables._iLevelFaildType. The freeze
    /// runs first on every call; the page then opens unless the state is not GamePlay while
    /// ParkingInfo is showing.
    /// </summary>
    public void Call_Revive()
    {
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().minEngineSoundPitch = 0f;
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().maxEngineSoundPitch = 0f;
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().minEngineSoundVolume = 0f;
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<RCC_CarControllerV3>().maxEngineSoundVolume = 0f;
        for (int i = 0; i < LevelInfo.instance.AIVechicles.Length; i++)
        {
            LevelInfo.instance.AIVechicles[i].gameObject.SetActive(false);
        }
        GameManager._instance.mlist_Cars[StaticVariables._iSelectedCar].GetComponent<Rigidbody>().isKinematic = true;
        if (GameManager._instance.m_GameState != GameManager.e_GameState.GamePlay && ParkingInfo.gameObject.activeInHierarchy)
        {
            return;
        }

        // Under Revive's child 1, child 2 shows for Collision, child 1 for Time and child 3 for
        // Fuel, and the other two are hidden; any other type leaves all three as they were.
        if (StaticVariables._iLevelFaildType == "Collision")
        {
            StaticVariables._iLevelFaildType = "Collision";
            Revive.gameObject.transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
            Revive.gameObject.transform.GetChild(1).GetChild(3).gameObject.SetActive(false);
            Revive.gameObject.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
        }

        if (StaticVariables._iLevelFaildType == "Time")
        {
            Revive.gameObject.transform.GetChild(1).GetChild(2).gameObject.SetActive(false);
            Revive.gameObject.transform.GetChild(1).GetChild(3).gameObject.SetActive(false);
            Revive.gameObject.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
        }

        if (StaticVariables._iLevelFaildType == "Fuel")
        {
            Revive.gameObject.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
            Revive.gameObject.transform.GetChild(1).GetChild(2).gameObject.SetActive(false);
            Revive.gameObject.transform.GetChild(1).GetChild(3).gameObject.SetActive(true);
        }

        mg_IngameCanvas.gameObject.SetActive(false);
        mg_PlayArea.gameObject.SetActive(false);
        // The Revive state must be set here, because Call_LF goes on only from GamePlay or
        // Revive.
        GameManager._instance.m_GameState = GameManager.e_GameState.Revive;
        Revive.Call_TweenIn();

    }
    /// <summary>
    /// The level reward is 200 per level number, and the total adds _iTimerReward. Level 4 gives
    /// 800, so with a timer reward of 0 the coins go from 1000 to 1800.
    /// </summary>
    private void ShowLCProperties()
    {
        _iLevelReward = StaticVariables._iSelectedLevel * 200;

        _iTotalReward = _iLevelReward + _iTimerReward;


        iTween.ValueTo(LevelScore.gameObject, iTween.Hash("from", 0, "to", _iLevelReward,
            "onupdate", "UpdateScore", "time", 0.5f, "delay", 0.15f, "easetype", iTween.EaseType.linear, "onupdatetarget", this.gameObject));

        // Coins are added before the total tween starts, so the display counts up from 0 to the
        // new total.
        StaticVariables._iTotalCoins += _iTotalReward;
        iTween.ValueTo(TotalScore.gameObject, iTween.Hash("from", 0, "to", StaticVariables._iTotalCoins,
            "onupdate", "UpdateTotalScore", "time", 0.5f, "delay", 0.15f, "easetype", iTween.EaseType.linear, "onupdatetarget", this.gameObject));

        iTween.ValueTo(LevelCollisions.gameObject, iTween.Hash("from", 0, "to", GameManager._instance.CollisionCount,
            "onupdate", "UpdateCollision", "time", 0.5f, "delay", 0.15f, "easetype", iTween.EaseType.linear, "onupdatetarget", this.gameObject));

        // The time comes from min1 and sec1, set by LFUsedTime, each padded to two digits: 3 min 7
        // s reads 03:07, and with nothing stored it reads 00:00.
        LevelTime.text = string.Empty + min1.ToString("00") + ":" + sec1.ToString("00");

        // SetCoins with no argument adds 0 and only refreshes the coin texts; SetGems(2) grants
        // two gems on each complete page.
        SetCoins();

        SetGems(2);
    }

    /// <summary>
    /// Adds the given count to the static gem total and writes it, prefixed with "$ ", into every
    /// gem text; a negative count subtracts.
    /// </summary>
    public void SetGems(int _tempGems)
    {
        StaticVariables._iTotalGems = StaticVariables._iTotalGems + _tempGems;
        for (int i = 0; i < Text_TotalGems.Length; i++)
        {
            Text_TotalGems[i].text = "$ " + StaticVariables._iTotalGems.ToString();
        }
    }


    /// <summary>
    /// iTween onupdate targets, called by name with each in-between value while the counts animate,
    /// so their names must match the strings passed to iTween.
    /// </summary>
    private void UpdateScore(int _val)
    {
        LevelScore.text = string.Empty + _val;
    }
    private void UpdateTotalScore(int _val)
    {
        TotalScore.text = string.Empty + _val;
    }
    private void UpdateCollision(int _val)
    {
        LevelCollisions.text = string.Empty + _val;
    }
    
    /// <summary>
    /// Pays LevelFaildReward on a fail and animates the score, the collisions and the new coin
    /// total the same way as ShowLCProperties, then grants two gems.
    /// </summary>
    private void ShowLFProperties()
    {
        iTween.ValueTo(LevelScoreLF.gameObject, iTween.Hash("from", 0, "to", LevelFaildReward,
            "onupdate", "UpdateLFScore", "time", 0.5f, "delay", 0.15f, "easetype", iTween.EaseType.linear, "onupdatetarget", this.gameObject));

        StaticVariables._iTotalCoins += LevelFaildReward;

        iTween.ValueTo(LevelCollisionsLF.gameObject, iTween.Hash("from", 0, "to", GameManager._instance.CollisionCount,
            "onupdate", "UpdateCollisionLF", "time", 0.5f, "delay", 0.15f, "easetype", iTween.EaseType.linear, "onupdatetarget", this.gameObject));
        
        iTween.ValueTo(TotalScoreLF.gameObject, iTween.Hash("from", 0, "to", StaticVariables._iTotalCoins,
            "onupdate", "UpdateTotalScoreLF", "time", 0.5f, "delay", 0.15f, "easetype", iTween.EaseType.linear, "onupdatetarget", this.gameObject));
        
        SetCoins();
        SetGems(2);
    }

    /// <summary>
    /// Onupdate targets for the fail page tweens, matched by name to the strings in
    /// ShowLFProperties.
    /// </summary>
    public void UpdateLFScore(int _val)
    {
        LevelScoreLF.text = string.Empty + _val;
    }
    public void UpdateCollisionLF(int _val)
    {
        LevelCollisionsLF.text = string.Empty + _val;
    }
    public void UpdateTotalScoreLF(int _val)
    {
        TotalScoreLF.text = string.Empty + _val;
    }
    /// <summary>
    /// Last minutes and seconds passed to LFUsedTime; both start at 0.
    /// </summary>
    int min1, sec1;
    /// <summary>
    /// Stores the time for the complete page, which reads it in ShowLCProperties 0.5 s after
    /// Call_LC; a time stored later than that is not shown.
    /// </summary>
    public void LFUsedTime(int min, int sec)
    {
        min1 = min;
        sec1 = sec;
    }
    public Text[] Text_TotalCoins;
    /// <summary>
    /// Adds the optional amount, 0 by default, to the static coin total and writes it into every
    /// coin text.
    /// </summary>
    public void SetCoins(int _tempcoins = 0)
    {
        StaticVariables._iTotalCoins = StaticVariables._iTotalCoins + _tempcoins;
        for (int i = 0; i < Text_TotalCoins.Length; i++)
        {
            Text_TotalCoins[i].text = "$ " + StaticVariables._iTotalCoins.ToString();
        }
    }

    /// <summary>
    /// Showing scales the message up from zero with a spring ease over 0.5 s; passing false only
    /// hides it.
    /// </summary>
    public void EnableParkingInfo(bool _isactive)
    {
        ParkingInfo.SetActive(_isactive);
        if (_isactive)
        {
            iTween.ScaleFrom(ParkingInfo.gameObject, iTween.Hash("scale", Vector3.zero,
                "time", 0.5f, "EaseType", iTween.EaseType.spring));

            // Hides the message after 2 seconds, but only if it was shown by this method; a hide
            // queued for an earlier message is dropped so each message stays its 2 seconds.
            CancelInvoke("DisableParkingInfo");
            Invoke("DisableParkingInfo", 2);
        }
    }

    /// <summary>
    /// Called by name through the Invoke in EnableParkingInfo.
    /// </summary>
    private void DisableParkingInfo()
    {
        ParkingInfo.SetActive(false);
    }
}
