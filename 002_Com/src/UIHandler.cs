/*
 * Drives the garage menu screen. Button clicks arrive as strings through Action, which plays a
 * click sound and then, for each tab, starts a UIAnimationHandler animation, fades the tab labels
 * through UITextColorHandler, swaps the tab icons and records GameState. The settings toggles flip
 * static flags and keep one image of each on/off pair active, while the control-side toggle writes
 * "left" or "right" into StaticVariables. Start shows the coin total and calls Menu_In, which
 * shows either the title sequence, the home tab or the garage, depending on Is_AtInit and
 * StaticVariables._iUpgradeCall. The myScript reference is set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

//NOTE: this script controls all the UI buttons (sounds,graphics etc, levels, boosters etc, play btn, change cars) in garage

public class UIHandler : MonoBehaviour
{
    /// <summary>
    /// Points to whichever instance ran Awake last; the levelselection case writes GameState
    /// through it rather than through this.
    /// </summary>
    public static UIHandler myScript;
    public Text TotalCoins;
    /// <summary>
    /// The Off and On arrays are matched by GameObject name: each tab method hides the Off entry
    /// named for its tab, shows the other Off entries, and shows only the On entry of that name. If
    /// a scene object is renamed, no entry matches, so every Off image stays visible and every On
    /// image is hidden.
    /// </summary>
    public GameObject[] ListOfContentImagesOff;
    public GameObject[] ListOfContentImagesOn;
    public GameObject HomeOffTxt;
    public GameObject SettingsOffTxt;
    public GameObject ShopOffTxt;
    public GameObject GarageOffTxt;
    public GameObject GoogleOfftxt;
    public GameObject MoreOffTxt;
    /// <summary>
    /// Each entry needs a Button component, or GetComponent returns null and the enable or disable
    /// loop throws. Only the component is switched, so the objects stay visible.
    /// </summary>
    public List<GameObject> ListOfTabButtons;
    public GameObject ListOfCars;
    public GameObject ListOfUITabButtons;
    public GameObject UITabButtonsObj;
    public GameObject LeftControllsTxt;
    public GameObject RightControllsTxt;

    public enum GameStates
    {
        Menu,
        Settings,
        Shop,
        Garage,
        Googleplay,
        MoreGames,
        LevelSelection,
        Garage2
    }
    /// <summary>
    /// Written by Action, Garage and Home; no reads of it appear in this class.
    /// </summary>
    public GameStates GameState;
    /// <summary>
    /// Being static, these flags are shared by every instance and keep their values across scene
    /// loads; all start true.
    /// </summary>
    public static bool Is_Sound = true, Is_Music = true, Is_GraphicsLow = true, Is_GraphicsMedium = true, Is_GraphicsHigh = true, Is_Tilt = true, Is_Button = true;

    /// <summary>
    /// While false, Menu_In hands off to the title sequence instead of showing home; no code in
    /// this class sets it.
    /// </summary>
    public static bool Is_AtInit;

    /// <summary>
    /// The ImgLeft pair shows the control side. Every other pair belongs to one settings flag, and
    /// its toggle keeps exactly one image of the pair active.
    /// </summary>
    public Image ImgSound_Off, ImgSound_On, ImgMusic_Off, ImgMusic_On, ImgGraphics_Off, ImgGraphics_On, ImgGraphicsMedium_Off, ImgGraphicsMedium_On, ImgGraphicsHigh_Off, ImgGraphicsHigh_On, ImgTilt_Off, ImgTilt_On, ImgLeft_Off, ImgLeft_On, ImgButton_Off, ImgButton_On;

    public void Awake()
    {
        //NOTE: Storing UIHandler Object in Static Field
        myScript = this;
        // Called from Awake so the control-side icons and label alphas match the stored side
        // before the first frame; the side is flipped first, as this call flips it back.
        StaticVariables._iSelectedControllsPosition = StaticVariables._iSelectedControllsPosition == "right" ? "left" : "right";
        BtnAct_Left();
    }
    /// <summary>
    /// Runs after Awake, so the control-side labels are already set when the coins and menu are
    /// shown.
    /// </summary>
    void Start()
    {
        //NOTE: displaying user coins
        TotalCoins.text = "$ " + StaticVariables._iTotalCoins;

        //NOTE: Control after UpgradeManager Btn
        Menu_In();
    }

    /// <summary>
    /// Chooses the first screen: the title sequence before initialisation, otherwise home or the
    /// garage.
    /// </summary>
    public void Menu_In()
    {
        if (!Is_AtInit)
        {
            TitleLoading.myScript.Title_In();
        }
        else
        {
            // Any value other than "home" opens the garage. For example, a stored "garage" calls
            // Garage() and is then reset, so the next Menu_In shows home.
            if (StaticVariables._iUpgradeCall == "home")
            {
                StartCoroutine(UIAnimationHandler.Instance.Enable_UIAnimation((int)UIAnimationHandler.VerticalViewTabs.Home));
                // These two calls run the same icon loops as Home, but without the delayed music,
                // the label fade and the GameState change.
                ResettingContentImagesOff();
                ResettingContentImagesOn();
                ListOfTabButtonsDisable();
                // The music call sits inside the SoundManager check and also needs a MusicManager.
                if (SoundManager.myScript != null)
                {
                    SoundManager.myScript.StopAll();
                    if (MusicManager.myScript != null)
                        MusicManager.myScript.PlaySound(MusicManager.myScript.Sound_Menu);
                }
            }
            else
            {
                Garage();
                // Reset after the garage opens, so a later return to the menu defaults to home.
                StaticVariables._iUpgradeCall = "home";
            }
        }
    }

    /// <summary>
    /// Adds a signed amount, so a negative value spends coins: 150 plus -50 stores 100 and shows "$
    /// 100". Nothing bounds the total, and in the default unchecked context an int sum past its
    /// maximum wraps around.
    /// </summary>
    public void SetCoins(int _tempcoins)
    {
        int _temp = StaticVariables._iTotalCoins;
        StaticVariables._iTotalCoins = _temp + _tempcoins;
        TotalCoins.text = "$ " + StaticVariables._iTotalCoins;
    }
    public void ListOfTabButtonsDisable()
    {
        for (int i = 0; i < ListOfTabButtons.Count; i++)
        {
            ListOfTabButtons[i].gameObject.GetComponent<Button>().enabled = false;
        }
    }
    public void ListOfTabButtonsEnable()
    {
        for (int i = 0; i < ListOfTabButtons.Count; i++)
        {
            ListOfTabButtons[i].gameObject.GetComponent<Button>().enabled = true;
        }
    }

    //NOTE:Btn Actions
    public void Action(string actionname)
    {

        //NOTE: SoundManager played from this function when btn clicks
        if (SoundManager.myScript != null)
        {
            // The click sound plays before the switch, so it also plays for the log-only actions
            // and for unknown strings.
            SoundManager.myScript.PlaySound(SoundManager.myScript.Sound_Button);
        }

        // Matching is exact and case-sensitive; a string no case names falls to default and does
        // nothing beyond the click sound.
        switch (actionname)
        {
            case "home":
                Debug.Log("Awake Is working");
                Home();
                break;

            case "settings":
                ListOfTabButtonsEnable();
                Settings();
                StartCoroutine(UIAnimationHandler.Instance.Enable_UIAnimation((int)UIAnimationHandler.VerticalViewTabs.Settings));
                // Passes the label object's name, which UITextColorHandler compares against the
                // names in its own list.
                UITextColorHandler._this.UIText(SettingsOffTxt.gameObject.name);
                GameState = GameStates.Settings;
                break;

            case "packs":
                Packs();
                ListOfTabButtonsEnable();
                StartCoroutine(UIAnimationHandler.Instance.Enable_UIAnimation((int)UIAnimationHandler.VerticalViewTabs.Packs));
                UITextColorHandler._this.UIText(ShopOffTxt.gameObject.name);
                GameState = GameStates.Shop;
                break;


            case "googleplay":
                ListOfTabButtonsEnable();
                StartCoroutine(UIAnimationHandler.Instance.Enable_UIAnimation((int)UIAnimationHandler.VerticalViewTabs.GooglePlay));
                UITextColorHandler._this.UIText(GoogleOfftxt.gameObject.name);
                GooglePlay();
                GameState = GameStates.Googleplay;
                break;


            // The leaderboard and achievement actions only log.
            case "leaderboard":
                Debug.Log("Here we are in LeaderBoard");
                break;


            case "achievement":
                Debug.Log("Here we are in achievement");
                break;


            // Hides the tab bar, opens the Upgrade view, marks the garage icon and sets Garage2.
            // The Garage() method instead sets Garage and leaves the icons untouched.
            case "play":
                UITabButtonsObj.SetActive(false);
                StartCoroutine(UIAnimationHandler.Instance.Enable_UIAnimation((int)UIAnimationHandler.VerticalViewTabs.Upgrade));
                UpgradeManager.myScript.Upgrade_In();
                play();
                GameState = GameStates.Garage2;
                break;


            case "moregames":
                Debug.Log("MoreGames Working");
                ListOfTabButtonsEnable();
                StartCoroutine(UIAnimationHandler.Instance.Enable_UIAnimation((int)UIAnimationHandler.VerticalViewTabs.MoreGames));
                MoreGames();
                UITextColorHandler._this.UIText(MoreOffTxt.gameObject.name);
                GameState = GameStates.MoreGames;
                break;

            // Undoes play: the tab bar comes back, Home resets the icons and label alphas, and
            // Upgrade_Out runs last.
            case "BackBtnUpgrade":
                UITabButtonsObj.SetActive(true);
                Home();
                GameState = GameStates.Menu;
                UpgradeManager.myScript.Upgrade_Out();
                break;

            case "levelselection":
                // Hides ListOfUITabButtons, which is a different object from the UITabButtonsObj
                // that play and Garage hide.
                ListOfUITabButtons.gameObject.SetActive(false);
                myScript.GameState = GameStates.LevelSelection;
                break;
            case "moregamescancel":
                // Returns to home from the more-games tab with the tab buttons disabled, as on the
                // home screen.
                ListOfTabButtonsDisable();
                Home();
                StartCoroutine(UIAnimationHandler.Instance.Enable_UIAnimation((int)UIAnimationHandler.VerticalViewTabs.Home));
                UITextColorHandler._this.UIText(HomeOffTxt.gameObject.name);
                GameState = GameStates.Menu;
                break;

            case "moregamesdownload":
                Debug.Log("Here We are In MoreGames Download");
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Unlike Home, Settings, Packs and GooglePlay, this method and play do not recolour the Off
    /// images, so those keep whatever colour an earlier call set, such as the black at alpha 0.6
    /// that Home leaves.
    /// </summary>
    public void MoreGames()
    {

        for (int i = 0; i < ListOfContentImagesOff.Length; i++)
        {
            if (ListOfContentImagesOff[i].gameObject.name == "MoreImg_Off")
            {
                ListOfContentImagesOff[i].gameObject.SetActive(false);
            }
            else
            {
                ListOfContentImagesOff[i].gameObject.SetActive(true);
            }
        }
        for (int i = 0; i < ListOfContentImagesOn.Length; i++)
        {
            if (ListOfContentImagesOn[i].gameObject.name == "MoreImg_On")
            {
                ListOfContentImagesOn[i].gameObject.SetActive(true);
            }
            else
            {
                ListOfContentImagesOn[i].gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Marks the garage tab in the two icon arrays, by the same name rule as the other tab methods.
    /// </summary>
    public void play()
    {
        for (int i = 0; i < ListOfContentImagesOff.Length; i++)
        {
            if (ListOfContentImagesOff[i].gameObject.name == "GarageImg_Off")
            {
                ListOfContentImagesOff[i].gameObject.SetActive(false);
            }
            else
            {
                ListOfContentImagesOff[i].gameObject.SetActive(true);
            }
        }
        for (int i = 0; i < ListOfContentImagesOn.Length; i++)
        {
            if (ListOfContentImagesOn[i].gameObject.name == "GarageImg_On")
            {
                ListOfContentImagesOn[i].gameObject.SetActive(true);
            }
            else
            {
                ListOfContentImagesOn[i].gameObject.SetActive(false);
            }
        }
    }


    //NOTE:Settings Options button Actions
    public void BtnAct_Sound()
    {
        // The flag starts true, so the first press sets it false and shows the Off image. Each
        // press after that flips it again and shows the image for the new value.
        if (Is_Sound == false)
        {
            Is_Sound = true;
            ImgSound_Off.gameObject.SetActive(false);
            ImgSound_On.gameObject.SetActive(true);
        }
        else
        {
            Is_Sound = false;
            ImgSound_Off.gameObject.SetActive(true);
            ImgSound_On.gameObject.SetActive(false);
        }
    }
    public void BtnAct_Music()
    {
        if (Is_Music == false)
        {
            Is_Music = true;
            ImgMusic_Off.gameObject.SetActive(false);
            ImgMusic_On.gameObject.SetActive(true);
        }
        else
        {
            Is_Music = false;
            ImgMusic_Off.gameObject.SetActive(true);
            ImgMusic_On.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// The three graphics flags toggle independently, so more than one of them can be true at once.
    /// </summary>
    public void BtnAct_GraphicsLow()
    {
        if (Is_GraphicsLow == false)
        {
            Is_GraphicsLow = true;
            ImgGraphics_Off.gameObject.SetActive(false);
            ImgGraphics_On.gameObject.SetActive(true);
        }
        else
        {
            Is_GraphicsLow = false;
            ImgGraphics_Off.gameObject.SetActive(true);
            ImgGraphics_On.gameObject.SetActive(false);
        }
    }
    public void BtnAct_GraphicsMedium()
    {
        if (Is_GraphicsMedium == false)
        {
            Is_GraphicsMedium = true;
            ImgGraphicsMedium_Off.gameObject.SetActive(false);
            ImgGraphicsMedium_On.gameObject.SetActive(true);
        }
        else
        {
            Is_GraphicsMedium = false;
            ImgGraphicsMedium_Off.gameObject.SetActive(true);
            ImgGraphicsMedium_On.gameObject.SetActive(false);
        }
    }
    public void BtnAct_GraphicsHigh()
    {
        if (Is_GraphicsHigh == false)
        {
            Is_GraphicsHigh = true;
            ImgGraphicsHigh_Off.gameObject.SetActive(false);
            ImgGraphicsHigh_On.gameObject.SetActive(true);
        }
        else
        {
            Is_GraphicsHigh = false;
            ImgGraphicsHigh_Off.gameObject.SetActive(true);
            ImgGraphicsHigh_On.gameObject.SetActive(false);
        }
    }
    public void BtnAct_Tilt()
    {
        if (Is_Tilt == false)
        {
            Is_Tilt = true;
            ImgTilt_Off.gameObject.SetActive(false);
            ImgTilt_On.gameObject.SetActive(true);
        }
        else
        {
            Is_Tilt = false;
            ImgTilt_Off.gameObject.SetActive(true);
            ImgTilt_On.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Despite its name this toggles the control side each call: a stored value of "right" becomes
    /// "left" and anything else, including null or empty, becomes "right". The icons and labels
    /// show the new side.
    /// </summary>
    public void BtnAct_Left()
    {

        // The branch follows the current side and the new side is written at its end. For example,
        // a stored "left" shows ImgLeft_Off, fades the labels toward right and stores "right".
        if (StaticVariables._iSelectedControllsPosition != "right")
        {
            Debug.Log("value" + StaticVariables._iSelectedControllsPosition);
            ImgLeft_Off.gameObject.SetActive(true);
            ImgLeft_On.gameObject.SetActive(false);

            //NOTE: greying out the text
            RightControllsTxt.gameObject.GetComponent<Text>().color = new Color(LeftControllsTxt.GetComponent<Text>().color.r, LeftControllsTxt.GetComponent<Text>().color.g, LeftControllsTxt.GetComponent<Text>().color.b, 0.8f);
            // Together with the line above, this gives the new side's label alpha 0.8 and the
            // other label 0.5. Both labels take red, green and blue from LeftControllsTxt, so the
            // right label loses its own RGB.
            LeftControllsTxt.gameObject.GetComponent<Text>().color = new Color(LeftControllsTxt.GetComponent<Text>().color.r, LeftControllsTxt.GetComponent<Text>().color.g, LeftControllsTxt.GetComponent<Text>().color.b, 0.5f);

            StaticVariables._iSelectedControllsPosition = "right";
        }
        else
        {
            Debug.Log("value" + StaticVariables._iSelectedControllsPosition);

            ImgLeft_Off.gameObject.SetActive(false);
            ImgLeft_On.gameObject.SetActive(true);


            //NOTE: greying out the text
            LeftControllsTxt.gameObject.GetComponent<Text>().color = new Color(LeftControllsTxt.GetComponent<Text>().color.r, LeftControllsTxt.GetComponent<Text>().color.g, LeftControllsTxt.GetComponent<Text>().color.b, 0.8f);
            // Mirrors the first branch: the left label gets 0.8 and the right 0.5, again using
            // LeftControllsTxt's RGB for both.
            RightControllsTxt.gameObject.GetComponent<Text>().color = new Color(LeftControllsTxt.GetComponent<Text>().color.r, LeftControllsTxt.GetComponent<Text>().color.g, LeftControllsTxt.GetComponent<Text>().color.b, 0.5f);

            StaticVariables._iSelectedControllsPosition = "left";
        }
    }
    public void BtnAct_Button()
    {
        if (Is_Button == false)
        {
            Is_Button = true;
            ImgButton_Off.gameObject.SetActive(false);
            ImgButton_On.gameObject.SetActive(true);
        }
        else
        {
            Is_Button = false;
            ImgButton_Off.gameObject.SetActive(true);
            ImgButton_On.gameObject.SetActive(false);
        }
    }

    //NOTE: Garage Btn Control
    public void Garage()
    {
        Debug.Log("---------GarageBtn");
        // Unlike the play action, this leaves the tab icons and label alphas unchanged and sets
        // GameState to Garage rather than Garage2.
        UITabButtonsObj.SetActive(false);
        StartCoroutine(UIAnimationHandler.Instance.Enable_UIAnimation(6));
        UpgradeManager.myScript.Upgrade_In();
        GameState = GameStates.Garage;
    }

    //NOTE: Home Btn Control
    public void HomeSound()
    {
        // Invoked by name from Home, so the string there must match this method's name.
        if (SoundManager.myScript != null)
        {
            SoundManager.myScript.StopAll();
            if (MusicManager.myScript != null)
                MusicManager.myScript.PlaySound(MusicManager.myScript.Sound_Menu);
        }
    }
    public void Home()
    {
        // The music change comes one second after the Home animation starts. Each Home call within
        // that second queues another call, and each one stops all sounds and restarts the menu
        // music.
        Invoke("HomeSound", 1f);
        StartCoroutine(UIAnimationHandler.Instance.Enable_UIAnimation((int)UIAnimationHandler.VerticalViewTabs.Home));
        UITextColorHandler._this.UIText(HomeOffTxt.gameObject.name);
        GameState = GameStates.Menu;

        ListOfTabButtonsDisable();


        // Each Off image other than home's is shown and set to black at alpha 0.6. This replaces
        // its colour rather than tinting it, and nothing in this class restores the original.
        for (int i = 0; i < ListOfContentImagesOff.Length; i++)
        {
            if (ListOfContentImagesOff[i].gameObject.name == "HomeImg_Off")
            {
                ListOfContentImagesOff[i].gameObject.SetActive(false);
            }
            else
            {
                ListOfContentImagesOff[i].gameObject.SetActive(true);

                //NOTE: Dim
                ListOfContentImagesOff[i].gameObject.GetComponent<Image>().color = new Color(0, 0, 0, 0.6f);
            }
        }
        for (int i = 0; i < ListOfContentImagesOn.Length; i++)
        {
            if (ListOfContentImagesOn[i].gameObject.name == "HomeImg_On")
            {
                ListOfContentImagesOn[i].gameObject.SetActive(true);
            }
            else
            {
                ListOfContentImagesOn[i].gameObject.SetActive(false);
            }
        }
    }


    public void GooglePlay()
    {
        // Same pattern as Home, keyed on the Google tab's names, including the black 0.6 dimming.
        for (int i = 0; i < ListOfContentImagesOff.Length; i++)
        {
            if (ListOfContentImagesOff[i].gameObject.name == "GoogleImg_Off")
            {
                ListOfContentImagesOff[i].gameObject.SetActive(false);
            }
            else
            {

                ListOfContentImagesOff[i].gameObject.SetActive(true);

                //NOTE: Dim
                ListOfContentImagesOff[i].gameObject.GetComponent<Image>().color = new Color(0, 0, 0, 0.6f);
            }
        }
        for (int i = 0; i < ListOfContentImagesOn.Length; i++)
        {
            if (ListOfContentImagesOn[i].gameObject.name == "GoogleImg_On")
            {
                ListOfContentImagesOn[i].gameObject.SetActive(true);
            }
            else
            {
                ListOfContentImagesOn[i].gameObject.SetActive(false);
            }
        }
    }

    public void Settings()
    {

        // Same pattern as Home, keyed on the settings tab's names.
        for (int i = 0; i < ListOfContentImagesOff.Length; i++)
        {
            if (ListOfContentImagesOff[i].gameObject.name == "SettingsImg_Off")
            {
                ListOfContentImagesOff[i].gameObject.SetActive(false);
            }
            else
            {
                ListOfContentImagesOff[i].gameObject.SetActive(true);

                //NOTE: Dim
                ListOfContentImagesOff[i].gameObject.GetComponent<Image>().color = new Color(0, 0, 0, 0.6f);
            }
        }
        for (int i = 0; i < ListOfContentImagesOn.Length; i++)
        {
            if (ListOfContentImagesOn[i].gameObject.name == "SettingsImg_On")
            {
                ListOfContentImagesOn[i].gameObject.SetActive(true);
            }
            else
            {
                ListOfContentImagesOn[i].gameObject.SetActive(false);
            }
        }

    }

    public void Packs()
    {
        // Same pattern as Home, keyed on the shop tab's names.
        for (int i = 0; i < ListOfContentImagesOff.Length; i++)
        {
            if (ListOfContentImagesOff[i].gameObject.name == "ShopImg_Off")
            {
                ListOfContentImagesOff[i].gameObject.SetActive(false);
            }
            else
            {
                ListOfContentImagesOff[i].gameObject.SetActive(true);

                //NOTE: Dim
                ListOfContentImagesOff[i].gameObject.GetComponent<Image>().color = new Color(0, 0, 0, 0.6f);
            }
        }

        for (int i = 0; i < ListOfContentImagesOn.Length; i++)
        {
            if (ListOfContentImagesOn[i].gameObject.name == "ShopImg_On")
            {
                ListOfContentImagesOn[i].gameObject.SetActive(true);
            }
            else
            {
                ListOfContentImagesOn[i].gameObject.SetActive(false);
            }
        }

    }
    public void ResettingContentImagesOff()
    {
        // Duplicates Home's Off loop, including the dimming; Menu_In calls it on its home path.
        for (int i = 0; i < ListOfContentImagesOff.Length; i++)
        {
            if (ListOfContentImagesOff[i].gameObject.name == "HomeImg_Off")
            {
                ListOfContentImagesOff[i].gameObject.SetActive(false);
            }
            else
            {
                ListOfContentImagesOff[i].gameObject.SetActive(true);

                //NOTE: Dim
                ListOfContentImagesOff[i].gameObject.GetComponent<Image>().color = new Color(0, 0, 0, 0.6f);
            }
        }
    }
    public void ResettingContentImagesOn()
    {
        // Duplicates Home's On loop, so only the home On icon stays active.
        for (int i = 0; i < ListOfContentImagesOn.Length; i++)
        {
            if (ListOfContentImagesOn[i].gameObject.name == "HomeImg_On")
            {
                ListOfContentImagesOn[i].gameObject.SetActive(true);
            }
            else
            {
                ListOfContentImagesOn[i].gameObject.SetActive(false);
            }
        }

    }
}
