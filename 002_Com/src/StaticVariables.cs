/*
 * Keeps the game's saved progress and settings in PlayerPrefs. Each static property reads or
 * writes a fixed key on every access, so all scenes share the values and they survive restarts
 * without any instance. The _s fields hold the key names and can be reassigned, which moves a
 * property to another key. Each getter returns its default until a value is written.
 */
using UnityEngine;

public class StaticVariables : MonoBehaviour
{


    //Common Variables  
    public static string _sWelcomeBonus = "WelcomeBonus";
    /// <summary>
    /// Reads 0 until WelcomeBonusAction in MenuHandler stores 1.
    /// </summary>
    public static int _iWelcomeBonus
    {
        get
        {
            return PlayerPrefs.GetInt(_sWelcomeBonus, 0);
        }
        set
        {
            PlayerPrefs.SetInt(_sWelcomeBonus, value);
        }
    }


    public static string _sSelectedLevel = "SelectedLevelA";
    public static string _sUnlockedLevels = "UnlockedLevelsA";
    public static string _sTotalCoins = "TotalCoinsA";
    public static string _sTotalGems = "TotalGems";
    public static string _sSelectedCar = "SelectedCarA";
    /// <summary>
    /// Matches the 15 entries of _fLvlTime below.
    /// </summary>
    public static int _iTotalLevels = 15;
    public static string _sUnlockedCars = "UnlockedCarsA";
    public static string _sUpgradeCall = "UpgradeCall";
    public static string _sGarageOrMenuLoad = "Menu";
    public static string _sControllsPosition = "Position";
    public static string _sSelectedControlls = "Controlls";
	/// <summary>
	/// Fifteen per-level time values indexed from 0; reading index 15 or above throws.
	/// </summary>
	public static float[] _fLvlTime = new float[] {100, 50, 100, 100, 50, 100,90,60,120,100,100,100,120,150,150};
    /// <summary>
    /// The key is "Menu", but the default value is the lowercase "menu" that MenuHandler compares
    /// against; any other stored value sends the next menu load to the garage.
    /// </summary>
    public static string _iGarageOrMenuLoad
    {
        get
        {
            return PlayerPrefs.GetString(_sGarageOrMenuLoad, "menu");
        }
        set
        {
            PlayerPrefs.SetString(_sGarageOrMenuLoad, value);
        }
    }

    public static int _iTotalGems
    {
        get
        {
            return PlayerPrefs.GetInt(_sTotalGems, 0);
        }
        set
        {
            PlayerPrefs.SetInt(_sTotalGems, value);
        }
    }

    public static string _iSelectedControlls
    {
        get
        {
            // The default "steering" is what MenuHandler.Start passes to ControllsHandler when
            // nothing is saved.
            return PlayerPrefs.GetString(_sSelectedControlls, "steering");
        }
        set
        {
            PlayerPrefs.SetString(_sSelectedControlls, value);
        }
    }

    public static string _iSelectedControllsPosition
    {
        get
        {
            return PlayerPrefs.GetString(_sControllsPosition, "left");
        }
        set
        {
            PlayerPrefs.SetString(_sControllsPosition, value);
        }
    }
    public static string _sHelpDone = "HelpDoneA";
    public static int _iHelpDone   
    {
        get
        {
            return PlayerPrefs.GetInt(_sHelpDone, 0);
        }
        set
        {
            PlayerPrefs.SetInt(_sHelpDone, value);
        }
    }
    public static string _iUpgradeCall
    {
        get
        {
            return PlayerPrefs.GetString(_sUpgradeCall, "home");
        }
        set
        {
            PlayerPrefs.SetString(_sUpgradeCall, value);
        }
    }

    public static int _iSelectedCar
    {
        get
        {
            return PlayerPrefs.GetInt(_sSelectedCar, 0);
        }
        set
        {
            PlayerPrefs.SetInt(_sSelectedCar, value);
        }
    }


    /// <summary>
    /// Level counters start at 1 rather than 0 when nothing is saved.
    /// </summary>
    public static int _iSelectedLevel
    {
        get
        {
            return PlayerPrefs.GetInt(_sSelectedLevel, 1);
        }
        set
        {
            PlayerPrefs.SetInt(_sSelectedLevel, value);
        }
    }

    public static int _iUnlockedLevels
    {
        get
        {
            return PlayerPrefs.GetInt(_sUnlockedLevels, 1);
        }
        set
        {
            PlayerPrefs.SetInt(_sUnlockedLevels, value);
        }
    }

    /// <summary>
    /// Read and written by MenuHandler.SetCoins; each change is a read, an add and a SetInt.
    /// </summary>
    public static int _iTotalCoins
    {
        get
        {
            return PlayerPrefs.GetInt(_sTotalCoins, 0);
        }
        set
        {
            PlayerPrefs.SetInt(_sTotalCoins, value);
        }
    }

    // Unlocked cars string
    public static string str_UnkockedCars
    {
        get
        {
            // Returns this default string until a string is saved under the unlocked cars key.
            return PlayerPrefs.GetString(_sUnlockedCars, "1000000000");
        }
        set
        {
            PlayerPrefs.SetString(_sUnlockedCars, value);
        }
    }



    // Level Faild counter
    public static string _sLevelFailCount = "LevelFailCount";
    public static int _iLevelFaildCount
    {
        get
        {
            return PlayerPrefs.GetInt(_sLevelFailCount, 0);
        }
        set
        {
            PlayerPrefs.SetInt(_sLevelFailCount, value);
        }
    }

    // Level Faild type
    public static string _sLevelFaildType = "FuelBased";
    /// <summary>
    /// Stored under the key "FuelBased" and returns "Time" until written; the key name and the
    /// default are separate values.
    /// </summary>
    public static string _iLevelFaildType
    {
        get
        {
            return PlayerPrefs.GetString(_sLevelFaildType, "Time");
        }
        set
        {
            PlayerPrefs.SetString(_sLevelFaildType, value);
        }
    }

}
