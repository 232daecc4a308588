/*
 * Drives the game through the Play helper and EngineHost, then checks ads, services and menu and
 * level props by what they leave behind: log lines, static totals, UI text, shown objects and
 * positions. Every test first opens the menu or a level, issues text commands such as "call Class
 * Method arg", "net off", "press" or "hold", and moves simulated time on with Play.Wait. Ad
 * settings are changed on MyAdsReadXML.myScript after a scene loads and before the wait in which a
 * request would read them. Interstitials are counted from the log, which many tests clear first so
 * that only later ads count.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Ads and services (MyAdsManager with the shipped XML), then the menu and level props.</summary>
public class AdsTests
{
    static MyAdsManager Ads { get { return MyAdsManager.myScript; } }
    static int Coins { get { return StaticVariables._iTotalCoins; } }

    /// <summary>The networks of the interstitials shown since the log was last cleared.</summary>
    static string[] AdsShown()
    {
        // Keeps every log line ending in " shown" and takes its first word as the network, so "X
        // shown" gives "X"; lines stay counted until EngineHost.Log.Clear.
        return EngineHost.Log.Where(l => l.EndsWith(" shown")).Select(l => l.Split(' ')[0]).ToArray();
    }

    /// <summary>A fresh install opened on the menu with no network; reward videos not rotated.</summary>
    static void OfflineMenu()
    {
        Play.Fresh();
        EngineHost.LoadScene(Scenes.Menu);
        Play.Do("net off");
        Play.Wait(2);
        // Cleared only after the two-second wait, so any value set while the menu started up is
        // replaced.
        MyAdsReadXML.myScript.Is_AdRotationVideo = false;
    }

    // ---- 25. Interstitials

    [Fact]
    public void Interstitials_come_on_listed_pages_with_the_delay_between_them()
    {
        Play.Menu();
        Assert.Single(AdsShown());                      // opening the menu
        EngineHost.Log.Clear();
        Play.Do("call MenuHandler Menu_Action garage");
        Play.Wait(0.5f);
        Assert.Empty(AdsShown());                       // within the 30 s delay
        // Count since the clear: 0 inside the delay, 1 after 30 more seconds; then, with only page
        // 1 listed, the garage adds none (still 1) and going home adds one, giving 2.
        Play.Wait(30);
        Play.Do("call MenuHandler Menu_Action garage");
        Play.Wait(0.5f);
        Assert.Single(AdsShown());

        MyAdsReadXML.myScript.AdCanShowPages = new[] { 1 };   // the menu page only
        Play.Wait(30);
        Play.Do("call MenuHandler Menu_Action garage");
        Play.Wait(0.5f);
        Assert.Single(AdsShown());
        Play.Do("call MenuHandler Menu_Action home");
        Play.Wait(0.5f);
        Assert.Equal(2, AdsShown().Length);
    }

    [Fact]
    public void Rotation_shows_first_the_network_each_request_chose()
    {
        Play.Fresh();
        EngineHost.LoadScene(Scenes.Menu);
        MyAdsReadXML.myScript.Is_AdRotationInterstital = true;   // the menu's ad, before any request
        Play.Wait(2);
        Assert.Single(AdsShown());

        Play.Level(1);
        MyAdsReadXML.myScript.Is_AdRotationInterstital = true;   // before the level's delayed request
        EngineHost.Log.Clear();
        var shown = new List<string>();
        // Each round waits out the 30-second delay, fails the level at the gate, retries and gives
        // the ad a second; the three rounds must show three networks in the listed order.
        for (int i = 0; i < 3; i++)
        {
            Play.Wait(30);
            Play.Drive(20, 0, 1);                                // the gate: level failed
            Play.Do("call InGameUIHandler OnBtnClick Btn_Retry");
            Play.Wait(1);
            shown.AddRange(AdsShown());
            EngineHost.Log.Clear();
        }
        Assert.Equal(new[] { "ADMOB", "UNITY", "IRON" }, shown);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void With_no_interstitial_ready_a_ready_video_offers_the_2x_popup(bool online)
    {
        // Starts offline with video rotation off; the garage visit after the delay must show no
        // interstitial either way, and the 2x popup only when the network came back.
        OfflineMenu();
        if (online) Play.Do("net on");
        Play.Wait(30);
        Play.Do("call MenuHandler Menu_Action garage");
        Play.Wait(0.5f);
        Assert.Empty(AdsShown());
        Assert.Equal(online, Play.Shown("PopUp2XLCReward"));
        Play.Do("call PopUpHandler PopUp2XLCReward_Out");
        Assert.False(Play.Shown("PopUp2XLCReward"));
    }

    // ---- 26. Reward videos

    [Theory]
    [InlineData(1, 500)]
    [InlineData(4, 200)]
    [InlineData(5, 500)]
    [InlineData(6, 1000)]
    public void Reward_video_grants_its_type_of_reward(int type, int coins)
    {
        Play.Menu();
        // The total must equal the reward exactly, so these tests start the menu with no coins;
        // the label shows "$ " before the number.
        Play.Do("call BtnAct_AdsRelated BtnAct_RewardVideo " + type);
        Assert.Equal(coins, Coins);
        Assert.Equal("$ " + coins, Play.Text("TotalCoins"));
    }

    [Fact]
    public void No_video_available_grants_nothing_and_says_so()
    {
        OfflineMenu();
        Play.Do("call BtnAct_AdsRelated BtnAct_RewardVideo 1");
        Assert.Equal(0, Coins);
        Assert.Equal("Video Ads are Not Available, Please Try After Some Time", ToastMessage.LastToast);
    }

    // ---- 27. Banner

    [Fact]
    public void Banner_shows_hides_and_shows_again_at_once()
    {
        Play.Menu();
        var admob = GoogleMobileAdsDemoScript.myScript;
        // Show, hide and show follow with no wait, so hiding must drop the banner view at once and
        // showing must create one at once; it must still be there 31 seconds later.
        Play.Do("call MyAdsManager ShowBannerAd true");
        Assert.NotNull(admob.bannerView);
        Play.Do("call MyAdsManager ShowBannerAd false");
        Assert.Null(admob.bannerView);
        Play.Do("call MyAdsManager ShowBannerAd true");
        Assert.NotNull(admob.bannerView);
        Play.Wait(31);
        Assert.NotNull(admob.bannerView);
    }

    [Fact]
    public void Bought_no_ads_stays_ad_free_after_a_restart()
    {
        Play.Menu();
        // TestPays lets the purchase of product 0 succeed; EngineHost.Restart with the game's
        // assembly relaunches, after which banner, interstitials and the menu ad panel must stay
        // off.
        IAPManager.TestPays = true;
        Play.Do("call BtnAct_AdsRelated BtnAct_CallIAPBuy 0");
        EngineHost.Restart(typeof(GameManager).Assembly);
        EngineHost.LoadScene(Scenes.Menu);
        Play.Wait(2);
        Play.Do("call MyAdsManager ShowBannerAd true");
        Assert.Null(GoogleMobileAdsDemoScript.myScript.bannerView);
        Assert.Empty(AdsShown());
        Assert.False(Play.Shown("MenuAdPanel"));
    }

    // ---- 28. Rate and share

    [Theory]
    [InlineData(5, "RatePopUp", "Rate", 1500)]
    [InlineData(3, "SharePopUp", "Share", 1100)]
    public void Rate_and_share_prompts_come_once_at_their_levels_and_reward(int level, string popup, string action, int coins)
    {
        // Level 5 asks for a rating and level 3 for a share; the coin pickups and parking come
        // first, and 2.5 s after the success call the level-complete label shows the listed total.
        // Retrying the same level must not ask again.
        Play.Level(level);
        foreach (int z in new[] { 10, 20, 30 }) Play.Drive(0, z);   // the coin level's coins
        Play.Drive(10, 40, 4);                                      // parked: complete, ad delay still running
        Assert.True(Play.Shown(popup));
        Play.Do("call MyAdsManager " + action + "_Success");
        Play.Wait(2.5f);
        Assert.Equal("$ " + coins, Play.Text("CoinsLC"));
        Play.Do("call RateSharePopUpHandler " + action + "_Out");
        Assert.False(Play.Shown(popup));
        Play.Do("call InGameUIHandler OnBtnClick Btn_Retry");        // asks again at the same level
        Play.Wait(1);
        Assert.False(Play.Shown(popup));
    }

    // ---- 29. Promo codes

    [Fact]
    public void Promo_code_rewards_once_in_any_case_and_a_wrong_one_is_refused()
    {
        Play.Menu();
        Play.Do("call MyAdsManager CheckFor_PromoCode park100");
        Assert.Equal("$ 100", Play.Text("TotalCoins"));
        Assert.Equal("100 Coins are added Successfully", ToastMessage.LastToast);
        // The same code in capitals is refused as already used, with only that one toast logged,
        // so codes match without regard to case; a different code is refused and the total stays
        // 100.
        EngineHost.Log.Clear();
        Play.Do("call MyAdsManager CheckFor_PromoCode PARK100");
        Assert.Equal(new[] { "Toast: PromoCode Used Already" }, EngineHost.Log.Where(l => l.StartsWith("Toast")));
        Play.Do("call MyAdsManager CheckFor_PromoCode park1000");
        Assert.Equal("PromoCode Entered Incorrect", ToastMessage.LastToast);
        Assert.Equal(100, Coins);
    }

    // ---- 30. Discounts, leaderboard, achievements, update, links, share, prices

    [Theory]
    [InlineData(false, false, "Discount50")]
    [InlineData(true, false, "Discount70")]
    [InlineData(false, true, null)]
    public void Garage_offers_the_discount_until_an_unlock_is_bought(bool discount75, bool bought, string offer)
    {
        Play.Menu();
        MyAdsReadXML.myScript.Is_Discount75 = discount75;
        IAPManager.TestPays = true;
        if (bought) Play.Do("call BtnAct_AdsRelated BtnAct_CallIAPBuy 1");
        Play.Do("call MenuHandler Menu_Action garage");
        // SingleOrDefault gives null when neither offer is shown and throws if both are, so each
        // row proves exactly one offer or none.
        Assert.Equal(offer, new[] { "Discount50", "Discount70" }.SingleOrDefault(Play.Shown));
    }

    [Fact]
    public void Leaderboard_gets_only_a_better_score()
    {
        Play.Menu();
        // Of 500, 400, 600 and 0, only 500 and 600 are posted, each being above every score pushed
        // before it.
        foreach (int score in new[] { 500, 400, 600, 0 })
        {
            Play.Do("call MyAdsManager PushLeaderboard " + score);
            Play.Wait(1.1f);
        }
        Assert.Equal(new[] { 500, 600 }, GPGSManager.myScript.PostedScores);
    }

    [Fact]
    public void Achievements_unlock_by_id_and_the_welcome_one()
    {
        Play.Menu();
        Play.Do("call MyAdsManager UnlockAch 1");
        Play.Do("call MyAdsManager Check_AchUnlock");
        Assert.Equal(new[] { "achievement_all_levels", GPGSIds.achievement_welcome }, GPGSManager.myScript.UnlockedAchievements);
    }

    [Theory]
    [InlineData("1.0", true)]
    [InlineData("1.1", false)]
    public void Update_check_compares_with_the_live_version(string version, bool upToDate)
    {
        Play.Menu();
        Application.version = version;
        Assert.Equal(upToDate, Ads.Check_GameUpdate());
    }

    [Theory]
    [InlineData("Call_FbLike", "https://www.example.com/social/facebook")]
    [InlineData("Call_InstaFollow", "https://www.example.com/social/instagram")]
    [InlineData("Call_TwitterFollow", "https://www.example.com/social/twitter")]
    [InlineData("Call_YoutubeSubscribe", "https://www.example.com/social/youtube")]
    [InlineData("Call_RateGame", "https://play.google.com/store/apps/details?id=com.example.carparking")]
    [InlineData("Call_MoreGames", "https://play.google.com/store/apps/developer?id=Example+Studio")]
    public void Social_and_store_buttons_open_their_pages(string button, string url)
    {
        Play.Menu();
        // OpenURL in the stub records the address in Application.LastOpenedURL instead of opening
        // it.
        Play.Do("call MyAdsManager " + button);
        Assert.Equal(url, Application.LastOpenedURL);
    }

    [Fact]
    public void Native_share_sends_the_game_and_the_score()
    {
        Play.Menu();
        Play.Do("call MyAdsManager Call_NativeShareGame");
        Play.Do("call MyAdsManager Call_NativeShareGameScore 120");
        Assert.True(Play.Logged("Share : Car Parking : Here is a Best Game to Play, Get it for Free!!!"));
        Assert.True(Play.Logged("Share : Car Parking : Beat My Score : 120 !"));
    }

    [Theory]
    [InlineData(true, "$2.99")]
    [InlineData(false, "Buy")]
    public void Price_label_shows_the_store_price_when_online(bool online, string text)
    {
        Play.Menu();
        if (!online) Play.Do("net off");
        var label = new GameObject("Price").AddComponent<Text>();
        Ads.Get_IAPText(label, 1);
        Assert.Equal(text, label.text);
    }

    // ---- 31. Effects and props

    [Fact]
    public void Path_movers_follow_their_input()
    {
        Play.Level(1);
        Transform walker1 = Play.Obj("Walker1").transform, walker2 = Play.Obj("Walker2").transform;
        // The input example's GUI text shows until the first key; a tap of up moves Walker1 from z
        // -20 to -15 in a second.
        Assert.Contains("Welcome to this customized input example", EngineHost.Gui);
        Assert.Equal(-20, walker1.position.z, 1);
        Play.Do("press up");
        Play.Wait(1);
        Assert.Empty(EngineHost.Gui);
        Assert.Equal(-15, walker1.position.z, 0);
        Assert.Equal("Walker1 at (-40.00, 0.00, -15.00) rot (-0.00, 0.00, 0.00)", Program.Show("Walker1"));
        Assert.Equal("! no active object named Walker9", Program.Show("Walker9"));

        // Held right for 2 s Walker2 reaches -10; held left it faces 180° after half a second and
        // is back at -15 after the other half.
        Play.Do("hold right 2");
        Play.Wait(2);
        Assert.Equal(-10, walker2.position.z, 0);
        Play.Do("hold left 1");
        Play.Wait(0.5f);
        Assert.Equal(180, walker2.eulerAngles.y, 0);
        Play.Wait(0.5f);
        Assert.Equal(-15, walker2.position.z, 0);

        Play.Wait(22);
        // 26.4 s into the level the bus has covered that share of its 70-unit path's 50 s.
        Vector3 bus = Play.Obj("Bus").transform.position;
        Assert.Equal(-60, bus.x, 1);
        Assert.Equal(37, bus.z, 0);
    }

    [Fact]
    public void Fan_turns_half_a_turn_a_second_on_its_x_axis()
    {
        Play.Level(1);
        Transform fan = Play.Obj("Fan").transform;
        // Half a turn a second is 90° after 0.5 s, so old and new up are perpendicular (dot 0),
        // and 180° after 1 s (dot -1); right staying along x shows the turn is about the x axis.
        Vector3 up = fan.up;
        Play.Wait(0.5f);
        Assert.Equal(0, Vector3.Dot(up, fan.up), 2);
        Play.Wait(0.5f);
        Assert.Equal(-1, Vector3.Dot(up, fan.up), 2);
        Assert.Equal(1, fan.right.x, 2);
    }

    [Fact]
    public void Blast_pad_pushes_what_stands_near_when_the_car_enters_and_it_falls_back()
    {
        Play.Level(1);
        // Driving onto the pad at (-50, 30) within half a second throws the car above y 1 and
        // disables the pedestrian's agent; three seconds later car and crate are back at y 0.
        Play.Drive(-50, 30, 0.5f);
        Assert.True(Play.Obj("PlayerCar").transform.position.y > 1);
        Assert.False(Play.Obj("Pedestrian").GetComponent<UnityEngine.AI.NavMeshAgent>().enabled);
        Play.Wait(3);
        Assert.Equal(0, Play.Obj("PlayerCar").transform.position.y);
        Assert.Equal(0, Play.Obj("Crate").transform.position.y);
    }

    [Fact]
    public void Turntable_lights_the_car_on_it_after_the_blink_and_the_camera_turns()
    {
        Play.Menu();
        // The sparkles play as soon as the menu opens; the head and tail lights come on only after
        // the blink, checked after 9 s, when the turning camera's yaw is 22°.
        Assert.True(Play.Obj("Sparkles").GetComponent<ParticleSystem>().isPlaying);
        Assert.False(Play.Shown("HeadLights"));
        Play.Wait(9);
        Assert.True(Play.Shown("HeadLights"));
        Assert.True(Play.Shown("TailLights"));
        Assert.Equal(22, Play.Obj("TurningCamera").transform.eulerAngles.y, 0);
    }

    [Fact]
    public void Coins_label_follows_the_total_and_m_opens_the_menu_page()
    {
        Play.Menu();
        // The welcome bonus must reach the plain coins label within 0.1 s; pressing m on the
        // garage page switches back to the menu page.
        Play.Do("call MenuHandler WelcomeBonusAction");
        Play.Wait(0.1f);
        Assert.Equal("1000", Play.Text("CoinsLabel"));
        Play.Do("call MenuHandler Menu_Action garage");
        Play.Wait(0.5f);
        Play.Do("press m");
        Play.Wait(0.5f);
        Assert.True(Play.Shown("MenuPage"));
        Assert.False(Play.Shown("GaragePage"));
    }

    [Fact]
    public void Music_and_sound_keep_one_instance_across_scenes()
    {
        Play.Level(1);
        MusicManager music = MusicManager.myScript;
        SoundManager sound = SoundManager.myScript;
        Assert.True(music.Sound_InGameBG.isPlaying);
        // Going home loads the menu scene; the managers must be the same instances with one object
        // of each name, and the music moves to the menu track.
        Play.Do("call InGameUIHandler OnBtnClick Btn_Home");
        Play.Wait(1);
        Assert.Equal(Scenes.Menu, EngineHost.ActiveScene);
        Assert.Same(music, MusicManager.myScript);
        Assert.Same(sound, SoundManager.myScript);
        Assert.Single(EngineHost.Objects, g => g.name == "MusicManager");
        Assert.Single(EngineHost.Objects, g => g.name == "SoundManager");
        Assert.True(music.Sound_Menu.isPlaying);
    }
}
