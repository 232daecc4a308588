/*
 * Tests the menu and tab-menu scenes by loading them with chosen saved values, then sending named
 * handler calls and screen taps through Play.Do. The asserts check which pages are shown, what
 * labels read and what StaticVariables hold. Menu and TabMenu start from a fresh install. Garage
 * steps the car browser with waits long enough for the camera to stop, which Tap relies on,
 * because a tap during camera movement is expected to do nothing. The unlocked-cars string holds
 * one character per car, '1' meaning unlocked, and only index 0 is unlocked on a fresh install.
 * Paid purchases go through only after IAPManager.TestPays is set; otherwise purchase offers are
 * logged as unpaid.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu scenes (jobs 1 to 11): pages, garage, purchases, level select and the tab menu.</summary>
public class MenuTests
{
    /// <summary>A fresh install with these savings opened on the menu.</summary>
    static void Menu(int coins = 0, int gems = 0, int levels = 1, string cars = null)
    {
        Play.Fresh();
        // A null cars argument keeps the fresh install's unlocked string.
        if (cars != null) StaticVariables.str_UnkockedCars = cars;
        StaticVariables._iTotalCoins = coins;
        StaticVariables._iTotalGems = gems;
        StaticVariables._iUnlockedLevels = levels;
        EngineHost.LoadScene(Scenes.Menu);
        Play.Wait(2);
    }

    /// <summary>The garage page on car index n, the camera back at its place.</summary>
    static void Garage(int n)
    {
        // Opens the garage on car 0. Each next step waits 0.6 s and the end waits 1.2 s, so the
        // camera has stopped before any tap; a tap 0.4 s after a move is expected to do nothing.
        Play.Do("call MenuHandler Menu_Action garage");
        Play.Wait(0.5f);
        for (int i = 0; i < n; i++) { Play.Do("call UpgradeManager BtnAct_NextCar"); Play.Wait(0.6f); }
        Play.Wait(1.2f);
    }

    /// <summary>
    /// Taps one fixed screen point, where the garage tests expect the shown car.
    /// </summary>
    static void Tap() { Play.Do("tap 640 360"); Play.Wait(0.3f); }
    static string Cars() { return StaticVariables.str_UnkockedCars; }
    static bool Enabled(string image) { return Play.Obj(image).GetComponent<Image>().enabled; }
    /// <summary>
    /// Child indices of a level entry as the level-select test reads them: 0 is the title, 1 the
    /// status box with its text and time, 2 the lock, and 3 the button with its label.
    /// </summary>
    static Transform Lv(int n, int child) { return Play.Obj("Level" + n).transform.GetChild(child); }
    static string LvText(int n, int child, int sub) { return Lv(n, child).GetChild(sub).GetComponent<Text>().text; }
    static bool On(string name) { return Play.Obj(name).activeSelf; }
    static bool Child(string name, int i) { return Play.Obj(name).transform.GetChild(i).gameObject.activeSelf; }
    /// <summary>
    /// Label alpha marks dimmed text; the tab tests expect 0.2 for dimmed and 1 for bright.
    /// </summary>
    static float Alpha(string name) { return Play.Obj(name).GetComponent<Text>().color.a; }

    // ---- Job 1: opening the menu

    [Fact]
    public void Opening_the_menu_shows_saved_coins_gems_menu_page_and_control_scheme()
    {
        Play.Fresh();
        StaticVariables._iTotalCoins = 250;
        StaticVariables._iTotalGems = 7;
        StaticVariables._iSelectedControlls = "buttons";
        EngineHost.LoadScene(Scenes.Menu);
        Play.Wait(2);
        Assert.Equal("$ 250", Play.Text("TotalCoins"));
        Assert.Equal("7", Play.Text("TotalGems"));
        Assert.True(Play.Shown("MenuPage"));
        Assert.False(Play.Shown("GaragePage"));
        Assert.True(On("ButtonsSelected"));
        Assert.False(On("SteeringSelected") || On("TiltSelected"));
    }

    /// <summary>
    /// The "garage" load flag opens the garage instead of the menu page, and a tap on car 0 goes on
    /// to level select. A second load shows the menu page, so the flag works once.
    /// </summary>
    [Fact]
    public void After_a_level_the_menu_opens_on_the_garage_once()
    {
        Play.Fresh();
        StaticVariables._iGarageOrMenuLoad = "garage";
        EngineHost.LoadScene(Scenes.Menu);
        Play.Wait(2);
        Assert.True(Play.Shown("GaragePage"));
        Assert.False(Play.Shown("MenuPage"));
        Tap();
        Assert.True(Play.Shown("LevelSelectPage"));
        EngineHost.LoadScene(Scenes.Menu);
        Play.Wait(2);
        Assert.True(Play.Shown("MenuPage"));
    }

    // ---- Job 2: menu pages

    [Theory]
    [InlineData("settings", "SettingsPage", true)]
    [InlineData("garage", "GaragePage", true)]
    [InlineData("store", "StorePage", true)]
    [InlineData("LevelBack", "GaragePage", true)]
    [InlineData("pack1", "Pack1Page", false)]
    [InlineData("pack2", "Pack2Page", false)]
    [InlineData("home", "MenuPage", true)]
    public void Menu_actions_open_their_page(string action, string page, bool packsButton)
    {
        Menu();
        Play.Do("call MenuHandler Menu_Action store");
        Play.Wait(0.3f);
        Play.Do("call MenuHandler Menu_Action " + action);
        Play.Wait(0.3f);
        Assert.True(Play.Shown(page));
        Assert.Single(new[] { "MenuPage", "GaragePage", "LevelSelectPage", "StorePage", "SettingsPage", "Pack1Page", "Pack2Page" }, Play.Shown);
        Assert.Equal(packsButton, Play.Shown("Btn_Packs"));
    }

    /// <summary>
    /// Going from settings to pack1, then to pack2, then back returns to settings rather than
    /// pack1, so pack pages are not kept as return targets.
    /// </summary>
    [Fact]
    public void Back_from_a_pack_returns_to_the_last_page()
    {
        Menu();
        Play.Do("call MenuHandler Menu_Action settings");
        Play.Do("call MenuHandler Menu_Action pack1");
        Play.Do("call MenuHandler Menu_Action pack2");
        Play.Wait(0.3f);
        Play.Do("call MenuHandler Menu_Action BackPackBtn");
        Play.Wait(0.3f);
        Assert.True(Play.Shown("SettingsPage"));
        Assert.False(Play.Shown("Pack2Page"));
        Assert.True(Play.Shown("Btn_Packs"));
    }

    // ---- Job 3: welcome bonus and double reward

    [Fact]
    public void Welcome_bonus_and_its_double_reward_add_1000_coins_each()
    {
        Menu(250);
        Play.Do("call MenuHandler WelcomeBonusAction");
        Assert.Equal(1250, StaticVariables._iTotalCoins);
        Assert.Equal(1, StaticVariables._iWelcomeBonus);
        Assert.Contains("1250", Play.Text("TotalCoins"));
        Play.Do("call BtnAct_AdsRelated BtnAct_RewardVideo 6");
        Assert.Equal(2250, StaticVariables._iTotalCoins);
        Assert.Equal("$ 2250", Play.Text("TotalCoins"));
        Play.Do("call MenuHandler CloseDoubleReward");
        Assert.Equal(2250, StaticVariables._iTotalCoins);
    }

    // ---- Job 4: garage browsing

    [Fact]
    public void Garage_next_and_previous_show_each_cars_name_arrows_and_buttons()
    {
        Menu();
        Garage(0);
        Assert.Equal("City Hatch", Play.Text("Text_CarName"));
        Assert.False(Enabled("Btn_PrevCar"));
        Assert.True(Play.Shown("Btn_Play"));
        Assert.False(Play.Shown("BtnBuyParent"));
        Garage(2);
        Assert.Equal("Sedan", Play.Text("Text_CarName"));
        Assert.True(Play.Shown("Car3") && !Play.Shown("Car1"));
        Assert.True(Enabled("Btn_PrevCar"));
        Assert.False(Play.Shown("Btn_Play"));
        Assert.True(Play.Shown("Btn_BuyCar"));
        Assert.Equal("1000", Play.Text("Text_Cost"));
        Assert.Equal("0", Play.Text("Text_GemsCount"));
        Play.Do("call UpgradeManager BtnAct_PrevCar");
        Play.Wait(0.6f);
        Assert.Equal("Video Coupe", Play.Text("Text_CarName"));
        Assert.True(Play.Shown("Btn_Buy1Car"));
        Assert.False(Play.Shown("Btn_BuyCar"));
        Assert.Equal("Watch 3 Video(s) to unlock the Car", Play.Text("Text_Videos"));
    }

    /// <summary>
    /// Ten next presses end on "Super" with the next arrow disabled and a 50-gem price, so stepping
    /// stops at the last car. One previous press shows "Muscle" and enables next again.
    /// </summary>
    [Fact]
    public void Next_stops_at_the_last_car_and_hides_its_arrow()
    {
        Menu();
        Garage(10);
        Assert.Equal("Super", Play.Text("Text_CarName"));
        Assert.False(Enabled("Btn_NextCar"));
        Assert.Equal("50", Play.Text("Text_GemsCount"));
        Play.Do("call UpgradeManager BtnAct_PrevCar");
        Play.Wait(0.6f);
        Assert.Equal("Muscle", Play.Text("Text_CarName"));
        Assert.True(Enabled("Btn_NextCar"));
    }

    // ---- Job 5: buying a car

    [Fact]
    public void Buying_a_car_with_coins_and_gems_unlocks_and_selects_it()
    {
        Menu(4500, 11);
        Garage(3);
        Play.Do("call UpgradeManager BtnAct_Buy");
        Assert.Equal("1001000000", Cars());
        Assert.Equal(3, StaticVariables._iSelectedCar);
        Assert.Equal("$ 500", Play.Text("TotalCoins"));
        Assert.Equal("1", Play.Text("TotalGems"));
        Assert.True(Play.Shown("Btn_Play"));
        Assert.False(Play.Shown("BtnBuyParent"));
    }

    /// <summary>
    /// Each row falls one short of that price, with 3999 coins or 9 gems. Neither buy call changes
    /// the string or the totals, and the buy buttons stay.
    /// </summary>
    [Theory]
    [InlineData(3999, 10)]
    [InlineData(4000, 9)]
    public void Too_few_coins_or_gems_leaves_the_car_locked(int coins, int gems)
    {
        Menu(coins, gems);
        Garage(3);
        Play.Do("call UpgradeManager BtnAct_Buy");
        Play.Do("call UpgradeManager BtnBuy");
        Assert.Equal("1000000000", Cars());
        Assert.Equal(coins, StaticVariables._iTotalCoins);
        Assert.Equal(gems, StaticVariables._iTotalGems);
        Assert.True(Play.Shown("BtnBuyParent"));
    }

    // ---- Job 6: tapping the car in the garage

    [Fact]
    public void Tapping_an_affordable_locked_car_opens_the_unlock_page_whose_buy_unlocks_it()
    {
        Menu(1000, 0);
        Garage(2);
        Tap();
        Assert.True(Play.Shown("UnlockCarPage"));
        Assert.Contains("1000 Coins AND 0 Gems", Play.Text("Message"));
        Play.Do("call UpgradeManager BtnBuy");
        Assert.False(Play.Shown("UnlockCarPage"));
        Assert.Equal("1010000000", Cars());
        Assert.Equal(0, StaticVariables._iTotalCoins);
        Assert.Equal(0, StaticVariables._iTotalGems);
    }

    /// <summary>
    /// Tapping the unlocked car 2 selects it and moves from the garage to level select.
    /// </summary>
    [Fact]
    public void Tapping_an_unlocked_car_goes_to_level_select_with_it()
    {
        Menu(cars: "1010000000");
        Garage(2);
        Tap();
        Assert.True(Play.Shown("LevelSelectPage"));
        Assert.False(Play.Shown("GaragePage"));
        Assert.Equal(2, StaticVariables._iSelectedCar);
    }

    /// <summary>
    /// The rows are 999 coins for car 2, the video car 1 with no coins, and car 9 with no coins.
    /// Each tap logs the unlock-all-cars offer as unpaid exactly once and leaves the string and the
    /// garage page unchanged.
    /// </summary>
    [Theory]
    [InlineData(999, 2)]
    [InlineData(0, 1)]
    [InlineData(0, 9)]
    public void Tapping_an_unaffordable_car_offers_the_purchase_which_goes_unpaid(int coins, int car)
    {
        Menu(coins, 0);
        Garage(car);
        Tap();
        Assert.Single(EngineHost.Log, l => l.Contains("Purchase failed : not paid : com.example.carparking.unlockallcars"));
        Assert.False(Play.Shown("UnlockCarPage"));
        Assert.Equal("1000000000", Cars());
        Assert.True(Play.Shown("GaragePage"));
    }

    /// <summary>
    /// A tap on the menu page leaves it shown. In the garage, a tap 0.4 s after a previous-car call
    /// does not open level select.
    /// </summary>
    [Fact]
    public void Taps_do_nothing_off_the_garage_or_while_the_camera_moves()
    {
        Menu();
        Tap();
        Assert.True(Play.Shown("MenuPage"));
        Garage(0);
        Play.Do("call UpgradeManager BtnAct_PrevCar");
        Play.Wait(0.4f);
        Tap();
        Assert.True(Play.Shown("GaragePage"));
        Assert.False(Play.Shown("LevelSelectPage"));
    }

    // ---- Job 7: the video car

    [Fact]
    public void Each_reward_video_lowers_the_count_and_the_last_unlocks_the_video_car()
    {
        Menu();
        Garage(1);
        Play.Do("call BtnAct_AdsRelated BtnAct_RewardVideo 2");
        Assert.Equal("Watch 2 Video(s) to unlock the Car", Play.Text("Text_Videos"));
        Assert.Equal("1000000000", Cars());
        Play.Do("call BtnAct_AdsRelated BtnAct_RewardVideo 2");
        Play.Do("call BtnAct_AdsRelated BtnAct_RewardVideo 2");
        Assert.Equal("Watch 0 Video(s) to unlock the Car", Play.Text("Text_Videos"));
        Assert.Equal("1100000000", Cars());
        Assert.Equal(1, StaticVariables._iSelectedCar);
        Assert.True(Play.Shown("Btn_Play"));
    }

    // ---- Job 8: level select

    [Fact]
    public void Play_opens_level_select_listing_done_current_and_locked_levels()
    {
        Menu(levels: 3);
        Play.NoMusic();
        Play.Do("call UpgradeManager BtnAct_Play");
        Play.Wait(0.3f);
        Assert.True(Play.Shown("LevelSelectPage"));
        Assert.Equal("Level 1", Lv(1, 0).GetComponent<Text>().text);
        Assert.Equal("PARKING\nCOMPLETED", LvText(2, 1, 0));
        Assert.Equal("50sec", LvText(2, 1, 1));
        Assert.Equal("START", LvText(2, 3, 0));
        Assert.Equal("PARKING\nUNCOMPLETED", LvText(3, 1, 0));
        Assert.Equal("Uncompleted", Lv(3, 1).GetChild(0).GetChild(0).GetComponent<Image>().sprite.name);
        Assert.False(Lv(3, 2).gameObject.activeSelf);
        Assert.True(Lv(4, 2).gameObject.activeSelf);
        Assert.Equal("LOCKED", LvText(4, 3, 0));
    }

    // ---- Job 9: choosing a level

    [Fact]
    public void Choosing_an_unlocked_level_loads_the_loading_scene_then_the_level()
    {
        Menu(levels: 2);
        Play.NoMusic();
        Play.Do("call LevelSelectionHandler SelectLevel 2");
        Play.Wait(0.5f);
        Assert.True(Play.Logged("---- Loading Scene : FinalSet_Levels"));
        Assert.Equal(Scenes.Levels, EngineHost.ActiveScene);
        Assert.Equal(2, StaticVariables._iSelectedLevel);
        Assert.True(Play.Shown("Level2"));
    }

    /// <summary>
    /// Level 3 lies above the 2 unlocked levels, so choosing it logs an unpaid unlock-all-levels
    /// offer. The scene, the selected level 1 and the unlocked count 2 stay unchanged.
    /// </summary>
    [Fact]
    public void Choosing_a_locked_level_offers_the_purchase_which_goes_unpaid()
    {
        Menu(levels: 2);
        Play.Do("call LevelSelectionHandler SelectLevel 3");
        Play.Wait(0.5f);
        Assert.True(Play.Logged("Purchase failed : not paid : com.example.carparking.unlockalllevels"));
        Assert.Equal(Scenes.Menu, EngineHost.ActiveScene);
        Assert.Equal(1, StaticVariables._iSelectedLevel);
        Assert.Equal(2, StaticVariables._iUnlockedLevels);
    }

    // ---- Job 10: paid purchases

    [Fact]
    public void Paid_remove_ads_is_kept_and_no_interstitial_shows_after_a_restart()
    {
        Menu();
        IAPManager.TestPays = true;
        Play.Do("call BtnAct_AdsRelated BtnAct_CallIAPBuy 0");
        Assert.Equal("True", PlayerPrefs.GetString(MyAdsGamePrefs.IsNoAds));
        EngineHost.Restart(typeof(GameManager).Assembly);
        EngineHost.LoadScene(Scenes.Menu);
        Play.Wait(2);
        Assert.True(MyAdsManager.AdsFreeGame);
        Assert.DoesNotContain(EngineHost.Log, l => l.Contains("Normal Video") && l.EndsWith("shown"));
    }

    /// <summary>
    /// Product 1 sets 15 unlocked levels, so level 14 lists as completed and level 15 as current.
    /// Its own buttons become non-interactive or hidden, while the unlock-cars store button keeps
    /// child 2 shown.
    /// </summary>
    [Fact]
    public void Paid_unlock_all_levels_opens_the_list_and_hides_its_buttons()
    {
        Menu();
        IAPManager.TestPays = true;
        Play.Do("call BtnAct_AdsRelated BtnAct_CallIAPBuy 1");
        Assert.Equal(15, StaticVariables._iUnlockedLevels);
        Assert.Equal("PARKING\nUNCOMPLETED", LvText(15, 1, 0));
        Assert.Equal("PARKING\nCOMPLETED", LvText(14, 1, 0));
        Assert.False(Play.Obj("Btn_UnlockAllLevels").GetComponent<Button>().interactable);
        Assert.False(Child("Btn_StoreUnlockAllLevels", 2));
        Assert.True(Child("Btn_StoreUnlockCars", 2));
    }

    /// <summary>
    /// Product 2 sets all ten places to '1', so the browsed car 2 switches to play. After a menu
    /// reload the unlock-cars buttons are hidden and inactive, while the unlock-everything button
    /// still shows child 2.
    /// </summary>
    [Fact]
    public void Paid_unlock_all_cars_unlocks_the_shown_car_and_hides_its_buttons_next_time()
    {
        Menu();
        Garage(2);
        IAPManager.TestPays = true;
        Play.Do("call BtnAct_AdsRelated BtnAct_CallIAPBuy 2");
        Assert.Equal("1111111111", Cars());
        Assert.True(Play.Shown("Btn_Play"));
        Assert.False(Play.Shown("BtnBuyParent"));
        EngineHost.LoadScene(Scenes.Menu);
        Play.Wait(1);
        Assert.False(Child("Btn_UnlockAllCars", 0) || Child("Btn_UnlockAllCars", 1));
        Assert.False(Play.Obj("Btn_StoreUnlockCars").GetComponent<Button>().interactable);
        Assert.True(Child("Btn_StoreUnlockEverything", 2));
    }

    /// <summary>
    /// Product 3 does both unlocks. Every store unlock button loses child 2 and interactivity, and
    /// the garage and level unlock buttons hide child 0.
    /// </summary>
    [Fact]
    public void Paid_unlock_everything_opens_levels_and_cars_and_hides_every_unlock_button()
    {
        Menu();
        IAPManager.TestPays = true;
        Play.Do("call BtnAct_AdsRelated BtnAct_CallIAPBuy 3");
        Assert.Equal(15, StaticVariables._iUnlockedLevels);
        Assert.Equal("1111111111", Cars());
        foreach (string b in new[] { "Btn_StoreUnlockCars", "Btn_StoreUnlockAllLevels", "Btn_StoreUnlockEverything" })
            Assert.False(Child(b, 2) || Play.Obj(b).GetComponent<Button>().interactable);
        Assert.False(Child("Btn_UnlockAllCars", 0) || Child("Btn_UnlockAllLevels", 0));
    }

    /// <summary>
    /// Starting from 100 coins, product 6 adds 10000 coins for a total of 10100, and product 11
    /// adds 10 gems; both labels show the new totals.
    /// </summary>
    [Theory]
    [InlineData(6, 10100, 0)]
    [InlineData(11, 100, 10)]
    public void Paid_coin_and_gem_packs_add_to_the_kept_totals(int product, int coins, int gems)
    {
        Menu(100);
        IAPManager.TestPays = true;
        Play.Do("call BtnAct_AdsRelated BtnAct_CallIAPBuy " + product);
        Assert.Equal(coins, StaticVariables._iTotalCoins);
        Assert.Equal(gems, StaticVariables._iTotalGems);
        Assert.Equal("$ " + coins, Play.Text("TotalCoins"));
        Assert.Equal("" + gems, Play.Text("TotalGems"));
    }

    // ---- Job 11: the tab menu

    static void TabMenu()
    {
        Play.Fresh();
        EngineHost.LoadScene(Scenes.TabMenu);
        Play.Wait(0.5f);
    }

    /// <summary>
    /// The title page is up at 0.5 s and gives way to home by 2.5 s. Home's on icon shows, and the
    /// settings button component is expected to be disabled.
    /// </summary>
    [Fact]
    public void Tab_menu_shows_the_title_then_home_with_its_icon_and_idle_tab_buttons()
    {
        TabMenu();
        Assert.True(Play.Shown("TitlePage"));
        Assert.False(Play.Shown("HomeTab"));
        Play.Wait(2);
        Assert.False(Play.Shown("TitlePage"));
        Assert.True(Play.Shown("HomeTab"));
        Assert.True(Play.Shown("HomeImg_On") && !Play.Shown("HomeImg_Off"));
        Assert.False(Play.Shown("SettingsImg_On"));
        Assert.False(Play.Obj("Btn_Settings").GetComponent<Button>().enabled);
    }

    /// <summary>
    /// Each tab shows its page and on icon, turns the home icon off, dims its own label to 0.2 and
    /// brightens the home label to 1, with the home button enabled. Going home dims the home label
    /// again, and the tab's label stays at 0.2.
    /// </summary>
    [Theory]
    [InlineData("settings", "SettingsTab", "Settings", "SettingsOffTxt")]
    [InlineData("packs", "PacksTab", "Shop", "ShopOffTxt")]
    [InlineData("googleplay", "GooglePlayTab", "Google", "GoogleOfftxt")]
    [InlineData("moregames", "MoreGamesTab", "More", "MoreOffTxt")]
    public void Tabs_show_their_page_and_icon_and_dim_their_label(string action, string page, string icon, string label)
    {
        TabMenu();
        Play.Wait(2);
        Play.Do("call UIHandler Action " + action);
        Play.Wait(0.3f);
        Assert.True(Play.Shown(page) && !Play.Shown("HomeTab"));
        Assert.True(Play.Shown(icon + "Img_On") && !Play.Shown(icon + "Img_Off"));
        Assert.True(Play.Shown("HomeImg_Off") && !Play.Shown("HomeImg_On"));
        Assert.Equal(0.2f, Alpha(label));
        Assert.Equal(1f, Alpha("HomeOffTxt"));
        Assert.True(Play.Obj("Btn_Home").GetComponent<Button>().enabled);
        Play.Do("call UIHandler Action home");
        Play.Wait(0.3f);
        Assert.True(Play.Shown("HomeTab") && !Play.Shown(page));
        Assert.Equal(0.2f, Alpha("HomeOffTxt"));
        Assert.Equal(0.2f, Alpha(label));
    }

    /// <summary>
    /// Play hides the tab buttons and shows the upgrade tab with the garage icon on; BackBtnUpgrade
    /// brings back home and the tab buttons.
    /// </summary>
    [Fact]
    public void Tab_menu_play_opens_the_upgrade_view_and_back_returns_home()
    {
        TabMenu();
        Play.Wait(2);
        Play.Do("call UIHandler Action play");
        Play.Wait(0.3f);
        Assert.True(Play.Shown("UpgradeTab"));
        Assert.False(Play.Shown("TabButtons"));
        Assert.True(On("GarageImg_On") && !On("HomeImg_On"));
        Play.Do("call UIHandler Action BackBtnUpgrade");
        Play.Wait(0.3f);
        Assert.True(Play.Shown("HomeTab") && Play.Shown("TabButtons"));
    }

    /// <summary>
    /// Each call flips its toggle. One sound call and one music call turn both off, and a second
    /// sound call turns sound on again.
    /// </summary>
    [Fact]
    public void Tab_menu_settings_toggles_flip_their_icons()
    {
        TabMenu();
        Play.Do("call UIHandler BtnAct_Sound");
        Play.Do("call UIHandler BtnAct_Music");
        Assert.True(On("Sound_Off") && !On("Sound_On"));
        Assert.True(On("Music_Off") && !On("Music_On"));
        Play.Do("call UIHandler BtnAct_Sound");
        Assert.True(On("Sound_On") && !On("Sound_Off"));
    }

    /// <summary>
    /// A fresh install starts on the left side, with the left label brighter. BtnAct_Left switches
    /// the side to "right" and swaps the brightness, and reloading the tab menu keeps "right".
    /// </summary>
    [Fact]
    public void Tab_menu_control_side_switch_swaps_the_mark_and_the_bright_label()
    {
        TabMenu();
        string first = StaticVariables._iSelectedControllsPosition;
        Assert.True(On("Left_On") && !On("Left_Off"));
        Assert.True(Alpha("LeftControllsTxt") > Alpha("RightControllsTxt"));
        Play.Do("call UIHandler BtnAct_Left");
        Assert.True(On("Left_Off") && !On("Left_On"));
        Assert.True(Alpha("RightControllsTxt") > Alpha("LeftControllsTxt"));
        Assert.Equal("right", StaticVariables._iSelectedControllsPosition);
        Assert.NotEqual(first, StaticVariables._iSelectedControllsPosition);
        EngineHost.LoadScene(Scenes.TabMenu);                    // reopened: the same side
        Assert.True(On("Left_Off") && !On("Left_On"));
        Assert.Equal("right", StaticVariables._iSelectedControllsPosition);
    }

    /// <summary>
    /// With _iUpgradeCall set to "garage", a reload opens the garage tab without the title page or
    /// the tab buttons, and the value is reset to "home".
    /// </summary>
    [Fact]
    public void Tab_menu_reopened_for_an_upgrade_goes_to_the_garage_once()
    {
        TabMenu();
        Play.Wait(2);
        StaticVariables._iUpgradeCall = "garage";
        EngineHost.LoadScene(Scenes.TabMenu);
        Play.Wait(0.3f);
        Assert.True(Play.Shown("GarageTab"));
        Assert.False(Play.Shown("TitlePage") || Play.Shown("TabButtons"));
        Assert.Equal("home", StaticVariables._iUpgradeCall);
    }
}
