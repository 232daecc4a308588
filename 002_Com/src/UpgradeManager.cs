/*
 * Runs the garage screen, where the player steps through cars, sees whether each is unlocked, and
 * buys it with coins and gems or with rewarded videos. Unlock state is kept in a PlayerPrefs
 * string with one '0' or '1' per car index, and remaining video counts in a second string with one
 * digit per car. Both keys are passed to RS_SetPrefsHash with defaults in Awake. CheckCurrent_Car
 * sets the buy or play buttons at once, and after CheckCurrentCarTime it lets CheckCurrentCar show
 * that car's model and name and set the arrow buttons. A click in the Garage state raycasts for a
 * car, then plays it, opens the unlock page or starts a purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeManager : MonoBehaviour {
    /// <summary>
    /// Set to the most recently awakened instance. Other scripts, and the arrow handlers here,
    /// reach the manager through it.
    /// </summary>
    public static UpgradeManager myScript;

    public GameObject CameraPosition;
    /// <summary>
    /// PlayerPrefs key for the per-car video counts. Each character is read as one digit through
    /// TypeCasting.CharToInt.
    /// </summary>
    public static string CarVideosCountPref = "CarVideosCountPrefA";

    public GameObject[] Cars;
    public GameObject Btn_BuyCar;
    public GameObject Btn_BuyCarVideo;
    public GameObject Btn_Buy1Car;
    public GameObject Btn_Play;
    public Image Btn_NextCar;
    public Image Btn_PrevCar;
    public Text Text_CarName;

    /// <summary>
    /// CarNames, CarPrices (coins) and CarPriceGems are parallel to Cars by index. Each needs at
    /// least Cars.Length entries, because CurrentCarIndex indexes them directly.
    /// </summary>
    public string[] CarNames;
    public int[] CarPrices;
    public int[] CarPriceGems;
    public GameObject mg_BtnUnlockAllCars;
    public GameObject mg_BtnStoreUnlockCars;
    public GameObject mg_BtnStoreUnlockAllLvls;
    public GameObject mg_BtnStoreUnlockEveryThing;
    public GameObject mg_BtnUnlockAllLevelsInLevelSelection;
    public GameObject AlphaImage;
    public GameObject BtnBuyParent;
    /// <summary>
    /// Default video-count string handed to RS_SetPrefsHash in Awake, with one digit per car.
    /// </summary>
    public string CarVideosCount;
    int CarValue;
    public Text Text_GemsCount;
    public Text Text_Cost;
    /// <summary>
    /// Delay in seconds before the deferred CheckCurrentCar runs. The arrow handlers set it to 0.5
    /// before changing cars.
    /// </summary>
    public float CheckCurrentCarTime;

    /// <summary>
    /// Shared index into Cars, the name and price arrays and both prefs strings. The arrow handlers
    /// keep it between 0 and Cars.Length - 1.
    /// </summary>
    public int CurrentCarIndex;

    void Awake() {
        myScript = this;
        // The default unlock string has one character per car and unlocks only car 0.
        RS_SetPrefsHash.SetHashPrefs_String(MyGamePrefs.UnlockedCars, "1000000000");
        RS_SetPrefsHash.SetHashPrefs_String(CarVideosCountPref, CarVideosCount);
        CheckBtnVisibility();
    }

    /// <summary>
    /// Saves CurrentCarIndex as the selected car, switches the music to Sound_LS, moves the menu to
    /// LevelSelection with UI animation 2, and shows an interstitial if the ads manager exists.
    /// </summary>
    public void BtnAct_Play() {
        if (SoundManager.myScript != null)
            SoundManager.myScript.PlaySound(SoundManager.myScript.Sound_Button);

        if (MusicManager.myScript != null) {
            MusicManager.myScript.StopAll();
            MusicManager.myScript.PlaySound(MusicManager.myScript.Sound_LS);
        }

        StaticVariables._iSelectedCar = CurrentCarIndex;

        Debug.Log("-------Selected Car------- " + StaticVariables._iSelectedCar);

        if (SoundManager.myScript != null) {
            SoundManager.myScript.StopAll();
            if (MusicManager.myScript != null)
                MusicManager.myScript.PlaySound(MusicManager.myScript.Sound_LS);
        }

        MenuHandler._instance.GameState = MenuHandler.GameStates.LevelSelection;

        StartCoroutine(UIAnimationHandler.Instance.Enable_UIAnimation(2));
        MenuHandler._instance.PreviousValue = 2;
        if (MyAdsManager.myScript) {
            MyAdsManager.myScript.Call_Interistial(MyAdsManager.GameStates.LevelSelection, 0, 0);
        }
    }

    public void Upgrade_In() {
        // The garage opens on the car that is already selected.
        CurrentCarIndex = StaticVariables._iSelectedCar;
        CheckCurrent_Car();
        Invoke("UpGradeSound", 0.5f);
    }

    public void UpGradeSound() {
    }

    public void Upgrade_Out() {
        // Disabling these Images hides the arrow graphics when the garage closes.
        Btn_NextCar.enabled = false;
        Btn_PrevCar.enabled = false;
    }

    public void CheckCurrent_Car() {
        char[] chars = PlayerPrefs.GetString(MyGamePrefs.UnlockedCars).ToCharArray();
        char[] charsVdo = PlayerPrefs.GetString(CarVideosCountPref).ToCharArray();
        // Reads the current car's digit, e.g. "0300000000" gives 3 for car 1. Both prefs strings
        // must be at least CurrentCarIndex + 1 long, or indexing throws IndexOutOfRangeException.
        int vdoC = TypeCasting.CharToInt(charsVdo[CurrentCarIndex]);
        Btn_BuyCarVideo.transform.GetChild(0).GetComponent<Text>().text = "Watch " + vdoC + " Video(s) to unlock the Car";
        // Invoke by name delays CheckCurrentCar, which swaps the visible model and arrows, while
        // the buttons below change right away.
        Invoke("CheckCurrentCar", CheckCurrentCarTime);
        Debug.Log("---- INDEX:::" + CurrentCarIndex);
        if (chars[CurrentCarIndex] == '1') {  //Car is already unlocked
            Btn_Play.gameObject.SetActive(true);
            BtnBuyParent.gameObject.SetActive(false);
        }
        else {                                //Car is Locked
            Debug.Log("----- this is locked");
            Btn_Play.gameObject.SetActive(false);
            BtnBuyParent.gameObject.SetActive(true);
            if (CurrentCarIndex == 1) {                         //Code For Second Car (Video Unlock)
                // On this index the price texts are left as they were, because the car is unlocked
                // by video.
                Btn_Buy1Car.gameObject.SetActive(true);
                Btn_BuyCar.gameObject.SetActive(false);
                Debug.Log("hey we are in ");
            }
            else {                                              //Code for rest of the Cars (Money Unlock)
                Debug.Log("hey we are not");
                Btn_BuyCar.gameObject.SetActive(true);
                Btn_Buy1Car.gameObject.SetActive(false);
                Text_GemsCount.text = "" + CarPriceGems[CurrentCarIndex];
                Text_Cost.text = "" + CarPrices[CurrentCarIndex];
            }
        }
    }

    /// <summary>
    /// The fade, camera effect and click sound run on every press, even at the last car. There the
    /// index stays the same and CheckCurrent_Car is not called.
    /// </summary>
    public void BtnAct_NextCar() {
        UpgradeManager.myScript.CheckCurrentCarTime = 0.5f;
        StartCoroutine(FadeInOut._instance.Call_Fade(0.1f));
        MenuHandler._instance.EffectMoveCamera();
        if (SoundManager.myScript != null)
            SoundManager.myScript.PlaySound(SoundManager.myScript.Sound_Button);

        if (CurrentCarIndex < Cars.Length - 1) {
            CurrentCarIndex++;
            CheckCurrent_Car();
        }
    }

    /// <summary>
    /// Mirrors BtnAct_NextCar, stepping down and stopping at index 0.
    /// </summary>
    public void BtnAct_PrevCar() {
        UpgradeManager.myScript.CheckCurrentCarTime = 0.5f;
        StartCoroutine(FadeInOut._instance.Call_Fade(0.1f));
        MenuHandler._instance.EffectMoveCamera();

        Debug.Log("Previous Car Working");
        if (SoundManager.myScript != null)
            SoundManager.myScript.PlaySound(SoundManager.myScript.Sound_Button);

        if (CurrentCarIndex > 0) {
            CurrentCarIndex--;

            CheckCurrent_Car();
        }
    }

    public void CheckCurrentCar() {
        // Prev is hidden at index 0 and Next at the last index, so with a single car both are
        // hidden.
        if (CurrentCarIndex == 0) {
            Btn_PrevCar.enabled = false;
        }
        else {
            Btn_PrevCar.enabled = true;
        }

        if (CurrentCarIndex == Cars.Length - 1) {
            Btn_NextCar.enabled = false;
        }
        else {
            Btn_NextCar.enabled = true;
        }

        //Car Visibility
        for (int i = 0; i < Cars.Length; i++) {
            if (i == CurrentCarIndex) {
                Cars[i].gameObject.SetActive(true);
                Text_CarName.text = "" + CarNames[i];
            }
            else {
                Cars[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Compares only the coin and gem balances with both prices. BtnBuy also requires the car to
    /// still be locked.
    /// </summary>
    public void BtnAct_Buy() {
        Debug.Log("Button Buy is Working");
        if (SoundManager.myScript != null)
            SoundManager.myScript.PlaySound(SoundManager.myScript.Sound_Button);

        //Using Gems For buying Cars
        char[] chars = PlayerPrefs.GetString(MyGamePrefs.UnlockedCars).ToCharArray();
        int coins = StaticVariables._iTotalCoins;
        int gems = StaticVariables._iTotalGems;
        if (coins >= CarPrices[CurrentCarIndex] && gems >= CarPriceGems[CurrentCarIndex]) {
            // SetCoins and SetGems receive negative amounts to spend. UnLockCar then stores the
            // flag.
            MenuHandler._instance.SetCoins(-CarPrices[CurrentCarIndex]);
            MenuHandler._instance.SetGems(-CarPriceGems[CurrentCarIndex]);
            UnLockCar();
        }
    }

    /// <summary>
    /// Writes '1' at the current index, saves the string, refreshes the buttons (now Play), and
    /// makes this car the selected one.
    /// </summary>
    private void UnLockCar() {
        char[] chars = PlayerPrefs.GetString(MyGamePrefs.UnlockedCars).ToCharArray();
        chars[CurrentCarIndex] = '1';
        PlayerPrefs.SetString(MyGamePrefs.UnlockedCars, new string(chars));
        CheckCurrent_Car();
        StaticVariables._iSelectedCar = CurrentCarIndex;
    }

    /// <summary>
    /// Greys out and strips the children of the unlock-all-cars buttons once the unlock string is
    /// ten '1's. It does the same for the unlock-all-levels buttons once every level is unlocked,
    /// and for the store's unlock-everything button when both hold. This method only ever turns
    /// buttons off.
    /// </summary>
    public void CheckBtnVisibility() {
        //UnlockAllCars Button
        if (PlayerPrefs.GetString(MyGamePrefs.UnlockedCars) == "1111111111") {
            mg_BtnUnlockAllCars.transform.GetChild(0).gameObject.SetActive(false);
            mg_BtnUnlockAllCars.transform.GetChild(1).gameObject.SetActive(false);
            mg_BtnUnlockAllCars.GetComponent<Button>().interactable = false;

            //Store Buttons
            mg_BtnStoreUnlockCars.GetComponent<Button>().interactable = false;
            mg_BtnStoreUnlockCars.transform.GetChild(2).gameObject.SetActive(false);
        }
        //levelSelection Unlock All Levels Btn*4
        if (StaticVariables._iUnlockedLevels == StaticVariables._iTotalLevels) {
            mg_BtnUnlockAllLevelsInLevelSelection.transform.GetChild(0).gameObject.SetActive(false);
            mg_BtnUnlockAllLevelsInLevelSelection.transform.GetChild(1).gameObject.SetActive(false);
            mg_BtnUnlockAllLevelsInLevelSelection.GetComponent<Button>().interactable = false;
            //Store
            mg_BtnStoreUnlockAllLvls.GetComponent<Button>().interactable = false;
            mg_BtnStoreUnlockAllLvls.transform.GetChild(2).gameObject.SetActive(false);
        }
        //Unlock Everything
        if (PlayerPrefs.GetString(MyGamePrefs.UnlockedCars) == "1111111111" && StaticVariables._iUnlockedLevels == StaticVariables._iTotalLevels) {
            //Unlock Cars
            mg_BtnUnlockAllCars.transform.GetChild(0).gameObject.SetActive(false);
            mg_BtnUnlockAllCars.transform.GetChild(1).gameObject.SetActive(false);
            mg_BtnUnlockAllCars.GetComponent<Button>().interactable = false;

            mg_BtnStoreUnlockCars.GetComponent<Button>().interactable = false;
            mg_BtnStoreUnlockCars.transform.GetChild(2).gameObject.SetActive(false);
            //Unlock Lvls
            mg_BtnUnlockAllLevelsInLevelSelection.transform.GetChild(0).gameObject.SetActive(false);
            mg_BtnUnlockAllLevelsInLevelSelection.transform.GetChild(1).gameObject.SetActive(false);
            mg_BtnUnlockAllLevelsInLevelSelection.GetComponent<Button>().interactable = false;

            mg_BtnStoreUnlockAllLvls.GetComponent<Button>().interactable = false;
            mg_BtnStoreUnlockAllLvls.transform.GetChild(2).gameObject.SetActive(false);

            //Unlock Everything
            mg_BtnStoreUnlockEveryThing.GetComponent<Button>().interactable = false;
            mg_BtnStoreUnlockEveryThing.transform.GetChild(2).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Runs after a rewarded video and lowers the current car's video count by one. For example,
    /// '2' is saved as 1. The next call reaches 0, runs UnLockCar and saves '0'. A count already at
    /// 0 changes nothing, and the label just shows 0.
    /// </summary>
    public void VideoSuccess_CarUnlock() {
        if (SoundManager.myScript != null)
            SoundManager.myScript.PlaySound(SoundManager.myScript.Sound_Button);
        //Reduce Ad Count on OK button Click and unlock Car Successfully
        char[] chars = PlayerPrefs.GetString(CarVideosCountPref).ToCharArray();
        int Count = TypeCasting.CharToInt(chars[CurrentCarIndex]);

        if (Count > 0) {
            Count--;
            chars[CurrentCarIndex] = TypeCasting.IntToChar(Count, 0);
            if (Count <= 0) {
                chars[CurrentCarIndex] = '0';
                UnLockCar();
            }
            // This is saved after UnLockCar, whose CheckCurrent_Car read the older string for its
            // label. The label set below replaces that text.
            PlayerPrefs.SetString(CarVideosCountPref, new string(chars));
        }

        Btn_BuyCarVideo.transform.GetChild(0).GetComponent<Text>().text = "Watch " + Count + " Video(s) to unlock the Car";
    }

    public void RayCastImplementation() {

        Debug.Log(!(MenuHandler._instance.GameState == MenuHandler.GameStates.Garage));
        // Clicks outside the Garage state are ignored.
        if (MenuHandler._instance.GameState != MenuHandler.GameStates.Garage) return;
        RaycastHit hit;
        // The ray goes from the main camera through the mouse position, up to 100 units.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out hit, 100)) {
            print("Hit Name : " + hit.collider.gameObject.name);
            // A digit from 1 to 11 in the hit name only gates the action, once however many match.
            // The car acted on is always CurrentCarIndex.
            for (int i = 1; i <= 11; i++) {
                if (hit.collider.gameObject.name.Contains("" + i)) {
                    // The click counts only when CameraPosition is at z 43 or beyond.
                    if (CameraPosition.transform.position.z >= 43) {
                        Debug.Log("here working");
                        Debug.Log("Game Object Name" + hit.collider.gameObject.name);
                        char[] chars = PlayerPrefs.GetString(MyGamePrefs.UnlockedCars).ToCharArray();
                        // Re-syncs the visible model and arrows before acting on CurrentCarIndex.
                        CheckCurrentCar();

                        // An unlocked car goes straight to level selection. For a locked car, the
                        // unlock page opens with both prices if the player can afford them;
                        // otherwise BtnAct_CallIAPBuy is called with 2.
                        if (chars[CurrentCarIndex] == '1') {
                            Debug.Log("we are in if");
                            BtnAct_Play();

                        }
                        else {

                            Debug.Log("Current Car Index Value" + CurrentCarIndex);
                            if (StaticVariables._iTotalCoins >= CarPrices[CurrentCarIndex]
                            && StaticVariables._iTotalGems >= CarPriceGems[CurrentCarIndex]) {
                                Debug.Log("price" + CarPrices[CurrentCarIndex]);
                                Debug.Log("Total Coins" + StaticVariables._iTotalCoins);
                                MenuHandler._instance.UnlockAllCarsEnable(CarPrices[CurrentCarIndex], CarPriceGems[CurrentCarIndex]);

                            }
                            else {
                                if (BtnAct_AdsRelated.myScript) {
                                    BtnAct_AdsRelated.myScript.BtnAct_CallIAPBuy(2);
                                }
                            }
                        }
                    }
                    break;
                }
            }
        }
    }
    public void Update() {
        // Each left-button press runs the raycast, and the state checks happen inside it.
        if (Input.GetMouseButtonDown(0)) {
            RayCastImplementation();
        }

    }
    /// <summary>
    /// Buy button on the unlock page. If the car is locked and both balances are enough, it spends
    /// them, unlocks the car and closes the page; otherwise nothing changes.
    /// </summary>
    public void BtnBuy() {
        if (SoundManager.myScript != null)
            SoundManager.myScript.PlaySound(SoundManager.myScript.Sound_Button);
        //Using Gems For buying Cars
        char[] chars = PlayerPrefs.GetString(MyGamePrefs.UnlockedCars).ToCharArray();
        int coins = StaticVariables._iTotalCoins;
        int gems = StaticVariables._iTotalGems;
        Debug.Log("current index value" + chars[CurrentCarIndex]);
        if (chars[CurrentCarIndex] != '1') {     //buying the Car
            Debug.Log("hey we are");
            if (coins >= CarPrices[CurrentCarIndex] && gems >= CarPriceGems[CurrentCarIndex]) {
                Debug.Log("we are In Buy Condition");
                MenuHandler._instance.SetCoins(-CarPrices[CurrentCarIndex]);
                MenuHandler._instance.SetGems(-CarPriceGems[CurrentCarIndex]);
                UnLockCar();
                MenuHandler._instance.CloseUnlockCarsPage();
            }
        }
    }
}
