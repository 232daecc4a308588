// The host's stand-in for the game's scene files: one builder a scene, making the objects and
// filling the inspector fields the scripts read. Art is left blank.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code: Register maps scene names to builder methods, and each builder
/// creates GameObjects and fills the public fields that the game scripts read.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These are the names given to EngineHost.RegisterScene; Menu is also stored as MyAdsManager's
    /// MenuSceneName in BuildAds.
    /// </summary>
    public const string Menu = "MenuMultiVechicles", Loading = "LoadingScene", Levels = "FinalSet_Levels", TabMenu = "MenuTabs";
    /// <summary>
    /// BuildLevel picks a level's type as index i % 5 of this array, so Level1, Level6 and Level11
    /// are CheckPoint levels, and Level2 is PassingerType.
    /// </summary>
    public static readonly string[] LevelTypes = { "CheckPoint", "PassingerType", "CoinCollection", "FuelBased", "DistanceBased" };
    /// <summary>
    /// The order matters: BtnAct_CallIAPBuy(i) indexes MyIAPProductIds, which BuildAds builds from
    /// this array in the same order, so index 0 buys the "noads" product.
    /// </summary>
    public static readonly string[] ProductIds = { "noads", "unlockalllevels", "unlockallcars", "unlockeverything", "unlockeverything50", "unlockeverything75",
        "coins10000", "coins50000", "coins100000", "coins250000", "coins500000", "gems10", "gems50", "gems100", "gems250", "gems500" };

    public static void Register()
    {
        EngineHost.RegisterScene(Menu, BuildMenu);
        // The loading scene holds only a LoadingManager, which loads LoadingManager.SceneName in
        // its Start.
        EngineHost.RegisterScene(Loading, () => Obj("LoadingManager").AddComponent<LoadingManager>());
        EngineHost.RegisterScene(Levels, BuildLevels);
        EngineHost.RegisterScene(TabMenu, BuildTabMenu);
    }

    // ---- Small makers

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        var go = new GameObject(name);
        // With worldPositionStays set to false, the position that At sets later is relative to the
        // parent.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (tag != null) go.tag = tag;
        // The active flag is applied before the caller adds any components, so components added to
        // an object made inactive sit on an object that is already off.
        go.SetActive(active);
        return go;
    }

    static GameObject At(GameObject go, float x, float y, float z)
    {
        // Sets the local position, so for a child the numbers are relative to its parent; for an
        // object with no parent they are world coordinates.
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Box(GameObject go, Vector3 size, bool trigger = false, bool body = false)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        // A kinematic Rigidbody lets the collider take part in physics contacts while physics
        // never moves the object itself.
        if (body) go.AddComponent<Rigidbody>().isKinematic = true;
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        var t = Obj(name, parent, active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Image Img(string name, GameObject parent, bool active = true) { return Obj(name, parent, active).AddComponent<Image>(); }

    static PageAnimHandler Page(string name, GameObject parent) { return Obj(name, parent, false).AddComponent<PageAnimHandler>(); }

    /// <summary>A button with its children (icon, price, ...), as the scripts index them.</summary>
    static GameObject Btn(string name, GameObject parent, params string[] children)
    {
        var go = Obj(name, parent);
        go.AddComponent<Button>();
        // Children are created in argument order, so their sibling order follows it; for example,
        // Btn_UnlockAllCars gets Price first and Icon second.
        foreach (string c in children) Obj(c, go);
        return go;
    }

    static AudioSource Sound(GameObject parent, string name) { return Obj(name, parent).AddComponent<AudioSource>(); }

    // ---- What stays across scenes: music, sounds and the ads services

    static void BuildSoundAndMusic()
    {
        var music = Obj("MusicManager");
        var mm = music.AddComponent<MusicManager>();
        // Each sound slot gets its own child object carrying an AudioSource.
        mm.Sound_Menu = Sound(music, "Menu"); mm.Sound_LC = Sound(music, "LC"); mm.Sound_LF = Sound(music, "LF");
        mm.Sound_InGameBG = Sound(music, "InGameBG"); mm.Sound_LS = Sound(music, "LS"); mm.Sound_Hit = Sound(music, "Hit");
        mm.Sound_Collect = Sound(music, "Collect");
        var sound = Obj("SoundManager");
        sound.AddComponent<SoundManager>().Sound_Button = Sound(sound, "Button");
    }

    /// <summary>The ads object is kept across scenes, so it is made once, like a scene loaded once.</summary>
    static void BuildAds()
    {
        // When the menu loads again, myScript still refers to the first ads object, so nothing is
        // built twice and the XML files are not read again.
        if (MyAdsManager.myScript) return;
        var ads = Obj("AdsManager");
        var m = ads.AddComponent<MyAdsManager>();
        // Both XML files are looked for in an "xml" folder beside the program; MyAdsReadXML loads
        // them when it wakes.
        string xml = Path.Combine(AppContext.BaseDirectory, "xml");
        m.MainXMLName = "MainXML"; m.MainXMLLink = Path.Combine(xml, "MainXML.xml");
        m.GameXMLName = "GameXML"; m.GameXMLLink = Path.Combine(xml, "GameXML.xml");
        m.MenuSceneName = Menu;
        m.AdDelay_Interstitial = 30;
        m.AdBannerRefreshRate = 30;
        m.BannerAdPosition = GoogleMobileAds.Api.AdPosition.Bottom;
        // Products whose names start with "coins" or "gems" are consumable; "noads",
        // "unlockallcars" and the other unlock products are not.
        m.MyIAPProductIds = ProductIds.Select(p => new MyAdsManager.IAPProductID { MyProductId = "com.example.carparking." + p, Is_Consumable = p.StartsWith("coins") || p.StartsWith("gems") }).ToArray();
        m.IDs_Achievements = new[] { "achievement_first_park", "achievement_all_levels" };
        m.ID_Leaderboard = "leaderboard_total_coins";
        m.URL_FBLink = "https://www.example.com/social/facebook";
        m.URL_InstaLink = "https://www.example.com/social/instagram";
        m.URL_TwitLink = "https://www.example.com/social/twitter";
        m.URL_YouTube = "https://www.example.com/social/youtube";
        m.RewardType = "Coins";
        m.WatchVideoReward = 500;
        m.SocialReward = 500;
        // This component must be added after the links above are set, because its Awake reads
        // MainXMLLink and GameXMLLink from MyAdsManager.myScript.
        ads.AddComponent<MyAdsReadXML>();
        ads.AddComponent<GoogleMobileAdsDemoScript>();
        ads.AddComponent<AdsInit_UnityVideo>();
        ads.AddComponent<AdsInit_IronSource>();
        var iap = ads.AddComponent<IAPManager>();
        // The ids are listed in the same order as MyIAPProductIds, so each index names the same
        // product in both lists.
        iap.ProductIds = m.MyIAPProductIds.Select(p => p.MyProductId).ToArray();
        // Each price is built as i % 5 + 1: index 0 gives "$1.99", index 4 gives "$5.99", and
        // index 5 starts over at "$1.99".
        iap.Prices = ProductIds.Select((p, i) => "$" + (i % 5 + 1) + ".99").ToArray();
        ads.AddComponent<GPGSManager>();
        ads.AddComponent<MyAdsUtils>();
        // The popups are inactive children of the ads object, so they live as long as it does;
        // PopUp2XLCReward_In switches this one on.
        ads.AddComponent<PopUpHandler>().PopUp2XLCReward = Obj("PopUp2XLCReward", ads, false);
        ads.AddComponent<MenuAdHandler>().MenuAdPanel = Obj("MenuAdPanel", ads, false);
        var rate = ads.AddComponent<RateSharePopUpHandler>();
        rate.RatePopUp = Obj("RatePopUp", ads, false);
        rate.SharePopUp = Obj("SharePopUp", ads, false);
        // VideoSuccess2XDailyBonus grants this amount once more through Set_Coins.
        ads.AddComponent<DailyBonusManager>().DailyBonusCoins = 500;
        ads.AddComponent<AchievementUnlockHandler>();
        ads.AddComponent<BtnAct_AdsRelated>();
    }

    // ---- Menu

    static void BuildMenu()
    {
        BuildSoundAndMusic();
        BuildAds();
        // The camera sits at the garage cars' x and y, 6.065 units short of their z of 50.
        var cam = At(Obj("Main Camera", tag: "MainCamera"), 24.263f, -0.685f, 43.935f);
        var camera = cam.AddComponent<Camera>();
        At(Obj("TurningCamera"), 0, 10, 0).AddComponent<MyCameraRotation>();

        var canvas = Obj("MenuCanvas");
        var pages = new[] { "MenuPage", "GaragePage", "LevelSelectPage", "StorePage", "SettingsPage", "Pack1Page", "Pack2Page" }
            .Select(n => Page(n, canvas)).ToList();
        canvas.AddComponent<UIAnimationHandler>().UI_Obj = pages;
        GameObject garage = pages[1].gameObject, levelPage = pages[2].gameObject, store = pages[3].gameObject, settings = pages[4].gameObject;

        var hud = Obj("HUD", canvas);
        var coins = Label("CoinsLabel", hud);
        // UpdataeCoins goes on the HUD label that shows the coins.
        coins.gameObject.AddComponent<UpdataeCoins>();

        // The garage is built before MenuHandler, because mh.TargetPosition takes its first car.
        var um = BuildGarage(cam, garage, store, levelPage);
        // The turntable stands one unit below the cars, at the same x and z, and its kinematic
        // body keeps physics from moving it.
        var effect = Box(At(Obj("Turntable"), 24.263f, -1.685f, 50f), new Vector3(4, 0.5f, 6), body: true).AddComponent<UpgrageCarsEffect>();
        effect._Camera = cam;
        effect.ParticleSystems = new List<ParticleSystem> { Obj("Sparkles", effect.gameObject).AddComponent<ParticleSystem>() };

        var controlls = Obj("Controlls").AddComponent<ControllsHandler>();
        // All three marks start hidden until SelectedControlls turns on the one that matches the
        // chosen scheme.
        controlls.Img_SteeringSelected = Obj("SteeringSelected", settings, false);
        controlls.Img_ButtonsSelected = Obj("ButtonsSelected", settings, false);
        controlls.Img_TiltSelected = Obj("TiltSelected", settings, false);

        var fade = Obj("Fade").AddComponent<FadeInOut>();
        fade.FadeImage = Obj("FadeImage", fade.gameObject, false);

        var ls = Obj("LevelSelection").AddComponent<LevelSelectionHandler>();
        ls.mg_LevelObj = Obj("Levels", levelPage);
        // Builds one entry for each of StaticVariables._iTotalLevels under the Levels object; for
        // example, i = 2 makes Level3 with a reward text of "600".
        for (int i = 0; i < StaticVariables._iTotalLevels; i++)
        {
            var level = Obj("Level" + (i + 1), ls.mg_LevelObj);
            Label("Number", level);
            var data = Obj("Data", level);
            // The StatusImage is a child of the Status label, inside Data.
            Img("StatusImage", Label("Status", data).gameObject);
            Label("Time", data);
            Label("Reward", data, (i + 1) * 200 + "");
            Obj("Lock", level);
            // The start button's label reads "LOCKED" until a script changes it.
            Label("Label", Btn("Btn_Start", level).gameObject, "LOCKED");
        }
        ls.mlist_Levels = new List<GameObject>(); ls.mlist_LevelData = new List<GameObject>(); ls.mlist_Locks = new List<GameObject>();
        ls.mlist_LvlNum = new List<Text>(); ls.mlist_LvlRewards = new List<Text>(); ls.mlist_lvlTime = new List<Text>();
        ls.mlist_ParkingStatus = new List<Text>(); ls.mlist_LevelLockStatus = new List<Text>(); ls.mlist_ImgStatus = new List<Image>();
        // Both sprites carry only a name; no art is attached.
        ls.spr_Status = new[] { new Sprite { name = "Uncompleted" }, new Sprite { name = "Completed" } };

        var mh = Obj("MenuHandler").AddComponent<MenuHandler>();
        mh.CameraPosition = cam;
        mh.TargetPosition = um.Cars[0];
        mh._camera = camera;
        // The title Animator goes on a child of page 0, the menu page.
        mh.TitleAnimation = Obj("Title", pages[0].gameObject).AddComponent<Animator>();
        mh.TotalCoins = Label("TotalCoins", hud);
        mh.TotalGems = Label("TotalGems", hud);
        mh.PacksAction = Btn("Btn_Packs", hud).GetComponent<Button>();
        mh.WelcomeBonus = Obj("WelcomeBonus", canvas, false);
        mh.UnlockAllCarsPage = Obj("UnlockCarPage", canvas, false);
        // UnlockCarPage gets a Title child and a Panel child, and the Panel holds an Icon and a
        // Message label.
        Obj("Title", mh.UnlockAllCarsPage);
        var panel = Obj("Panel", mh.UnlockAllCarsPage);
        Obj("Icon", panel);
        Label("Message", panel);
        mh.UnlockAllCarsPageWithOutCoins = Obj("BuyCarOfferPage", canvas, false);
        mh.Discount50 = Obj("Discount50", canvas, false);
        mh.Discount70 = Obj("Discount70", canvas, false);
        mh.DoubleReard = Obj("DoubleReward", canvas, false);
        mh.Txt_DoubleReward = Label("Txt_DoubleReward", mh.DoubleReard);
        // BtnWelcome gets an added RectTransform, which is the type the MenuHandler field takes.
        mh.BtnWelcome = Obj("BtnWelcome", hud).AddComponent<RectTransform>();
        mh.UnlockAllLevelsPage = Obj("UnlockAllLevelsPage", canvas, false);
    }

    /// <summary>The garage: ten car models in front of the camera and the buy, play and unlock buttons.</summary>
    static UpgradeManager BuildGarage(GameObject cam, GameObject garage, GameObject store, GameObject levelPage)
    {
        var um = Obj("Garage").AddComponent<UpgradeManager>();
        um.CameraPosition = cam;
        um.Cars = new GameObject[10];
        for (int i = 0; i < um.Cars.Length; i++)
        {
            // All ten cars stand at the same spot with the tag "Cars", and only Car1 starts
            // active, so one car shows at a time.
            var car = Box(At(Obj("Car" + (i + 1), um.gameObject, i == 0, "Cars"), 24.263f, -0.685f, 50f), new Vector3(2, 1.5f, 4));
            var model = Obj("Model", Obj("Body", car));
            Obj("Mesh", model);
            Obj("Wheels", model);
            var lights = Obj("Lights", model);
            Obj("HeadLights", lights);
            Obj("TailLights", lights);
            um.Cars[i] = car;
        }
        um.CarNames = new[] { "City Hatch", "Video Coupe", "Sedan", "Pickup", "Van", "Sports", "Jeep", "Limousine", "Muscle", "Super" };
        // Prices line up by index with Cars and CarNames, so Car1, "City Hatch", costs 0 coins.
        um.CarPrices = new[] { 0, 500, 1000, 4000, 6000, 8000, 10000, 15000, 20000, 30000 };
        um.CarPriceGems = new[] { 0, 5, 0, 10, 15, 20, 25, 30, 40, 50 };
        // The string has ten digit characters, one for each of the ten Cars; TypeCasting.CharToInt
        // turns one into its number, so index 1 gives 3.
        um.CarVideosCount = "0300000000";
        um.Btn_Play = Btn("Btn_Play", garage);
        um.BtnBuyParent = Obj("BtnBuyParent", garage);
        um.Btn_BuyCar = Btn("Btn_BuyCar", um.BtnBuyParent);
        um.Text_Cost = Label("Text_Cost", um.Btn_BuyCar);
        um.Text_GemsCount = Label("Text_GemsCount", um.Btn_BuyCar);
        um.Btn_Buy1Car = Obj("Btn_Buy1Car", um.BtnBuyParent);
        // The video button sits inside Btn_Buy1Car, and its Text_Videos label is created under it.
        um.Btn_BuyCarVideo = Btn("Btn_BuyCarVideo", um.Btn_Buy1Car);
        Label("Text_Videos", um.Btn_BuyCarVideo);
        um.Btn_NextCar = Img("Btn_NextCar", garage);
        um.Btn_PrevCar = Img("Btn_PrevCar", garage);
        um.Text_CarName = Label("Text_CarName", garage);
        um.AlphaImage = Obj("AlphaImage", garage);
        // The child names given here, Price, Icon and Title, become the button's children in the
        // order listed.
        um.mg_BtnUnlockAllCars = Btn("Btn_UnlockAllCars", garage, "Price", "Icon");
        um.mg_BtnStoreUnlockCars = Btn("Btn_StoreUnlockCars", store, "Title", "Icon", "Price");
        um.mg_BtnStoreUnlockAllLvls = Btn("Btn_StoreUnlockAllLevels", store, "Title", "Icon", "Price");
        um.mg_BtnStoreUnlockEveryThing = Btn("Btn_StoreUnlockEverything", store, "Title", "Icon", "Price");
        um.mg_BtnUnlockAllLevelsInLevelSelection = Btn("Btn_UnlockAllLevels", levelPage, "Price", "Icon");
        return um;
    }

    // ---- The tab menu: UIHandler's vertical tabs, a second menu layout that no scene name in the code loads

    static void BuildTabMenu()
    {
        BuildSoundAndMusic();
        var cam = At(Obj("Main Camera", tag: "MainCamera"), 24.263f, -0.685f, 43.935f);
        cam.AddComponent<Camera>();
        var canvas = Obj("TabCanvas");
        // The page order follows UIAnimationHandler.VerticalViewTabs: Home 0, Settings 1, Packs 2,
        // GooglePlay 3, Upgrade 4 and MoreGames 5, with the garage at 6.
        var pages = new[] { "HomeTab", "SettingsTab", "PacksTab", "GooglePlayTab", "UpgradeTab", "MoreGamesTab", "GarageTab" }
            .Select(n => Page(n, canvas)).ToList();
        canvas.AddComponent<UIAnimationHandler>().UI_Obj = pages;
        // The garage goes on tab 6, its store buttons on the Packs tab (2), and its level-page
        // button on the Upgrade tab (4).
        BuildGarage(cam, pages[6].gameObject, pages[2].gameObject, pages[4].gameObject);
        var fade = Obj("Fade").AddComponent<FadeInOut>();
        fade.FadeImage = Obj("FadeImage", fade.gameObject, false);

        var title = Obj("TitleLoading").AddComponent<TitleLoading>();
        // TitlePage stays hidden until Title_In; after TitleTime, Title_Out sets
        // UIHandler.Is_AtInit and calls UIHandler.myScript.Menu_In, so the UIHandler made below
        // must exist by then.
        title.TitlePage = Obj("TitlePage", canvas, false);

        var ui = Obj("UIHandler").AddComponent<UIHandler>();
        ui.TotalCoins = Label("TotalCoins", canvas);
        var tabs = Obj("TabButtons", canvas);
        ui.UITabButtonsObj = tabs;
        // Both fields receive the same TabButtons object.
        ui.ListOfUITabButtons = tabs;
        ui.ListOfCars = Obj("ListOfCars", pages[6].gameObject);
        // Six names feed three arrays that line up by index: the off images, which start active,
        // the on images, which start inactive, and the buttons.
        string[] names = { "Home", "Settings", "Shop", "Google", "Garage", "More" };
        ui.ListOfContentImagesOff = names.Select(n => Img(n + "Img_Off", tabs).gameObject).ToArray();
        ui.ListOfContentImagesOn = names.Select(n => Img(n + "Img_On", tabs, false).gameObject).ToArray();
        ui.ListOfTabButtons = names.Select(n => Btn("Btn_" + n, tabs)).ToList();
        // Each label's text is its name without the suffix: "HomeOffTxt" gives "Home", and the
        // second Replace handles the lowercase "Offtxt" in "GoogleOfftxt", giving "Google".
        var labels = new[] { "HomeOffTxt", "SettingsOffTxt", "ShopOffTxt", "GarageOffTxt", "GoogleOfftxt", "MoreOffTxt" }
            .Select(n => Label(n, tabs, n.Replace("OffTxt", "").Replace("Offtxt", "")).gameObject).ToList();
        ui.HomeOffTxt = labels[0]; ui.SettingsOffTxt = labels[1]; ui.ShopOffTxt = labels[2];
        ui.GarageOffTxt = labels[3]; ui.GoogleOfftxt = labels[4]; ui.MoreOffTxt = labels[5];
        // UITextColorHandler receives the same list of six label objects that UIHandler's Off
        // fields point to.
        Obj("TabLabels").AddComponent<UITextColorHandler>()._ListOfText = labels;
        var set = pages[1].gameObject;
        ui.LeftControllsTxt = Label("LeftControllsTxt", set, "Left").gameObject;
        ui.RightControllsTxt = Label("RightControllsTxt", set, "Right").gameObject;
        // Each setting has an Off and an On image; the Off image starts inactive and the On image
        // starts active.
        ui.ImgSound_Off = Img("Sound_Off", set, false); ui.ImgSound_On = Img("Sound_On", set);
        ui.ImgMusic_Off = Img("Music_Off", set, false); ui.ImgMusic_On = Img("Music_On", set);
        ui.ImgGraphics_Off = Img("GraphicsLow_Off", set, false); ui.ImgGraphics_On = Img("GraphicsLow_On", set);
        ui.ImgGraphicsMedium_Off = Img("GraphicsMedium_Off", set, false); ui.ImgGraphicsMedium_On = Img("GraphicsMedium_On", set);
        ui.ImgGraphicsHigh_Off = Img("GraphicsHigh_Off", set, false); ui.ImgGraphicsHigh_On = Img("GraphicsHigh_On", set);
        ui.ImgTilt_Off = Img("Tilt_Off", set, false); ui.ImgTilt_On = Img("Tilt_On", set);
        ui.ImgLeft_Off = Img("Left_Off", set, false); ui.ImgLeft_On = Img("Left_On", set);
        ui.ImgButton_Off = Img("Button_Off", set, false); ui.ImgButton_On = Img("Button_On", set);
    }

    // ---- Levels

    static void BuildLevels()
    {
        var gm = Obj("GameManager").AddComponent<GameManager>();
        // TestScripts shares the GameManager's object.
        gm.gameObject.AddComponent<TestScripts>();
        gm._IsActiveSpeed = true;
        gm.mf_ParkChecktime = 2;
        var cam = Obj("RCC_Camera", tag: "MainCamera");
        cam.AddComponent<Camera>();
        cam.AddComponent<RCC_Camera>();
        gm.mg_Camera = cam;

        var ui = BuildGameCanvas();
        // The parking bar starts hidden and empty; Program.Show lists any active image whose fill
        // is below 1.
        gm.im_ParkingBar = Img("ParkingBar", ui.mg_IngameCanvas, false);
        gm.im_ParkingBar.fillAmount = 0;
        gm.FuelImage = ui.FuelImage;
        var timer = Obj("Timer").AddComponent<TimerScript>();
        timer.Text_Timer = Label("Text_Timer", ui.mg_IngameCanvas);
        // The timer counts down and shows its time as MM:SS in Text_Timer.
        timer.TimeType = TimerScript.TimeTypes.Decrement;
        timer.TimeFormat = TimerScript.TimeFormats.MM_SS;

        gm.mlist_Cars = new List<GameObject>();
        // Builds ten inactive player cars, as many as the garage's Cars, all named "PlayerCar".
        for (int i = 0; i < 10; i++)
        {
            var car = Obj("PlayerCar", null, false);
            car.AddComponent<Rigidbody>();
            car.AddComponent<BoxCollider>().size = new Vector3(2, 1, 4);
            // The center is raised by 0.5, so the box, 1 unit high, spans from y 0 to y 1 above
            // the car's origin.
            car.GetComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
            car.AddComponent<RCC_CarControllerV3>();
            var pc = car.AddComponent<ParkingController>();
            // The ray origin sits 0.5 up, at the middle of the collider's height.
            pc._traypos = At(Obj("RayPos", car), 0, 0.5f, 0).transform;
            pc.mg_RevCam = Obj("RevCam", car, false);
            pc._ParticleSystem = Obj("CoinParticles", car).AddComponent<ParticleSystem>();
            pc._CheckPointMaterial = new Material();
            gm.mlist_Cars.Add(car);
        }

        var positions = Obj("CarPositions");
        positions.AddComponent<PositionsHandler>();
        gm.mlist_CarPositions = new List<Transform>();
        gm.mlist_Levels = new List<LevelInfo>();
        // Each level gets one start point and one LevelInfo, so both lists line up by level index;
        // the start points stay at CarPositions' origin, since no At is called.
        for (int i = 0; i < StaticVariables._iTotalLevels; i++)
        {
            gm.mlist_CarPositions.Add(Obj("StartPoint" + (i + 1), positions).transform);
            gm.mlist_Levels.Add(BuildLevel(i));
        }
        BuildProps();
    }

    static InGameUIHandler BuildGameCanvas()
    {
        var canvas = Obj("GameCanvas");
        var ui = canvas.AddComponent<InGameUIHandler>();
        ui.mg_IngameCanvas = Obj("IngameCanvas", canvas);
        ui.mg_PlayArea = Obj("PlayArea", canvas);
        ui.CollisionCountTxt = Label("CollisionCount", ui.mg_IngameCanvas);
        ui.SpeedObject = Obj("Speed", ui.mg_IngameCanvas);
        ui._txtSpeed = Label("Txt_Speed", ui.SpeedObject);
        ui.FuelParentObject = Obj("Fuel", ui.mg_IngameCanvas, false);
        ui.FuelImage = Img("FuelImage", ui.FuelParentObject);
        ui.CollectCoins = Obj("CollectCoins", ui.mg_IngameCanvas, false);
        ui.CoinsCount = Label("CoinsCount", ui.CollectCoins);
        ui.ButtonControlls1 = Obj("ButtonControlls1", ui.mg_PlayArea);
        ui.ButtonControlls2 = Obj("ButtonControlls2", ui.mg_PlayArea);
        ui.SteeringControlls = Obj("SteeringControlls", ui.mg_PlayArea);
        ui.TiltControlls = Obj("TiltControlls", ui.mg_PlayArea);
        ui.Brake = Obj("Brake", ui.mg_PlayArea);
        ui.Brake.AddComponent<RectTransform>();
        ui.acceleration = Obj("Acceleration", ui.mg_PlayArea);
        ui.acceleration.AddComponent<RectTransform>();

        var messages = Obj("Messages", canvas);
        // The message labels start hidden, each already holding the text it shows.
        ui.ParkingInfo = Label("ParkingInfo", messages, "Park at the next place", false).gameObject;
        ui.IndicationCoins = Label("IndicationCoins", messages, "Collect the coins", false).gameObject;
        ui.CoinsNotCollecting = Label("CoinsNotCollecting", messages, "Collect all the coins first", false).gameObject;
        ui.PsngrLvlTypeMsg = Label("PassengerMessage", messages, "Pick up the passenger and drop them", false).gameObject;
        ui.DistanceMessage = Label("DistanceMessage", messages, "Drive to the parking place", false).gameObject;
        ui.DistanceParent = Label("DistancePanel", messages, "Distance", false).gameObject;

        ui.mg_Help = Obj("Help", canvas);
        string[] help = { "Welcome", "Goal", "SteeringHelp", "ButtonsHelp", "AccelerationHelp", "BrakeHelp", "TimerHelp", "ParkingHelp", "CheckPointHelp", "TiltHelp" };
        // Each help label's text is its own name.
        foreach (string h in help) Label(h, ui.mg_Help, h);
        ui.mg_Pause = Obj("Pause", canvas, false);

        ui.LevelComplete = Page("LevelComplete", canvas);
        var lc = ui.LevelComplete.gameObject;
        ui.LevelScore = Label("LevelScore", lc);
        ui.TotalScore = Label("TotalScore", lc);
        ui.LevelCollisions = Label("LevelCollisions", lc);
        ui.LevelTime = Label("LevelTime", lc);
        ui.LevelFail = Page("LevelFail", canvas);
        var lf = ui.LevelFail.gameObject;
        ui.LevelScoreLF = Label("LevelScoreLF", lf);
        ui.TotalScoreLF = Label("TotalScoreLF", lf);
        ui.LevelCollisionsLF = Label("LevelCollisionsLF", lf);
        // In both arrays, index 0 is on the level-complete page and index 1 on the level-fail
        // page.
        ui.Text_TotalCoins = new[] { Label("CoinsLC", lc), Label("CoinsLF", lf) };
        ui.Text_TotalGems = new[] { Label("GemsLC", lc), Label("GemsLF", lf) };

        ui.Revive = Page("Revive", canvas);
        Label("ReviveTitle", ui.Revive.gameObject, "Revive?");
        // The Panels object holds one label for the watch offer and one for each reason to revive:
        // time, collisions and fuel.
        var panels = Obj("Panels", ui.Revive.gameObject);
        Label("Watch", panels, "Watch a video to go on");
        Label("TimePanel", panels, "Time is up");
        Label("CollisionPanel", panels, "Too many collisions");
        Label("FuelPanel", panels, "Out of fuel");
        ui.UnlockAllLevels = Obj("UnlockAllLevelsOffer", canvas, false);
        ui.Pack1 = Page("Pack1", canvas);
        ui.Pack2 = Page("Pack2", canvas);
        return ui;
    }

    /// <summary>One level, inactive: the car starts at the origin facing +z, checkpoints and coins lie
    /// ahead on the z axis, parking places at x = 10 (and x = -10), z = 40.</summary>
    static LevelInfo BuildLevel(int i)
    {
        // Levels are made inactive and not parented, so none shows until something activates one.
        var go = Obj("Level" + (i + 1), null, false);
        var level = go.AddComponent<LevelInfo>();
        // For example, i = 7 gives 7 % 5 = 2, so Level8 is a CoinCollection level.
        level.LevelType = LevelTypes[i % LevelTypes.Length];
        // StaticVariables._fLvlTime needs an entry for every level index, or this line throws.
        level.LevelTime = StaticVariables._fLvlTime[i];
        level.Time_OfReducingPetrol = 40;
        level._iTargetCoins = 3;
        // The obstacle stands 8 units behind the start, on the z axis.
        Box(At(Obj("Obstacle", go, tag: "Obstacle"), 0, 0, -8), new Vector3(2, 1, 1));
        var gate = Box(At(Obj("Gate", go, tag: "Gate"), 20, 0, 0), new Vector3(1, 2, 4));
        gate.AddComponent<Animator>();
        // The gate's trigger lies 8 units in front of the gate, on the same x of 20.
        Box(At(Obj("GateTrigger", go, tag: "GateTrigger"), 20, 0, -8), new Vector3(4, 2, 4), true);
        var ai = Obj("AIVechicles", go);
        // The AI car starts inactive, has a kinematic body, and shares its x of -20 with a larger
        // trigger box around it.
        var aiCar = Box(At(Obj("AICar", ai, false, "AI"), -20, 0, 0), new Vector3(2, 1, 4), body: true);
        aiCar.AddComponent<MyGameAIHandler>();
        Box(At(Obj("AICarTrigger", ai, tag: "AICarTrigger"), -20, 0, 0), new Vector3(3, 2, 3), true);
        level.AIVechicles = new[] { aiCar };

        if (level.LevelType == "CheckPoint")
        {
            // Slot 1 parks at x 10 after checkpoints at z 15 and 30; slot 2 parks at x -10 after
            // checkpoints at z 50 and 60, which lie beyond the parking row at z 40.
            level.m_SlotInfo = new[] { Slot(go, 1, 10, new[] { 15f, 30f }), Slot(go, 2, -10, new[] { 50f, 60f }) };
            level.NumberOfSlots = new[] { Obj("SlotMarker1", go), Obj("SlotMarker2", go) };
            return level;
        }
        // Every other type gets empty slot arrays and a single active parking place at x 10.
        level.m_SlotInfo = new LevelInfo.ParkingSlotInfo[0];
        level.NumberOfSlots = new GameObject[0];
        level.ParkingObject = ParkingPlace(go, 1, 10, true, null);
        if (level.LevelType == "PassingerType")
        {
            var ph = Obj("Passengers", go).AddComponent<PassengersHandler>();
            // The passenger markers stand at x 2, beside their trigger boxes on the z axis:
            // pick-up at z 15, drop-off at z 30.
            ph.PassingerPickUp = At(Obj("PassengerWaiting", go), 2, 0, 15);
            ph.PassingerDroping = At(Obj("PassengerDropped", go), 2, 0, 30);
            Box(At(Obj("PickUpPoint", go), 0, 0, 15), new Vector3(4, 2, 4), true);
            Box(At(Obj("DroppingPoint", go), 0, 0, 30), new Vector3(4, 2, 4), true);
        }
        // Three coin triggers are placed at z 10, 20 and 30, matching _iTargetCoins of 3.
        if (level.LevelType == "CoinCollection")
            for (int c = 0; c < 3; c++)
                Box(At(Obj("Coin" + (c + 1), go, tag: "Coin"), 0, 0, 10 + 10 * c), Vector3.one, true);
        return level;
    }

    /// <summary>A checkpoint level's slot: checkpoints on the z axis, the parking place hidden until they are done.</summary>
    static LevelInfo.ParkingSlotInfo Slot(GameObject level, int n, float x, float[] checkpoints)
    {
        // Each slot starts with an empty checkpoint list and a target time of 100.
        var slot = new LevelInfo.ParkingSlotInfo { mlist_CheckPoints = new List<GameObject>(), mf_TargetTime = 100 };
        slot.mg_CheckPointObj = Obj("CheckPoints" + n, level);
        for (int c = 0; c < checkpoints.Length; c++)
            Box(At(Obj("CheckPoint" + n + "_" + (c + 1), slot.mg_CheckPointObj, false, "CheckPoints"), 0, 0, checkpoints[c]), new Vector3(4, 2, 2), true);
        // A slot's parking place starts inactive, and passing the slot lets ParkingPlace fill its
        // image, tick and line.
        slot.mg_ParkingPlace = ParkingPlace(level, n, x, false, slot);
        return slot;
    }

    /// <summary>A parking place: the "Middle" trigger between the side markers the car's rays look for.</summary>
    static GameObject ParkingPlace(GameObject level, int n, float x, bool active, LevelInfo.ParkingSlotInfo slot)
    {
        var place = At(Obj("ParkingPlace" + n, level, active), x, 0, 40);
        // The Middle trigger spans x -1 to 1; the side markers at ±2.5 are 0.5 wide, so their
        // inner faces stand at ±2.25, leaving a gap of 1.25 on each side.
        Box(At(Obj("Middle", place), 0, 0.5f, 0), new Vector3(2, 2, 4), true);
        Box(At(Obj("Left_" + n, place), -2.5f, 0.5f, 0), new Vector3(0.5f, 1, 4));
        Box(At(Obj("Right_" + n, place), 2.5f, 0.5f, 0), new Vector3(0.5f, 1, 4));
        var image = Obj("ParkImage", place);
        var tick = Obj("ParkDoneTick", place, false);
        var line = Obj("ParkingLine", place);
        line.AddComponent<MeshRenderer>();
        // Only slot parking places record their image, tick and line; a level's single parking
        // place leaves them unset.
        if (slot != null) { slot.ParkImage = image; slot.ParkDoneTick = tick; slot.ParkingLine = line; }
        return place;
    }

    /// <summary>Props beside the lot: a fan, a smoke sensor, walkers on paths, a bus on an iTween path and a
    /// blast pad that pushes what stands near it.</summary>
    static void BuildProps()
    {
        // The props are grouped at x -50, so their children's local positions below are offsets
        // from that point.
        var props = At(Obj("Props"), -50, 0, 0);
        var fan = Obj("Fan", props).AddComponent<RotationHelper>();
        // The fan's RotationHelper is given a duration of 2 and a rotation of 360.
        fan.duration = 2;
        fan.rotation = 360;
        var sensor = Obj("SmokeSensor", props);
        sensor.AddComponent<MeshRenderer>();
        sensor.AddComponent<SmokeSensorAnim>();

        var path = Obj("BusPath", props).AddComponent<iTweenPath>();
        path.pathName = "one";
        path.nodes = new List<Vector3> { new Vector3(-60, 0, 0), new Vector3(-60, 0, 50), new Vector3(-80, 0, 50) };
        // The bus, at local x -10 under Props, stands at world (-60, 0, 0), the same numbers as
        // the path's first node.
        At(Obj("Bus", props), -10, 0, 0).AddComponent<tester>();

        var walker = Obj("Walker1", props);
        var move = walker.AddComponent<splineMove>();
        // Each walker gets two waypoints 40 units apart on z; Walker2 runs 5 units farther along
        // -x than Walker1.
        move.waypoints = new[] { new Vector3(-40, 0, -20), new Vector3(-40, 0, 20) };
        walker.AddComponent<CameraInputDemo>();
        var walker2 = Obj("Walker2", props);
        walker2.AddComponent<Animator>();
        var move2 = walker2.AddComponent<splineMove>();
        move2.waypoints = new[] { new Vector3(-45, 0, -20), new Vector3(-45, 0, 20) };
        walker2.AddComponent<PathInputDemo>();

        // The pad's trigger sits at local z 30, and the crate and the pedestrian stand 3.5 units
        // to either side of it.
        var pad = Box(At(Obj("BlastPad", props), 0, 0, 30), new Vector3(4, 2, 4), true).AddComponent<EventCollisionTrigger>();
        pad.myEvent = new UnityEvent();
        // When the pad's event is invoked, the listener calls ApplyForce with 10.
        pad.myEvent.AddListener(() => pad.ApplyForce(10));
        Box(At(Obj("Crate", props), 3.5f, 0, 30), Vector3.one).AddComponent<Rigidbody>();
        // The pedestrian gets a trigger collider and a kinematic body, followed by navMove and a
        // NavMeshAgent.
        var walker3 = Box(At(Obj("Pedestrian", props), -3.5f, 0, 30), Vector3.one, true, true);
        walker3.AddComponent<navMove>();
        walker3.AddComponent<NavMeshAgent>();
    }
}
