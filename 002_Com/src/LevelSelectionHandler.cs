/*
 * Drives the level-selection menu. Start first runs AssignAllProperties, which walks mg_LevelObj's
 * children and fills the UI lists from fixed child positions. CheckLocks then needs those lists
 * and marks the first _iUnlockedLevels entries as playable. SelectLevel plays the button sound,
 * swaps the music, and either loads an unlocked level through the loading scene or opens a
 * purchase offer. Unlock_AllLevels raises the unlocked count to the total and refreshes both the
 * lock display and UpgradeManager's buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;

public class LevelSelectionHandler : MonoBehaviour
{
    public static LevelSelectionHandler myScript;

    public GameObject mg_LevelObj;
    public List<GameObject> mlist_Levels,
                            mlist_LevelData,
                            mlist_Locks;
    public List<Text>       mlist_LvlNum,
                            mlist_LvlRewards,
                            mlist_lvlTime,
                            mlist_ParkingStatus,
                            mlist_LevelLockStatus;
    public List<Image>      mlist_ImgStatus;
    public Sprite[]         spr_Status;

    void Awake()
    {
        myScript = this;
    }

    public void Start()
    {
        AssignAllProperties();
        CheckLocks();
    }

    public void SelectLevel(int _val)
    {
        if (SoundManager.myScript != null)
        {
            SoundManager.myScript.PlaySound(SoundManager.myScript.Sound_Button);
        }

        if (MusicManager.myScript != null)
        {
            MusicManager.myScript.StopAll();
        }

        if (SoundManager.myScript != null && MusicManager.myScript != null)
            SoundManager.myScript.PlaySound(MusicManager.myScript.Sound_InGameBG);
        

        // Level numbers are 1-based. With 3 unlocked, values 1 to 3 load and 4 or more open the
        // offer.
        if (_val <= StaticVariables._iUnlockedLevels)
        {
            StaticVariables._iSelectedLevel = _val;
            // The destination scene name is stored in LoadingManager before switching to the
            // intermediate LoadingScene.
            LoadingManager.SceneName = "FinalSet_Levels";
            SceneManager.LoadScene("LoadingScene");
        }
        else
        {
            // -- Call Offer
            if (BtnAct_AdsRelated.myScript)
                BtnAct_AdsRelated.myScript.BtnAct_CallIAPBuy(1);
        }
    }

    public void CheckLocks()
    {
        // Only unlocked entries are touched; locked ones keep their prefab state. Every list and
        // _fLvlTime needs at least _iUnlockedLevels entries.
        for (int i = 0; i < StaticVariables._iUnlockedLevels; i++)
        {
            mlist_LevelData[i].SetActive(true);
            mlist_Locks[i].SetActive(false);
            mlist_ParkingStatus[i].text = "PARKING\nCOMPLETED";
            mlist_ImgStatus[i].sprite = spr_Status[1];
            mlist_LevelLockStatus[i].text = "START";
            mlist_lvlTime[i].text = "" + StaticVariables._fLvlTime[i] + "sec";

            // The highest unlocked level is the one still to play. With 4 unlocked, indices 0 to 2
            // show completed and index 3 uncompleted.
            if((StaticVariables._iUnlockedLevels - 1) == i)
            {
                mlist_ParkingStatus[i].text = "PARKING\nUNCOMPLETED";
                mlist_ImgStatus[i].sprite = spr_Status[0];
                mlist_LevelLockStatus[i].text = "START";
            }            
        }
    }

    public void Unlock_AllLevels()
    {
        StaticVariables._iUnlockedLevels = StaticVariables._iTotalLevels;
        CheckLocks();
        UpgradeManager.myScript.CheckBtnVisibility();
    }

    /// <summary>
    /// Expects each level child to have a number Text at 0, a data object at 1, a lock at 2 and a
    /// Text under child 3. Each data object holds a status Text with an Image child at 0, a time
    /// Text at 1 and a rewards Text at 2. Entries are appended, so list index equals level order.
    /// </summary>
    private void AssignAllProperties()
    {
        // -- Levels Index Num Text Setup

        for (int i = 0; i < mg_LevelObj.transform.childCount; i++)
        {
            mlist_Levels.Add(mg_LevelObj.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < mlist_Levels.Count; i++)
        {
            mlist_LvlNum.Add(mlist_Levels[i].transform.GetChild(0).GetComponent<Text>());
            // The first child reads "Level 1".
            mlist_LvlNum[i].text = "Level " + (i + 1);
        }

        // -- Level Data Setup

        for (int i = 0; i < mlist_Levels.Count; i++)
        {
            mlist_LevelData.Add(mlist_Levels[i].transform.GetChild(1).gameObject);
        }

        // -- Locked Setup

        for (int i = 0; i < mlist_Levels.Count; i++)
        {
            mlist_Locks.Add(mlist_Levels[i].transform.GetChild(2).gameObject);
        }

        // ==== Level Data Objects ==== //

        // -- Parking Status Setup

        for (int i = 0; i < mlist_Levels.Count; i++)
        {
            mlist_ParkingStatus.Add(mlist_LevelData[i].transform.GetChild(0).GetComponent<Text>());
        }

        // -- Image Status                

        for (int i = 0; i < mlist_Levels.Count; i++)
        {
            mlist_ImgStatus.Add(mlist_ParkingStatus[i].transform.GetChild(0).GetComponent<Image>());
        }

        // -- Lock Status Setup

        for (int i = 0; i < mlist_Levels.Count; i++)
        {
            mlist_LevelLockStatus.Add(mlist_Levels[i].transform.GetChild(3).GetChild(0).GetComponent<Text>());
        }

        // -- Rewards Setup

        for (int i = 0; i < mlist_Levels.Count; i++)
        {
            mlist_LvlRewards.Add(mlist_LevelData[i].transform.GetChild(2).GetComponent<Text>());
        }

        // -- Time Setup

        for (int i = 0; i < mlist_Levels.Count; i++)
        {
            mlist_lvlTime.Add(mlist_LevelData[i].transform.GetChild(1).GetComponent<Text>());
        }
    }
}
