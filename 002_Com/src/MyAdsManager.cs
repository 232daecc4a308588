/*
 * Runs the game's ads, in-app purchase rewards, rate and share prompts, promo codes, leaderboard,
 * achievements and analytics from one object that persists across scenes and is reached through
 * the static myScript. Interstitials go in two steps: Request_Interstitial loads an ad from a
 * network chosen by MyAdsReadXML's rotation order, and ShowInterstitial later shows it, falling
 * back across AdMob, Unity Ads and IronSource. Reward videos use the same request and show pair,
 * with RewardVideoCount shared between the two, and RewardVideoSuccess grants whatever
 * RewardVideoType was set before the show. Static flags such as AdsFreeGame,
 * IsInterstitialRequestDone and IsBannerCanShow carry state between these calls. PlayerPrefs keep
 * no-ads, rate, share, promo and best-score state between sessions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using DG.Tweening;
using MySystem;
using GoogleMobileAds.Api;

using Fabric;
using Fabric.Answers;


public class MyAdsManager : MonoBehaviour {

	/// <summary>
	/// Backing field for myScript; it can also be assigned directly because it is public.
	/// </summary>
	public static MyAdsManager _myScript;
	/// <summary>
	/// Searches the scene with FindObjectOfType only while the cached value is null, so every
	/// access repeats the search until an instance exists, and it returns null if none does.
	/// </summary>
	public static MyAdsManager myScript {

		get {
			if (_myScript == null) {

				_myScript = FindObjectOfType<MyAdsManager> ();
			}
			return _myScript;
		}
	}

	public enum GameCategories
	{
		Other,
		Simulation,
		Action,
		Match3,
		Racing,
		Word,
		Educational,
		TapGame,
		Casual,
	};

	public enum GameOrientations
	{
		Landscape,
		Portrait,
	};

	public GameCategories GameCategorie;
	public GameOrientations GameOrientation;

	public string MainXMLName;
	public string MainXMLLink;

	public string GameXMLName;
	public string GameXMLLink;

	public string MenuSceneName;

	/// <summary>
	/// Set from PlayerPrefs in Start or by purchase index 0; it stops interstitial and banner
	/// requests and shows, but reward video paths do not check it.
	/// </summary>
	public static bool AdsFreeGame;
	public static bool UnlckdAllUpgrades;
	public static bool UnlckdAllLevels;

	public static bool IsAdMobInterstitialCanShow = true;
	/// <summary>
	/// Becomes true once Check_InterstitalRequest passes its network and platform guard, and is
	/// cleared when ShowInterstitial makes a show attempt; while true, Request_Interstitial does
	/// nothing.
	/// </summary>
	public static bool IsInterstitialRequestDone;
	/// <summary>
	/// Set after every interstitial show attempt that passes the cooldown, even one where no
	/// network had an ad.
	/// </summary>
	public static bool IsInterstitialAdShown;

	public static bool Is_AdMobRequestDone;
	public static bool Is_IronSourceRequestDone;

	public static bool IsIronSourceInterestitialCanRequest = true;

	/// <summary>
	/// Only ever set back to true in this class, by MakeTrue_ShowInterstitialIronSource after the
	/// interstitial delay.
	/// </summary>
	public static bool IsIronSourceInterstitialCanShow = true;

	/// <summary>
	/// Only ever set back to true in this class, by MakeTrue_ShowSkippableAd after the interstitial
	/// delay.
	/// </summary>
	public static bool IsUnitySkippableCanShow = true;

	/// <summary>
	/// Rotation indices start at -1 so that the first increment selects index 0; with an order
	/// array of length 3 they go -1, 0, 1, 2, 0, 1 and so on.
	/// </summary>
	public static int InterstitialCount = -1;
	public static int RewardVideoCount = -1;

	public string ID_AdmobAppId;

	public string ID_AdmobInterstitial;

	public string ID_AdMobRewardVideo;

	public string ID_AdMobBanner;

	public enum BannerAdSizes
	{
		BANNER,
		MEDIUM_RECTANGLE,
		FULL_BANNER,
		LEADERBOARD,
		SMART_BANNER,
	};
	public BannerAdSizes BannerAdSize;
	/// <summary>
	/// Filled by Check_BannerSize in Awake from the inspector choice and passed to every banner
	/// request.
	/// </summary>
	GoogleMobileAds.Api.AdSize BannerAdSizeSel;

	public GoogleMobileAds.Api.AdPosition BannerAdPosition;

	public GoogleMobileAds.Api.AdSize BannerSize;

	public string ID_UnityVideo;

	public string ID_IronSource;

	[HideInInspector]
	public string ID_OneSignal;

	/// <summary>
	/// Cooldown in seconds between interstitial show attempts, and also the delay before the
	/// IronSource and Unity can-show flags are set back to true.
	/// </summary>
	[Tooltip("It is a Time Delay Between Ad to Ad in Seconds, Minimum Delay will be 30 Sec")]
	public float AdDelay_Interstitial;

	/// <summary>
	/// Seconds handed to Invoke before CheckBannerRefreshRate lets the next banner request through.
	/// </summary>
	public int AdBannerRefreshRate;

	[HideInInspector]
	public float InterstialShownAtTime;

	/// <summary>
	/// Set after an AdMob reward video request and checked by both reward request paths, so later
	/// requests return early; nothing in this class clears it.
	/// </summary>
	public static bool Is_AdMobVideoRequest;

	public string IAPPublicKey;

	/// <summary>
	/// A product's position in MyIAPProductIds selects the reward case in IAPSuccess, so reordering
	/// the array changes what each purchase grants.
	/// </summary>
	[System.Serializable]
	public class IAPProductID
	{
		public string MyProductId;
		public bool Is_Consumable;
	}

	public IAPProductID[] MyIAPProductIds;
	/// <summary>
	/// Indexed by UnlockAch; ids at or past the array length are ignored.
	/// </summary>
	public string[] IDs_Achievements;

	public static bool IsBannerCanShow = true;

	/// <summary>
	/// PlayerPrefs key that holds the highest score already posted to the leaderboard.
	/// </summary>
	public static string LeaderBoardScore = "LeaderBoardScore";

	public string ID_Leaderboard;

	/// <summary>
	/// Word placed after the amount in the coin and gold reward toasts.
	/// </summary>
	public string RewardType;
	public int SocialReward;

	/// <summary>
	/// Coins granted when a FreeCoins reward video completes.
	/// </summary>
	public int WatchVideoReward;

	public string URL_FBLink;
	public string URL_InstaLink;
	public string URL_TwitLink;
	public string URL_YouTube;

	[HideInInspector]
	public bool Is_AdMobBannerAutoRefresh = true;

	void Awake()
	{
		PlayerPrefs.SetString ("islog", "true");

		// With a delay of 30, this stores -30, so at Time.time 0 the check 0 >= -30 + 30 already
		// passes.
		InterstialShownAtTime = -AdDelay_Interstitial;

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Converts the inspector enum before any banner can be requested, because ShowBannerAd
		// uses only the converted size.
		Check_BannerSize (BannerAdSize);

		// Keeping this object across scene loads keeps its pending Invoke timers and coroutines
		// running after a scene change.
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Maps the inspector enum to the Google Mobile Ads size, with FULL_BANNER mapping to
	/// IABBanner; a value outside the five cases leaves the previous size in place.
	/// </summary>
	void Check_BannerSize(BannerAdSizes _size)
	{
		switch (_size) {
		case BannerAdSizes.BANNER:
			BannerAdSizeSel = GoogleMobileAds.Api.AdSize.Banner;
			break;
		case BannerAdSizes.MEDIUM_RECTANGLE:
			BannerAdSizeSel = GoogleMobileAds.Api.AdSize.MediumRectangle;
			break;
		case BannerAdSizes.FULL_BANNER:
			BannerAdSizeSel = GoogleMobileAds.Api.AdSize.IABBanner;
			break;
		case BannerAdSizes.LEADERBOARD:
			BannerAdSizeSel = GoogleMobileAds.Api.AdSize.Leaderboard;
			break;
		case BannerAdSizes.SMART_BANNER:
			BannerAdSizeSel = GoogleMobileAds.Api.AdSize.SmartBanner;
			break;		}
	}

	void Start()
	{


		// GetString returns an empty string for a missing key, so only the exact "True" written by
		// purchase index 0 turns ads off.
		if(PlayerPrefs.GetString(MyAdsGamePrefs.IsNoAds) == "True")
		{
			AdsFreeGame = true;

		}



	}

	public void LoadMenu()
	{
		SceneManager.LoadScene (MenuSceneName);					
	}

	/// <summary>
	/// Throttles requests against the interstitial cooldown: if the cooldown is still running, the
	/// request is scheduled for half the remaining time. For example, with a delay of 30 and the
	/// last show at 100, a call at 110 has 20 seconds left and requests at 120.
	/// </summary>
	public void Request_Interstitial()
	{
		if (MyAdsReadXML.Is_TurnOffAllAds) {
			return;
		}
		if (IsInterstitialRequestDone) {
			MyDebug.Log ("Already Requested : "+IsInterstitialRequestDone);
			return;
		}
		// Cancels any request already pending so that repeated calls leave only one scheduled.
		CancelInvoke ("Request_InterstitialWithDelay");
		if (Time.time < (InterstialShownAtTime + AdDelay_Interstitial)) {
			Invoke ("Request_InterstitialWithDelay", ((InterstialShownAtTime + AdDelay_Interstitial) - Time.time) * 0.5f);
		} else {
			Request_InterstitialWithDelay ();
		}
	}

	/// <summary>
	/// With rotation on, this advances InterstitialCount and requests from the network stored at
	/// that index of the rotation order; with rotation off, it always uses order 0, which is AdMob.
	/// </summary>
	public void Request_InterstitialWithDelay()
	{
		if (MyAdsReadXML.Is_TurnOffAllAds) {
			return;
		}
		if (MyAdsReadXML.myScript.Is_AdRotationInterstital) {
			InterestitalCountIncreament ();
			Check_InterstitalRequest (MyAdsReadXML.myScript.AdRotaionOrder_Interstitial[InterstitialCount]);
		} else {
			Check_InterstitalRequest (0);
		}
	}

	public void Check_InterstitalRequest(int _order)
	{

		// Requests go out only on Android with a network connection; returning here leaves
		// IsInterstitialRequestDone false, so the next call tries again.
		if (!MyAdsUtils.Is_NetworkAvail () || Application.platform != RuntimePlatform.Android) {
			return;
		}

		switch (_order) {
		case 0:
			// Invoke with a zero delay schedules the call through Unity instead of calling it
			// directly, and AdMobRequestWithDelay checks ad-free and the global off switch again.
			Invoke ("AdMobRequestWithDelay", 0);
			MyDebug.Log ("ADMOB AD : Requseted");
			break;
		// Order 1 only logs and loads nothing, yet the request flag below is still set.
		case 1:
			MyDebug.Log ("UNITY SKIPPABLE AD : Requseted");
			break;
		case 2:
			Invoke ("IronSource_RequestInterstitial", 0);
			MyDebug.Log ("IRONSOURCE AD : Requseted");
			break;

		default:
			break;
		}
		// Set for every order value, including unknown ones, once the guard above has passed.
		IsInterstitialRequestDone = true;
	}

	/// <summary>
	/// Wraps to 0 after the last rotation index; with an order array of length 2 the count goes 0,
	/// 1, 0, 1.
	/// </summary>
	public void InterestitalCountIncreament()
	{
		if (InterstitialCount < (MyAdsReadXML.myScript.AdRotaionOrder_Interstitial.Length-1)) {
			InterstitialCount++;
		} else {
			InterstitialCount = 0;

		}
		MyDebug.Log ("Intesrtitial Count : "+InterstitialCount);

	}

	void Check_UnityInterestitalIsReady()
	{
		if(!AdsInit_UnityVideo.myScript.IsNormalVideoReady())
		{
			MyDebug.Log ("UNITY INTERTESTIALL IS NOT READY");
		}
		else
		{
			MyDebug.Log ("UNITY INTERTESTIALL IS READY SHOW");
		}
	}

	void Check_AdMobInterestitalIsReady()
	{
		if(!GoogleMobileAdsDemoScript.myScript.IsAdmobInterstitialReady())
		{
			MyDebug.Log ("ADMOB INTERTESTIALL IS NOT READY");
		}
		else
		{
			MyDebug.Log ("ADMOB INTERTESTIALL IS READY SHOW");
		}
	}

	void Check_IronInterestitalIsReady()
	{
		if(!AdsInit_IronSource.myScript.IsIronInterstitialReady())
		{
			MyDebug.Log ("IRON INTERTESTIALL IS NOT READY");
		}
		else
		{
			MyDebug.Log ("IRON INTERTESTIALL IS READY SHOW");
		}
	}

	/// <summary>
	/// Same guard as the interstitial path, and it also stops once an AdMob video has been
	/// requested; only order 0 actually starts a request.
	/// </summary>
	public void Check_RewardVideoRequest(int _order)
	{
		if (!MyAdsUtils.Is_NetworkAvail () || Application.platform != RuntimePlatform.Android) {
			return;
		}

		if (Is_AdMobVideoRequest) {
			MyDebug.Log ("ADS : REWARD VIDEO ALREADY REQUESTED : RETURN");
			return;
		}

		switch (_order) {
		case 0:
			AdMob_RequestRewardVideo ();
			break;
		case 1:
			MyDebug.Log ("UNITY REWARD VIDEO : Requseted");

			break;
		case 2:
			MyDebug.Log ("IRON SOURCE VIDEO: Requseted");
			break;

		default:
			break;
		}

	}

	/// <summary>
	/// Guards again at run time because it is reached through Invoke, and ad-free state or the off
	/// switch may have changed since it was scheduled.
	/// </summary>
	public void AdMobRequestWithDelay()
	{                
		if (!MyAdsUtils.Is_NetworkAvail () || AdsFreeGame || MyAdsReadXML.Is_TurnOffAllAds) {
			
			return;
		}
		MyDebug.Log ("AdMob : Requseted");


		GoogleMobileAdsDemoScript.myScript.RequestInterstitial ();
	}

	/// <summary>
	/// Unlike Check_RewardVideoRequest, this checks only for a network, so the path with rotation
	/// off also requests outside Android.
	/// </summary>
	public void AdMob_RequestRewardVideo()
	{
		if (!MyAdsUtils.Is_NetworkAvail ()) {
			return;
		}

		if (Is_AdMobVideoRequest) {
			MyDebug.Log ("ADMOB : Reward Video Already Requested : Is Video Ad Ready To Show : "+GoogleMobileAdsDemoScript.myScript.IsRewardVideoReady());
			return;
		}

		MyDebug.Log ("ADMOB : Reward Video Requseted");							
		GoogleMobileAdsDemoScript.myScript.RequestRewardBasedVideo ();

		Is_AdMobVideoRequest = true;
	}

	/// <summary>
	/// Skips the request when ads are off, when Is_IronSourceRequestDone is set, or when there is
	/// no network.
	/// </summary>
	public void IronSource_RequestInterstitial()
	{
		
		if (AdsFreeGame || Is_IronSourceRequestDone || !MyAdsUtils.Is_NetworkAvail()) {
			return;
		}

		MyDebug.Log ("IRON SOURCE : Requseted");

		AdsInit_IronSource.myScript.Request_Interstitial();

	}

	/// <summary>
	/// Schedules the IronSource can-show flag to turn true once the interstitial delay has passed.
	/// </summary>
	public void IronSource_CheckAdDelayShowInterstitial()
	{
		Invoke ("MakeTrue_ShowInterstitialIronSource", AdDelay_Interstitial);
		MyDebug.Log ("IRON SOURCE : Called AdCanShow True with Ad Delay : "+AdDelay_Interstitial);
	}

	public void MakeTrue_ShowInterstitialIronSource()
	{
		IsIronSourceInterstitialCanShow = true;
	}

	/// <summary>
	/// Schedules the Unity skippable can-show flag to turn true once the interstitial delay has
	/// passed.
	/// </summary>
	public void Unity_CheckAdDelayShowSkippable()
	{
		Invoke ("MakeTrue_ShowSkippableAd", AdDelay_Interstitial);
		MyDebug.Log ("UNITY SKIPPABLE : Called AdCanShow True with Ad Delay");
	}

	public void MakeTrue_ShowSkippableAd()
	{
		IsUnitySkippableCanShow = true;
	}

	public enum GameStates
	{
		None,
		Menu,
		InGame,
		Upgrade,
		LevelSelection,
		LC,
		LF,
	};
	[HideInInspector]
	public GameStates GameStateTrack;

	public static int CurrentLevel;

	/// <summary>
	/// Page codes in AdCanShowPages enable a show per state: 1 Menu, 2 Upgrade, 3 LevelSelection, 4
	/// LC and 5 LF. InGame only requests an interstitial. Each other handled state also requests a
	/// reward video, and None does nothing beyond recording GameStateTrack.
	/// </summary>
	public void Call_Interistial(GameStates _currentstate = GameStates.None, float _delay = 0, int _levelNo=0)
	{
		GameStateTrack = _currentstate;

		switch (_currentstate) {
		case GameStates.Menu:
			if (Utility.IsContainInArray (MyAdsReadXML.myScript.AdCanShowPages, 1)) {
				Invoke ("ShowInterstitial", _delay);
				MyDebug.Log ("Ad @ MENU");
			}
			// Runs whether or not the menu page may show an interstitial.
			MenuAdHandler.myScript.Set_MenuAd ();
			Request_RewardVideo ();
			break;
		case GameStates.Upgrade:
			if (Utility.IsContainInArray (MyAdsReadXML.myScript.AdCanShowPages, 2)) {
				Invoke ("ShowInterstitial", _delay);
			}
			PopUpHandler.myScript.Check_Discount ();
			Request_RewardVideo ();
			break;
		case GameStates.LevelSelection:
			if (Utility.IsContainInArray (MyAdsReadXML.myScript.AdCanShowPages, 3)) {
				Invoke ("ShowInterstitial", _delay);
			}
			Request_RewardVideo ();
			break;
		case GameStates.InGame:				
			Request_Interstitial ();

			break;
		case GameStates.LC:
			// Stored only for LC and read later by the rate and share fallbacks, so the LF and
			// menu paths reuse the last completed level.
			CurrentLevel = _levelNo;
			if (Utility.IsContainInArray (MyAdsReadXML.myScript.AdCanShowPages, 4)) {
				// The delay from the XML is added to the caller's delay; a caller delay of 1 plus
				// an AdDelay_LC of 2 shows after 3 seconds.
				Invoke ("ShowInterstitial", _delay + MyAdsReadXML.AdDelay_LC);
			}

			// Level 0 is treated as no level and sends no ReachedLevel event.
			if(_levelNo != 0)
			{
				FabricEvents(TrackingEvents.ReachedLevel, _levelNo);
			}
			Request_RewardVideo ();
			break;
		case GameStates.LF:
			if (Utility.IsContainInArray (MyAdsReadXML.myScript.AdCanShowPages, 5)) {

				Invoke ("ShowInterstitial", _delay + MyAdsReadXML.AdDelay_LF);
			}
			Request_RewardVideo ();
			break;

		default:

			break;
		}
	}

	/// <summary>
	/// Shows only after the cooldown; when no network has an interstitial, it opens the
	/// double-reward popup if any reward video is ready, or the rate and share checks otherwise.
	/// </summary>
	public void ShowInterstitial()
	{

		if (AdsFreeGame || MyAdsReadXML.Is_TurnOffAllAds) {
			return;
						
		}
		if(Time.time >= InterstialShownAtTime + AdDelay_Interstitial)		
		{              
			// In the Windows editor nothing is shown and the timestamp and flags stay unchanged.
			if(Application.platform != RuntimePlatform.WindowsEditor)
			{
				if(MyAdsReadXML.myScript.Is_AdRotationInterstital)
				{
					// Uses the index chosen by the most recent rotation request, or the first
					// before any request; it is not advanced here.
					Interstital_ShowCalls (MyAdsReadXML.myScript.AdRotaionOrder_Interstitial[Mathf.Max (InterstitialCount, 0)]);

				}
				else
				{

					// With rotation off, the fixed order is AdMob, then Unity Ads, then
					// IronSource.
					if (!GoogleMobileAdsDemoScript.myScript.ShowInterstitial ())

					{

						if (!AdsInit_UnityVideo.myScript.ShowNormalVideo ())

						{
						

							if(!AdsInit_IronSource.myScript.Show_Interestital())
							{
								MyDebug.Log ("ADS : ALL INTERESTITALS ARE NOT AVAILABLE : CASE 000 ");

								if(IsVideoAdsReady())
								{
									PopUpHandler.myScript.PopUp2XLCReward_In();
								}
								else
								{
									CheckFor_Rate(CurrentLevel);
									CheckFor_Share(CurrentLevel);
								}
							}
						}
					}

				}

				// These update after every attempt, successful or not, so the cooldown restarts
				// and Request_Interstitial may load again.
				InterstialShownAtTime = Time.time;
				IsInterstitialRequestDone = false;

				IsInterstitialAdShown = true;
			}

		}
		else
		{
			MyDebug.Log ("ADS : INTERESTITAL TIME DELAY IS NOT YET DONE");

			// While the cooldown is running, the rate and share prompts for the current level are
			// offered instead of an ad.
			CheckFor_Rate(CurrentLevel);
			CheckFor_Share(CurrentLevel);

		}
	}
		
	/// <summary>
	/// The order value picks the network to try first and fixes the fallbacks: 0 is AdMob, Unity,
	/// IronSource; 1 is Unity, AdMob, IronSource; 2 is IronSource, AdMob, Unity. Any other value
	/// shows nothing.
	/// </summary>
	public void Interstital_ShowCalls(int _order)
	{
		switch (_order) {
		case 0:

			if (!GoogleMobileAdsDemoScript.myScript.ShowInterstitial ()) {

				if (!AdsInit_UnityVideo.myScript.ShowNormalVideo ()) {
					if (!AdsInit_IronSource.myScript.Show_Interestital ()) {
						MyDebug.Log ("ADS : ALL INTERESTITALS ARE NOT AVAILABLE : CASE 0 ");
						MyDebug.Log (" ADMOB REQUEST STATE : " + Is_AdMobRequestDone);
						MyDebug.Log (" IRON REQUEST STATE : " + Is_IronSourceRequestDone);

						if (IsVideoAdsReady ()) {
							PopUpHandler.myScript.PopUp2XLCReward_In ();
						} else {
							CheckFor_Rate(CurrentLevel);
							CheckFor_Share(CurrentLevel);
						}
					}

				}

			}

			break;
		case 1:

			if (! AdsInit_UnityVideo.myScript.ShowNormalVideo ())
			{

				if (!GoogleMobileAdsDemoScript.myScript.ShowInterstitial ()) 
				{
					if (!AdsInit_IronSource.myScript.Show_Interestital ())
					{
						MyDebug.Log ("ADS : ALL INTERESTITALS ARE NOT AVAILABLE : CASE 1");
						MyDebug.Log (" ADMOB REQUEST STATE : " + Is_AdMobRequestDone);
						MyDebug.Log (" IORN REQUEST STATE : " + Is_IronSourceRequestDone);

						if (IsVideoAdsReady ()) {
							PopUpHandler.myScript.PopUp2XLCReward_In ();
						} else {
							CheckFor_Rate(CurrentLevel);
							CheckFor_Share(CurrentLevel);
						}
					}

				}
			}

			break;
		case 2:

			if(! AdsInit_IronSource.myScript.Show_Interestital())
			{
				if (!GoogleMobileAdsDemoScript.myScript.ShowInterstitial()) 
				{

					if (!AdsInit_UnityVideo.myScript.ShowNormalVideo()) 
					{

						MyDebug.Log ("ADS : ALL INTERESTITALS ARE NOT AVAILABLE : CASE 2");
						MyDebug.Log (" ADMOB REQUEST STATE : " + Is_AdMobRequestDone);
						MyDebug.Log (" IRON REQUEST STATE : " + Is_IronSourceRequestDone);

						if (IsVideoAdsReady ()) {
							PopUpHandler.myScript.PopUp2XLCReward_In ();
						} else {
							CheckFor_Rate(CurrentLevel);
							CheckFor_Share(CurrentLevel);
						}
					}
				}

			}

			break;

		default:

			break;
		}
	}

	/// <summary>
	/// Counts how many promo codes CheckFor_PromoCode has compared so far.
	/// </summary>
	int _tempint;
	/// <summary>
	/// With rotation on, this advances RewardVideoCount, which ShowRewardVideo then reads without
	/// advancing; with rotation off, it always asks AdMob.
	/// </summary>
	public void Request_RewardVideo()
	{

		if (MyAdsReadXML.Is_TurnOffAllAds) {
			
			return;
		}

		if (MyAdsReadXML.myScript.Is_AdRotationVideo)
		{
			RewardVideoCountIncreament ();
			Check_RewardVideoRequest (MyAdsReadXML.myScript.AdRotaionOrder_RewardVideo[RewardVideoCount]);

		}
		else
		{
			AdMob_RequestRewardVideo ();

		}
	}

	public void RewardVideoCountIncreament()
	{
		if (RewardVideoCount < (MyAdsReadXML.myScript.AdRotaionOrder_RewardVideo.Length-1)) {
			RewardVideoCount++;
		} else {
			RewardVideoCount = 0;

		}
		MyDebug.Log ("Reward Video Count : "+RewardVideoCount);

	}

	public enum RewardVideoTypes
	{
		None,
		FreeCoins,
		Upgrade,
		GameResume,
		DoubleReward,
		DailyBonusDouble,
		Welcome2x,
	};
	[HideInInspector]
	public RewardVideoTypes RewardVideoType;

	/// <summary>
	/// Callers set RewardVideoType first, because RewardVideoSuccess uses it to decide the reward.
	/// </summary>
	public void ShowRewardVideo()
	{

		// In the Windows editor the reward is granted at once with no ad, for testing.
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			RewardVideoSuccess ();
			return;
		}
		
		if (MyAdsReadXML.myScript.Is_AdRotationVideo) {
			// Uses the index chosen by the latest Request_RewardVideo.
			Show_RewardVideo (MyAdsReadXML.myScript.AdRotaionOrder_RewardVideo[RewardVideoCount]);
		} else {
			
			if (!GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo ()) {
				if (!AdsInit_UnityVideo.myScript.ShowRewardedVideo ()) {
					if (!AdsInit_IronSource.myScript.Show_RewardVideo ()) {
						MyDebug.Log ("ADS : ALL VIDEOS ARE NOT AVAILABLE : CASE 000");

						// Only the path with rotation off shows this toast; the rotation path in
						// Show_RewardVideo only logs.
						ToastMessage.showToast ("Video Ads are Not Available, Please Try After Some Time");
					}

				}
			}
									
		}
	}

	/// <summary>
	/// Reward order values: 0 tries AdMob, Unity, IronSource; 1 tries Unity, IronSource, AdMob; 2
	/// tries IronSource, AdMob, Unity. Other values show nothing.
	/// </summary>
	void Show_RewardVideo(int _order)
	{
		switch (_order) {
		case 0:

			if (!GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo ()) {
				if (!AdsInit_UnityVideo.myScript.ShowRewardedVideo ()) {
					if (!AdsInit_IronSource.myScript.Show_RewardVideo ()) {
						MyDebug.Log ("ADS : ALL VIDEOS ARE NOT AVAILABLE : CASE 0");
					}

				}
			}

			break;
		case 1:

			if (!AdsInit_UnityVideo.myScript.ShowRewardedVideo ()) {
				if (!AdsInit_IronSource.myScript.Show_RewardVideo ()) {
					if (!GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo ()) {
						MyDebug.Log ("ADS : ALL VIDEOS ARE NOT AVAILABLE : CASE 1");
					}

				}
			}

			break;
		case 2:

			if (!AdsInit_IronSource.myScript.Show_RewardVideo ()) {
				if (!GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo ()) {
					if (!AdsInit_UnityVideo.myScript.ShowRewardedVideo ()) {
						MyDebug.Log ("ADS : ALL VIDEOS ARE NOT AVAILABLE :  CASE 2");
					}

				}
			}
			break;

		default:

			break;
		}
	}

	/// <summary>
	/// RewardVideoType is not reset here, so it keeps its value until a caller sets it again; None
	/// and unlisted values grant nothing.
	/// </summary>
	public void RewardVideoSuccess()
	{
		switch (RewardVideoType) {

		case RewardVideoTypes.FreeCoins:
			MyDebug.Log ("ADS : REWARD VIDEO SUCCESS : FREE COINS");

			Set_Coins (myScript.WatchVideoReward);
			FabricEvents (TrackingEvents.RewardVideo_Coins);
			ToastMessage.showToast ("Reward Video Success, "+myScript.WatchVideoReward+" Coins are added Successfully");
			break;

		case RewardVideoTypes.Upgrade:
			MyDebug.Log ("ADS : REWARD VIDEO SUCCESS : UPGRADE UNLOCK");
						// Scene-specific managers are checked because they exist only in some
						// scenes; if one is missing, only the analytics event is sent.
						if (UpgradeManager.myScript) {
							UpgradeManager.myScript.VideoSuccess_CarUnlock ();
						}

			FabricEvents (TrackingEvents.RewardVideo_Upgrade);
			break;

		case RewardVideoTypes.GameResume:
			MyDebug.Log ("ADS : REWARD VIDEO SUCCESS : GAME RESUME");

			if (GameManager._instance) {
				GameManager._instance.Revive_Resume ();
			}

			FabricEvents (TrackingEvents.RewardVideo_Revive);
			break;
		case RewardVideoTypes.DoubleReward:
			MyDebug.Log ("ADS : REWARD VIDEO SUCCESS : DOUBLE REWARD");

			PopUpHandler.myScript.VideoSuccess2XLCReward ();
			FabricEvents (TrackingEvents.RewardVideo_Double);
			break;
		case RewardVideoTypes.DailyBonusDouble:
			MyDebug.Log ("ADS : REWARD VIDEO SUCCESS : DAILY DOUBLE REWARD");
						if (DailyBonusManager.myScript) {
							DailyBonusManager.myScript.VideoSuccess2XDailyBonus ();
						}
			FabricEvents (TrackingEvents.RewardVideo_Double);
			break;

		case RewardVideoTypes.Welcome2x:
			MyDebug.Log ("ADS : REWARD VIDEO SUCCESS : WELCOME DOUBLE REWARD");

			PopUpHandler.myScript.DoubleRewardSuccess2XWC ();
			FabricEvents (TrackingEvents.RewardVideo_Double);
			break;

		default:

			break;
		}
	}

	/// <summary>
	/// Prefers the menu handler; if neither the menu nor the in-game handler exists, the coins are
	/// not added anywhere.
	/// </summary>
	public void Set_Coins(int _coins)
	{
		MyDebug.Log ("ADS : AD COINS HERE FOR ADS RELATED");
			
		if(MenuHandler._instance)
		{
			MenuHandler._instance.SetCoins (_coins);
		}
		else if(InGameUIHandler._instance)
		{
			InGameUIHandler._instance.SetCoins (_coins);
		}
	

	}

	/// <summary>
	/// Same routing as the other overload, with an optional toast that uses RewardType as the
	/// currency word.
	/// </summary>
	public void Set_Coins(int _coins, bool _istoastneed)
	{
		MyDebug.Log ("ADS : AD COINS HERE FOR ADS RELATED WITH TOAST");

		if (MenuHandler._instance)
		{
			MenuHandler._instance.SetCoins(_coins);
		}
		else if(InGameUIHandler._instance)
		{
			InGameUIHandler._instance.SetCoins (_coins);
		}

		if (_istoastneed) {

			ToastMessage.showToast (_coins+" "+myScript.RewardType+" are added Successfully");
		}
	}

	/// <summary>
	/// Gems are added only through the menu handler, so nothing is added outside the menu scene,
	/// although the toast still shows when requested.
	/// </summary>
	public void Set_Gold(int _gold=0, bool _istoastneed = false)
	{
		MyDebug.Log ("ADS : ADD GOLD HERE FOR ADS RELATED");

		if (MenuHandler._instance) {
			MenuHandler._instance.SetGems (_gold);
		}
		if (_istoastneed) {

			ToastMessage.showToast (_gold+" "+myScript.RewardType+" are added Successfully");
		}

	}

	public void ShowBannerAd(bool _state)
	{


		if (MyAdsReadXML.Is_TurnOffAllAds) {
			return;
		}

		// Banners need the XML switch on, no ad-free purchase, and a build that is not the Windows
		// editor.
		if (!MyAdsReadXML.Is_NeedBannerAd || AdsFreeGame || Application.platform == RuntimePlatform.WindowsEditor) {
			return ;
		}



		if(_state)
		{
			
			// After a request, further requests are blocked until CheckBannerRefreshRate runs
			// AdBannerRefreshRate seconds later or the banner is hidden. With auto refresh on, that
			// starts a new request, giving a repeating cycle.
			if (IsBannerCanShow) {
				GoogleMobileAdsDemoScript.myScript.RequestBanner (BannerAdSizeSel, BannerAdPosition);
				IsBannerCanShow = false;
				Invoke ("CheckBannerRefreshRate", AdBannerRefreshRate);
				MyDebug.Log ("Requesting Banner");
			} else {
				MyDebug.Log ("Requesting Banner : BUT REFRESH TIME NOT YET DONE");
			}
		}
		else
		{
			// Hiding destroys the view and cancels the pending refresh, so the banner stays hidden
			// and the next show requests at once.
			CancelInvoke ("CheckBannerRefreshRate");
			IsBannerCanShow = true;
			if (GoogleMobileAdsDemoScript.myScript.bannerView != null) {
				
				GoogleMobileAdsDemoScript.myScript.bannerView.Destroy ();
				MyDebug.Log ("Destroying Banner");
			}

		}


	}

	/// <summary>
	/// Re-enables requests when the refresh time ends; with auto refresh on, it immediately
	/// requests again through ShowBannerAd.
	/// </summary>
	public void CheckBannerRefreshRate()
	{
		IsBannerCanShow = true;
		if (Is_AdMobBannerAutoRefresh) {
			ShowBannerAd (true);
		}
	}

	/// <summary>
	/// Linear search by product id: no match grants nothing, and a duplicated id grants the reward
	/// of every matching index.
	/// </summary>
	public void IAPPurchaseSuccess(string _id)
	{
		for (int i = 0; i < MyIAPProductIds.Length; i++) {

			if (MyIAPProductIds[i].MyProductId == _id) {
				MyDebug.Log ("Purchase Success of : "+MyIAPProductIds[i].MyProductId);
				IAPSuccess (i);
			}
		}
	}

	/// <summary>
	/// The index comes from MyIAPProductIds: 0 removes ads, 1 to 5 unlock content, 6 to 10 add
	/// coins and 11 to 15 add gold. For example, index 7 calls Set_Coins with 50000.
	/// </summary>
	public void IAPSuccess(int _id)
	{
		switch (_id) {

		case 0:

			AdsFreeGame = true;
			// Persists the exact "True" that Start checks on the next launch.
			PlayerPrefs.SetString (MyAdsGamePrefs.IsNoAds, "True");
			break;

		case 1:
			
			UnlckdAllLevels = true;
			StaticVariables._iUnlockedLevels = 15;
			if(LevelSelectionHandler.myScript)
			{							
				LevelSelectionHandler.myScript.Unlock_AllLevels ();
			}
										
			// Marks both discount offers as bought so that CheckFor_Discount50 and
			// CheckFor_Discount75 return early from then on.
			PlayerPrefs.SetString (MyAdsGamePrefs.IsDiscount75Purchased, "True");
			PlayerPrefs.SetString (MyAdsGamePrefs.IsDiscount50Purchased, "True");
			break;

		case 2:
						
			PlayerPrefs.SetString (MyGamePrefs.UnlockedCars, "1111111111");
			
			if(UpgradeManager.myScript)
			{							
				UpgradeManager.myScript.CheckCurrent_Car ();
			}
										
			PlayerPrefs.SetString (MyAdsGamePrefs.IsDiscount75Purchased, "True");
			PlayerPrefs.SetString (MyAdsGamePrefs.IsDiscount50Purchased, "True");
			UnlckdAllUpgrades = true;
						MyDebug.Log ("Buses ::: Unlocked:: " + UnlckdAllUpgrades);
			break;

		case 3:
			
			StaticVariables._iUnlockedLevels = 15;
			PlayerPrefs.SetString (MyGamePrefs.UnlockedCars, "1111111111");

			if(LevelSelectionHandler.myScript)
			{							
				LevelSelectionHandler.myScript.Unlock_AllLevels ();
			}

			if(UpgradeManager.myScript)
			{							
				UpgradeManager.myScript.CheckCurrent_Car ();
			}
										
			PlayerPrefs.SetString (MyAdsGamePrefs.IsDiscount75Purchased, "True");
			PlayerPrefs.SetString (MyAdsGamePrefs.IsDiscount50Purchased, "True");
			break;

		case 4:
			
			StaticVariables._iUnlockedLevels = 15;
			PlayerPrefs.SetString (MyGamePrefs.UnlockedCars, "1111111111");

			if(LevelSelectionHandler.myScript)
			{							
				LevelSelectionHandler.myScript.Unlock_AllLevels ();
			}

			if(UpgradeManager.myScript)
			{							
				UpgradeManager.myScript.CheckCurrent_Car ();
			}
										
			PlayerPrefs.SetString (MyAdsGamePrefs.IsDiscount75Purchased, "True");
			PlayerPrefs.SetString (MyAdsGamePrefs.IsDiscount50Purchased, "True");
			break;

		case 5:
			
			StaticVariables._iUnlockedLevels = 15;
			PlayerPrefs.SetString (MyGamePrefs.UnlockedCars, "1111111111");

			if(LevelSelectionHandler.myScript)
			{							
				LevelSelectionHandler.myScript.Unlock_AllLevels ();
			}

			if(UpgradeManager.myScript)
			{							
				UpgradeManager.myScript.CheckCurrent_Car ();
			}
										
			PlayerPrefs.SetString (MyAdsGamePrefs.IsDiscount75Purchased, "True");
			PlayerPrefs.SetString (MyAdsGamePrefs.IsDiscount50Purchased, "True");
			break;

		case 6:
			
			Set_Coins (10000);
			break;

		case 7:
			
			Set_Coins (50000);
			break;

		case 8:
			
			Set_Coins (100000);
			break;

		case 9:
			
			Set_Coins (250000);
			break;

		case 10:
			
			Set_Coins (500000);
			break;

		case 11:
			
			// Gold goes through Set_Gold, so it is credited only while the menu handler exists.
			Set_Gold (10);
			break;

		case 12:
			
			Set_Gold (50);
			break;

		case 13:
			
			Set_Gold (100);
			break;

		case 14:
			
			Set_Gold (250);
			break;

		case 15:
			
			Set_Gold (500);
			break;

		default:
			
			break;
		}

	}

	public void Call_MoreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
		FabricEvents (TrackingEvents.Click_MoreGames);
	}

	public void Call_FbLike()
	{
		Application.OpenURL (myScript.URL_FBLink);
	}

	public void Call_InstaFollow()
	{
		Application.OpenURL (myScript.URL_InstaLink);
	}

	public void Call_TwitterFollow()
	{
		Application.OpenURL (myScript.URL_TwitLink);
	}

	public void Call_YoutubeSubscribe()
	{
		Application.OpenURL (myScript.URL_YouTube);
	}

	public void Call_RateGame()
	{
		// Opens the Play Store page for this app's own identifier.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.identifier);
		FabricEvents (TrackingEvents.Click_Rate);
	}

	public void Call_FBShareGame()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.identifier);
	}

	public void Call_ShareGame()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.identifier);
	}

	public void Call_NativeShareGame()
	{
		MyAdsUtils.myScript.shareText (Application.productName, "Here is a Best Game to Play, Get it for Free!!!");
	}

	public void Call_NativeShareGameScore(int _score)
	{
		MyAdsUtils.myScript.shareText (Application.productName, "Beat My Score : "+_score+" !");
	}

	/// <summary>
	/// Shows the store price when the IAP manager exists and there is a network, and "Buy"
	/// otherwise; _id must be a valid index into MyIAPProductIds.
	/// </summary>
	public void Get_IAPText(Text _textprice, int _id)
	{
		if (IAPManager.myScript && MyAdsUtils.Is_NetworkAvail ()) {
			_textprice.text = IAPManager.myScript.GetPrice (MyIAPProductIds [_id].MyProductId);
		} else {
			_textprice.text = "Buy";
		}
	}

	public void Check_AchUnlock()
	{
		AchievementUnlockHandler._instance.Unlock_Ach ();
	}

	public void UnlockAch(int _id)
	{
		if (_id < IDs_Achievements.Length) {
			GPGSManager.myScript.UnlockAchievement (IDs_Achievements [_id]);
		}
	}

	/// <summary>
	/// Posting is delayed one second by the coroutine and happens only when the score beats the
	/// saved best.
	/// </summary>
	public void PushLeaderboard(int _value)
	{
		StartCoroutine (PushLeaderBoardWithDelay (_value));

	}

	IEnumerator PushLeaderBoardWithDelay(int _lbscore)
	{
		yield return new WaitForSeconds (1.0f);
		// Seeds the saved best with 0 so the comparison below has a stored value.
		if (!PlayerPrefs.HasKey (LeaderBoardScore))
			PlayerPrefs.SetInt (LeaderBoardScore, 0);

		// Only positive new bests are saved and posted; with a saved 500, a score of 450 is
		// skipped and 600 is saved and posted.
		if (_lbscore > 0 && _lbscore > PlayerPrefs.GetInt (LeaderBoardScore))
		{
			PlayerPrefs.SetInt (LeaderBoardScore, _lbscore);

			GPGSManager.myScript.PostToLeaderboard (_lbscore);
			
			MyDebug.Log ("Leaderboard : " + _lbscore);
		}

	}
		
	/// <summary>
	/// True when ads are on, there is a network, and any of the three networks has a reward video
	/// loaded; AdMob is checked first.
	/// </summary>
	public bool IsVideoAdsReady()
	{
		if (MyAdsReadXML.Is_TurnOffAllAds) {
			return false;
		}
		if(MyAdsUtils.Is_NetworkAvail())
		{
			if(GoogleMobileAdsDemoScript.myScript.IsRewardVideoReady())
			{
				return true;
			}
			if (AdsInit_UnityVideo.myScript.IsRewardVideoReady ())
			{
				return true;
			}
			if (AdsInit_IronSource.myScript.IsRewardVideoReady ())
			{
				return true;
			}
			return false;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Checks readiness only, ignoring the global off switch and ad-free state.
	/// </summary>
	public bool IsInterstitialReady()
	{
		if (!MyAdsUtils.Is_NetworkAvail ()) {
			return false;
		}
		if (GoogleMobileAdsDemoScript.myScript.IsAdmobInterstitialReady ()) {
			return true;
		}
		if (AdsInit_UnityVideo.myScript.IsNormalVideoReady ()) {
			return true;
		}
		if (AdsInit_IronSource.myScript.IsInterstitialReady ()) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Once the IsRate key exists, the player is never prompted again; otherwise the coroutine
	/// waits _delay seconds and prompts only if the level is listed.
	/// </summary>
	public void CheckFor_Rate(int _levelnum, float _delay = 0f)
	{
		if (PlayerPrefs.HasKey (MyAdsGamePrefs.IsRate)) {

			return;
		}
		StartCoroutine (CheckFor_RateAfterDelay (_levelnum, _delay));

		MyDebug.Log ("Am Here : "+_levelnum);
	}

	IEnumerator CheckFor_RateAfterDelay(int _levelnum, float _delay = 0f)
	{
		yield return new WaitForSeconds(_delay);

		// With RateLevels {3, 7}, level 7 opens the rate popup and level 5 does nothing.
		for (int i = 0; i < MyAdsReadXML.myScript.RateLevels.Length; i++) {

			if (MyAdsReadXML.myScript.RateLevels [i] == _levelnum) {
				MyDebug.Log ("Call Rate Is Here : "+_levelnum);
				RateSharePopUpHandler.myScript.Rate_In ();
				break;
			}
		}
	}

	public void Rate_Success()
	{

		Call_RateGame ();
		// Setting the key here stops later CheckFor_Rate calls.
		PlayerPrefs.SetString (MyAdsGamePrefs.IsRate,"Yes");
		// The reward is granted two seconds later, and only when the XML rate reward is positive.
		Invoke ("AddRateCoinsWithDelay", 2.0f);
		FabricEvents (TrackingEvents.Click_Rate);
	}

	void AddRateCoinsWithDelay()
	{
		if (MyAdsReadXML.myScript.RateReward > 0) {
			Set_Coins (MyAdsReadXML.myScript.RateReward);
			ToastMessage.showToast (MyAdsReadXML.myScript.RateReward + " Gems are Successfully Added");
		}
	}

	/// <summary>
	/// Same pattern as CheckFor_Rate, using the IsShare key and the ShareLevels list.
	/// </summary>
	public void CheckFor_Share(int _levelnum, float _delay = 0f)
	{
		if (PlayerPrefs.HasKey (MyAdsGamePrefs.IsShare)) 
		{
			return;
		}

		StartCoroutine (CheckFor_ShareAfterDelay (_levelnum, _delay));

	}

	IEnumerator CheckFor_ShareAfterDelay(int _levelnum, float _delay = 0f)
	{
		yield return new WaitForSeconds(_delay);
		for (int i = 0; i < MyAdsReadXML.myScript.ShareLevels.Length; i++) 
		{

			if (MyAdsReadXML.myScript.ShareLevels [i] == _levelnum) {
				MyDebug.Log ("Call Share Is Here : "+_levelnum);
				RateSharePopUpHandler.myScript.Share_In ();
				break;
			}
		}
	}

	public void Share_Success()
	{
		
		Call_NativeShareGame ();
		// Setting the key here stops later CheckFor_Share calls.
		PlayerPrefs.SetString (MyAdsGamePrefs.IsShare,"Yes");
		Invoke ("AddShareCoinsWithDelay", 2.0f);
		FabricEvents (TrackingEvents.Click_Share);
	}

	void AddShareCoinsWithDelay()
	{
		if (MyAdsReadXML.myScript.ShareReward > 0) {
			Set_Coins (MyAdsReadXML.myScript.ShareReward);
			ToastMessage.showToast (MyAdsReadXML.myScript.ShareReward + " Gems are Successfully Added");
		}
	}

	/// <summary>
	/// If the 50 percent offer is enabled and the 75 percent offer is not, the 50 percent popup is
	/// shown; otherwise control passes to the 75 percent check. A saved 50 percent purchase stops
	/// both.
	/// </summary>
	public void CheckFor_Discount50()
	{
		if (PlayerPrefs.HasKey (MyAdsGamePrefs.IsDiscount50Purchased)) {

			return;
		}

		if (MyAdsReadXML.myScript.Is_Discount50 && !MyAdsReadXML.myScript.Is_Discount75) 
		{
			MyDebug.Log ("Call Discount 50% Is Here : PopUpText : "+MyAdsReadXML.myScript.Text_Discount50);
			if (MenuHandler._instance) {
				MenuHandler._instance.Discount50.SetActive (true);
			}

		} 
		else 
		{
			CheckFor_Discount75 ();
		}
	}
		
	public void CheckFor_Discount75()
	{
		if (PlayerPrefs.HasKey (MyAdsGamePrefs.IsDiscount75Purchased)) 
		{
			
			return;
		}

		// The 75 percent offer activates the menu's Discount70 object, and only when the menu
		// handler exists.
		if (MyAdsReadXML.myScript.Is_Discount75) 
		{
			MyDebug.Log ("Call Discount 75% Is Here: PopUpText : "+MyAdsReadXML.myScript.Text_Discount75);
			if (MenuHandler._instance) {
				MenuHandler._instance.Discount70.SetActive (true);
			}
		} 

	}

	public void CheckFor_UnlockAllUpgrades()
	{

	}


	public enum TrackingEvents
	{
		Installed,
		ReachedLevel,
		Click_MenuAd,
		Click_MiniMoreGames,
		Click_MoreGames,		
		Click_Share,
		Click_Rate,
		RewardVideo_Double,
		RewardVideo_Upgrade,
		RewardVideo_Revive,
		RewardVideo_Coins,
		PromoCodeUsed,
		IAP,
	};
	[HideInInspector]
	public TrackingEvents TrackngEvent;

	/// <summary>
	/// Each handled event logs one custom Answers event named after the enum value, because
	/// string.Empty plus the enum gives its name, with a single attribute; IAP and unlisted values
	/// log nothing.
	/// </summary>
	public void FabricEvents(TrackingEvents _event, int _level = 0)
	{
		switch (_event) 
		{

		case TrackingEvents.Installed:

			string EventInstalled = string.Empty + _event;
			Dictionary<string, object> INSTALLDATA = new Dictionary<string, object> ();
			INSTALLDATA.Add ("Installs:", "Installed");
			Answers.LogCustom (EventInstalled, INSTALLDATA);

			break;

		case TrackingEvents.Click_MenuAd:

			string EventMenuAdClick = string.Empty + _event;
			Dictionary<string, object> MENUAD = new Dictionary<string, object> ();
			MENUAD.Add ("MenuAdClicks:", "MenuAdClick");
			Answers.LogCustom (EventMenuAdClick, MENUAD);

			break;

		case TrackingEvents.Click_MoreGames:

			string EventMoreGames = string.Empty + _event;
			Dictionary<string, object> MOREGAMES = new Dictionary<string, object> ();
			MOREGAMES.Add ("MoreGamesClicks:", "MoreGamesClick");
			Answers.LogCustom (EventMoreGames, MOREGAMES);

			break;

		case TrackingEvents.Click_MiniMoreGames:

			string EventMiniMoreGames = string.Empty + _event;
			Dictionary<string, object> MINIMOREGAMES = new Dictionary<string, object> ();
			MINIMOREGAMES.Add ("MiniMoreGamesClicks:", "MiniMoreGamesClick");
			Answers.LogCustom (EventMiniMoreGames, MINIMOREGAMES);

			break;

		case TrackingEvents.Click_Share:

			string EventShareSuccess = string.Empty + _event;
			Dictionary<string, object> SHARE = new Dictionary<string, object> ();
			SHARE.Add ("Shares:", "Shared");
			Answers.LogCustom (EventShareSuccess, SHARE);

			break;

		case TrackingEvents.Click_Rate:

			string EventRateSuccess = string.Empty + _event;
			Dictionary<string, object> RATE = new Dictionary<string, object> ();
			RATE.Add ("RateClicks:", "Rated");
			Answers.LogCustom (EventRateSuccess, RATE);

			break;

		case TrackingEvents.RewardVideo_Coins:

			string EventFreeCoins = string.Empty + _event;
			Dictionary<string, object> COINS = new Dictionary<string, object> ();
			COINS.Add ("RewardCoins:", "RewardSuccessCoins");
			Answers.LogCustom (EventFreeCoins, COINS);

			break;

		case TrackingEvents.RewardVideo_Double:

			string EventDouble = string.Empty + _event;
			Dictionary<string, object> DOUBLE = new Dictionary<string, object> ();
			DOUBLE.Add ("RewardCoinsDouble:", "RewardSuccessCoinsDouble");
			Answers.LogCustom (EventDouble, DOUBLE);

			break;

		case TrackingEvents.RewardVideo_Revive:

			string EventRevive = string.Empty + _event;
			Dictionary<string, object> REVIVE = new Dictionary<string, object> ();
			REVIVE.Add ("RewardRevive:", "RewardSuccessRevive");
			Answers.LogCustom (EventRevive, REVIVE);

			break;

		case TrackingEvents.RewardVideo_Upgrade:

			string EventUpgrade = string.Empty + _event;
			Dictionary<string, object> UPGRADE = new Dictionary<string, object> ();
			UPGRADE.Add ("RewardUpgrade:", "RewardSuccessUpgrade");
			Answers.LogCustom (EventUpgrade, UPGRADE);

			break;

		case TrackingEvents.PromoCodeUsed:

			string EventPromoCodeUsed = string.Empty + _event;
			Dictionary<string, object> PROOMOCODE = new Dictionary<string, object> ();
			PROOMOCODE.Add ("PromoCodeUsed:", "PromoCodeUsedUsed");
			Answers.LogCustom (EventPromoCodeUsed, PROOMOCODE);

			break;

		case TrackingEvents.ReachedLevel:

			string EventReachedLevel = string.Empty + _event;
			Dictionary<string, object> REACHEDLEVEL = new Dictionary<string, object> ();
			REACHEDLEVEL.Add ("ReachedLevleNo:", _level);
			Answers.LogCustom (EventReachedLevel, REACHEDLEVEL);

			// ReachedLevel also records a level-end event carrying the level number.
			Answers.LogLevelEnd ("ReachedLevleNo : "+_level);

			break;

		default:

			break;
		}

	}

	public void CheckFor_PromoCode(string _promocode)
	{
		_tempint = 0;
		// The input is lowercased and compared exactly, so only lowercase codes in the list can
		// ever match. Reward text must parse as an integer, or int.Parse throws.
		for (int i = 0; i < MyAdsReadXML.myScript.Promocodes.Length; i++) {

			_tempint++;
			if (_promocode.ToLower () == MyAdsReadXML.myScript.Promocodes [i]) {

				// Redemption is recorded per code under "PROMOCODE" plus the matched code, so
				// each code rewards once per device.
				_promocode = MyAdsReadXML.myScript.Promocodes [i];
				if(!PlayerPrefs.HasKey("PROMOCODE"+_promocode))
				{

					MyDebug.Log ("Promo Success : "+_promocode + " Reward : "+MyAdsReadXML.myScript.PromoRewards[i]);
					PlayerPrefs.SetString ("PROMOCODE" + _promocode, "PROMOCODE" + _promocode + "SUCCESS");
					Set_Coins (int.Parse (MyAdsReadXML.myScript.PromoRewards [i]), true);
					FabricEvents (TrackingEvents.PromoCodeUsed);
					return;

				}
				else
				{
					MyDebug.Log ("PromoCode Used Already");
					ToastMessage.showToast ("PromoCode Used Already");
					return;
				}


			} else {
				// Reached only when the last code in the list fails to match, so "incorrect" is
				// shown once after every code has been compared; an empty list shows nothing.
				if (_tempint >= MyAdsReadXML.myScript.Promocodes.Length) {
					MyDebug.Log ("PromoCode Entered Incorrect");
					ToastMessage.showToast ("PromoCode Entered Incorrect");
				}

			}

		}

	}

	/// <summary>
	/// Plain string equality: any difference from the live version, older or newer, returns false.
	/// </summary>
	public bool Check_GameUpdate()
	{
		MyDebug.Log ("APK VERSION : " + Application.version + " : LIVE VERSION : " + MyAdsReadXML.LiveVersion);

		if (Application.version == MyAdsReadXML.LiveVersion) {
			return true;
		} else {
			
			return false;
		}
	}
}
