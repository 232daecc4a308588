/*
 * Drives the main menu scene. A static instance gives other scripts access, and Start shows the
 * saved coin and gem totals and enters the menu. Buttons pass an action name to Menu_Action. Each
 * page switch starts a UIAnimationHandler coroutine with a page index, records GameState and often
 * PreviousValue, and may refresh UpgradeManager, play menu music or request an interstitial ad.
 * Coin and gem changes write straight to the StaticVariables properties and then refresh the
 * labels.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class MenuHandler : MonoBehaviour
{
    public GameObject CameraPosition;
    public GameObject TargetPosition;
    /// <summary>
    /// Set in Awake, so other scripts can use it from their Start onward; a later MenuHandler
    /// overwrites it.
    /// </summary>
    public static MenuHandler _instance;
    public Animator TitleAnimation;
    public Text TotalCoins;
    public Text TotalGems;
    public Button PacksAction;
    public GameObject WelcomeBonus;
    public GameObject UnlockAllCarsPage;
    public GameObject UnlockAllCarsPageWithOutCoins;
	public Camera _camera;
	public bool _IsMove;
	/// <summary>
	/// Page index of the last main page opened by Menu_Action (0 menu, 1 garage, 3 store, 4
	/// settings), which BackPackBtn replays to leave a pack page.
	/// </summary>
	public int PreviousValue;
	public GameObject Discount50;
	public GameObject Discount70;
	public GameObject DoubleReard;
	public Text Txt_DoubleReward;
	public RectTransform BtnWelcome;

    public enum GameStates
    {
        Menu,
        Settings,
        Shop,
        Garage,
        Store,
		pack1,
		LevelSelection,
		pack2,
		UpGradePopUp
    }

	public GameStates GameState;
	public GameObject UnlockAllLevelsPage;
	private int tempState;

    void Awake()
    {
        _instance = this;
    }


	public void FrontMoveCamera()
	{
	}

	public void EffectMoveCamera()
	{
		// The two tweens chain. The first runs from 0.1 s to 0.6 s and reaches z 38.25; the second
		// starts at 0.6 s and carries the camera on to z 43.935, with x and y unchanged.
		iTween.MoveTo(_camera.gameObject,iTween.Hash("x", 24.263f,"y",-0.685f,"z",38.25f, "delay", 0.1f,"time", 0.5f,"easetype",iTween.EaseType.linear));

		iTween.MoveTo(_camera.gameObject,iTween.Hash("x", 24.263f,"y",-0.685f,"z",43.935f, "delay", 0.6f,"time", 0.5f,"easetype",iTween.EaseType.linear));

	}

    void Start()
	{
        TotalGems.text = string.Empty + StaticVariables._iTotalGems.ToString();
        TotalCoins.text = "$ " + StaticVariables._iTotalCoins.ToString();
        
        // The totals are shown before the menu is entered, and the saved control scheme (default
        // "steering") is applied last.
        MenuObjIn();
        ControllsHandler._Instance.SelectedControlls(StaticVariables._iSelectedControlls);
	}


    public void MenuObjIn()
    {
		WelcomeBonus.gameObject.SetActive(false);

        Menu_In();

		FrontMoveCamera ();
		EffectMoveCamera ();


	}
    
	public void UnlockAllLevelsPageEnable()
	{
		UnlockAllLevelsPage.gameObject.SetActive (true);
	}

	public void CloseUnlockLevelPage()
	{
		UnlockAllLevelsPage.gameObject.SetActive (false);
	}


	public void Menu_In()
	{

		// With the default "menu", page 0 opens, the music switches to the menu track and a menu
		// interstitial is requested. Any other stored value opens the garage page once and writes
		// "menu" back, so the next entry shows the menu.
		if (StaticVariables._iGarageOrMenuLoad == "menu") {

			StartCoroutine (UIAnimationHandler.Instance.Enable_UIAnimation (0));
			UpgradeManager.myScript.CheckCurrentCarTime = 0;
			UpgradeManager.myScript.Upgrade_In ();
			if (MusicManager.myScript != null) {
				MusicManager.myScript.StopAll ();
				MusicManager.myScript.PlaySound (MusicManager.myScript.Sound_Menu);
			}

			if (MyAdsManager.myScript) {
				MyAdsManager.myScript.Call_Interistial (MyAdsManager.GameStates.Menu);
			}
				
		} else { 

			GameState = GameStates.Garage;
			StartCoroutine (UIAnimationHandler.Instance.Enable_UIAnimation (1));
			UpgradeManager.myScript.Upgrade_In ();
			StaticVariables._iGarageOrMenuLoad = "menu";

		}

	}
		






    public void WelcomeBonusAction()
    {
        WelcomeBonus.gameObject.SetActive(false);
        StaticVariables._iTotalCoins = StaticVariables._iTotalCoins + 1000;
        TotalCoins.text = "$ " + StaticVariables._iTotalCoins.ToString();
        // The flag is persisted through PlayerPrefs, so the claimed bonus survives restarts.
        StaticVariables._iWelcomeBonus = 1;
        MenuObjIn();
    }
		
    /// <summary>
    /// Grants 1000 coins through SetCoins, closes the double reward panel and re-runs Menu_In.
    /// </summary>
    public void DoubleReward(){
		
        SetCoins(1000);
	    DoubleReard.gameObject.SetActive(false);
		Menu_In ();

		FrontMoveCamera ();
	}

	public void CloseDoubleReward()
	{
		DoubleReard.gameObject.SetActive(false);
		Menu_In ();
		FrontMoveCamera ();
	}
	/// <summary>
	/// Adds a signed amount to the saved coin total and refreshes the label; for example, 250 saved
	/// plus 1000 shows "$ 1250". A negative amount subtracts, with no floor at zero.
	/// </summary>
	public void SetCoins(int _tempcoins)
	{

		int tempCoins = StaticVariables._iTotalCoins;
		StaticVariables._iTotalCoins = tempCoins + _tempcoins;
		TotalCoins.text = "$ " + StaticVariables._iTotalCoins.ToString();
	}

	/// <summary>
	/// Same pattern for gems, whose label has no prefix.
	/// </summary>
	public void SetGems(int _tempGems)
	{
		int tempGems = StaticVariables._iTotalGems;
		StaticVariables._iTotalGems = tempGems + _tempGems;
		TotalGems.text = string.Empty + StaticVariables._iTotalGems.ToString();
	}



    public void Menu_Action(string actionname)
    {
		// Every action, known or not, first stops and replays the button click, and an unmatched
		// name does nothing else.
		if(SoundManager.myScript!=null)
		{
			SoundManager.myScript.StopAll();
			SoundManager.myScript.PlaySound(SoundManager.myScript.Sound_Button);
		}
        switch (actionname)
        {

            case "home":
                UpgradeManager.myScript.CheckCurrentCarTime = 0;
                UpgradeManager.myScript.Upgrade_In();
				FrontMoveCamera ();
				EffectMoveCamera ();
				if (MusicManager.myScript != null) {
					MusicManager.myScript.StopAll ();
					MusicManager.myScript.PlaySound (MusicManager.myScript.Sound_Menu);
				}
                GameState = GameStates.Menu;
                StartCoroutine(UIAnimationHandler.Instance.Enable_UIAnimation(0));
                PacksAction.gameObject.SetActive(true);
				PreviousValue = 0;

				if (MyAdsManager.myScript) {
					MyAdsManager.myScript.Call_Interistial (MyAdsManager.GameStates.Menu);
				}

			break;

            case "settings":

                GameState = GameStates.Settings;
                StartCoroutine(UIAnimationHandler.Instance.Enable_UIAnimation(4));
				PreviousValue = 4;
                PacksAction.gameObject.SetActive(true);
                break;

            case "garage":
				
                GameState = GameStates.Garage;
                UpgradeManager.myScript.CheckCurrentCarTime = 0;
                UpgradeManager.myScript.Upgrade_In();
				// This PlaySound does nothing while the click started above is still playing,
				// since PlaySound skips sources that are already playing; menu music starts only
				// when both audio managers exist.
				if (SoundManager.myScript != null)
                {
					SoundManager.myScript.PlaySound(SoundManager.myScript.Sound_Button);
					if (MusicManager.myScript != null)
						MusicManager.myScript.PlaySound (MusicManager.myScript.Sound_Menu);
                }
				StartCoroutine(UIAnimationHandler.Instance.Enable_UIAnimation(1));
				PreviousValue = 1;
                PacksAction.gameObject.SetActive(true);
				FrontMoveCamera ();

				if (MyAdsManager.myScript) {
					// Requests the upgrade-state interstitial rather than the menu one.
					MyAdsManager.myScript.Call_Interistial (MyAdsManager.GameStates.Upgrade);
				}

            break;

            case "store":

                GameState = GameStates.Store;
                StartCoroutine(UIAnimationHandler.Instance.Enable_UIAnimation(3));
				PreviousValue = 3;
                PacksAction.gameObject.SetActive(true);
                break;

					// Returns to the garage page without touching PreviousValue or UpgradeManager.
					case "LevelBack":
						GameState = GameStates.Garage;
						StartCoroutine(UIAnimationHandler.Instance.Enable_UIAnimation(1));
						PacksAction.gameObject.SetActive(true);
						FrontMoveCamera ();
					EffectMoveCamera ();
						break;

					case "pack1":

						GameState = GameStates.pack1;
						StartCoroutine(UIAnimationHandler.Instance.Enable_UIAnimation(5));
						// Pack pages hide the packs button, and every other page shows it again.
						PacksAction.gameObject.SetActive(false);
						break;

					case "pack2":

						GameState = GameStates.pack2;
						StartCoroutine(UIAnimationHandler.Instance.Enable_UIAnimation(6));
						PacksAction.gameObject.SetActive(false);
						break;

					case "BackPackBtn":

						// Replays the stored page index and sets GameState to match; for example,
						// PreviousValue 3 restores the store.
						StartCoroutine(UIAnimationHandler.Instance.Enable_UIAnimation(PreviousValue));
						if (PreviousValue == 0) {
							GameState = GameStates.Menu;
						} else if (PreviousValue == 1) {
							GameState = GameStates.Garage;
						} else if (PreviousValue == 2) {
							GameState = GameStates.LevelSelection;
						} else if (PreviousValue == 3) {
							GameState = GameStates.Store;
						} else if (PreviousValue == 4) {
							GameState = GameStates.Settings;
						} else if (PreviousValue == 3) {
							GameState = GameStates.pack1;
						} else if (PreviousValue == 3) {
							GameState = GameStates.pack2;
						}
						PacksAction.gameObject.SetActive(true);
						break;

						
        }

    }

    // unlock all cars

    public void UnlockAllCarsEnable(int Coins,int Gems)
    {
        tempState = 1;
        UnlockAllCarsPage.SetActive(true);
        // The message goes to the Text on the second child of the page's second child, so that
        // hierarchy order must hold; for 500 coins and 5 gems the text ends with "500 Coins AND 5
        // Gems".
        UnlockAllCarsPage.gameObject.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "Would You Like to Unlock \n The Car With   " + Coins.ToString() + " Coins AND " + Gems.ToString() + " Gems";
    }

    public void UnlockAllCarsWithOutCoins()
    {
        tempState = 1;
        UnlockAllCarsPageWithOutCoins.SetActive(true);
    }


    public void CloseUnlockCarsPage()
    {
        // Hides both unlock page variants, whichever one is open.
        UnlockAllCarsPage.gameObject.SetActive(false);
        UnlockAllCarsPageWithOutCoins.SetActive(false);

    }


    // Discount
    public void CloseDisCount50()
    {
        Discount50.gameObject.SetActive(false);
    }

    public void CloseDiscount70()
    {
        Discount70.gameObject.SetActive(false);
    }
}
