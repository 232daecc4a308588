/*
 * Sets up one level from its inspector data. On Start it branches on the LevelType string to
 * configure TimerScript's time and InGameUIHandler's messages for one of several modes. In the
 * "CheckPoint" mode each entry of m_SlotInfo is a parking slot. The slot's checkpoints are
 * collected one at a time through Slots, which ParkingController reaches via GameManager's level
 * list. After the last checkpoint the slot's parking place appears. Check_LC then counts the
 * parking and either moves _iCurrentSlot on and calls Assign_ParkingSlot again, or, after the
 * final slot, calls InGameUIHandler.Call_LC a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelInfo : MonoBehaviour
{
    /// <summary>
    /// Serializable so the slots can be edited as an inspector array. Assign_ParkingSlot fills
    /// mlist_CheckPoints at runtime and Slots empties it from the front, while _iTotalCheckPoints
    /// counts down alongside it.
    /// </summary>
    [System.Serializable]
    public class ParkingSlotInfo
    {        
        public GameObject mg_ParkingPlace;
        public GameObject mg_CheckPointObj;
        public List<GameObject> mlist_CheckPoints;
        public int _iTotalCheckPoints;
        public float mf_TargetTime;
        public GameObject ParkImage;
        public GameObject ParkDoneTick;
        public GameObject ParkingLine;       
    }

    public ParkingSlotInfo[] m_SlotInfo;

    public GameObject[] NumberOfSlots;
    /// <summary>
    /// In checkpoint mode _iTotalParkings is m_SlotInfo.Length and _iParkingDoneCount counts
    /// finished slots. _iCurrentSlot indexes both m_SlotInfo and NumberOfSlots.
    /// </summary>
    public int _iTotalParkings,
                _iParkingDoneCount,
                _iCurrentSlot,
                _iCPDoneCount; // Completed and Current Check Point Count        


    /// <summary>
    /// Set in Awake, so the most recently woken LevelInfo is the one other scripts reach.
    /// </summary>
    public static LevelInfo instance;

    public string LevelType;
    public int _iTargetCoins;
    public GameObject ParkingObject;
    public float LevelTime;
    public float Time_OfReducingPetrol;
    public GameObject[] AIVechicles;
    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Set by Check_LC when it counts a parking and cleared by every Check_CheckPoints call.
    /// </summary>
    public bool _isLCChecked;

    public void LevelTypeChecking()
    {
        
    }
    void Start()
    {
        // The comparisons are exact and case-sensitive, and the values differ, so at most one
        // branch runs; an unmatched LevelType leaves the timer as TimerScript's Start left it.
        if (LevelType == "CheckPoint")
        {
            Debug.Log("we are in Checkt");
            // With three slot entries the level needs three parkings before Check_LC takes its
            // final branch.
            _iTotalParkings = m_SlotInfo.Length;
            Assign_ParkingSlot(_iCurrentSlot);
        }

        if (LevelType == "FuelBased")
        {
            FuelBased();
            Debug.Log("we are in FuelBased");
        }

        if (LevelType == "PassingerType")
        {
            Debug.Log("we are in PassengerType");
            PassengerType();
        }

        if(LevelType == "CoinCollection")
        {
            Debug.Log("we are in coin collection");
            StartCoroutine(CoinCollecting());
        }

        if(LevelType == "DistanceBased")
        {
            DistanceType();
        }
    }

    public void DistanceType()
    {
        InGameUIHandler._instance.DistanceMessage.gameObject.SetActive(true);
        // The invoke and the destroy share the 1.5 s delay, so the message vanishes as the
        // distance panel and timer start.
        Invoke("DistanceTyepDelay", 1.5f);
        Destroy(InGameUIHandler._instance.DistanceMessage.gameObject, 1.5f);
    }
    public void DistanceTyepDelay()
    {
        InGameUIHandler._instance.DistanceParent.gameObject.SetActive(true);
        TimerScript.myScript.TimerCanRun = true;
        TimerScript.myScript.TimeInSec = LevelTime;
        // TempTargetTime keeps the starting time so TimerScript.GetUsedTime can report time used
        // as start minus remaining.
        TimerScript.myScript.TempTargetTime = TimerScript.myScript.TimeInSec;
    }

    public void PassengerType()
    {
        TimerScript.myScript.TimerCanRun = true;
        TimerScript.myScript.TimeInSec = LevelTime;
        TimerScript.myScript.TempTargetTime = TimerScript.myScript.TimeInSec;
        InGameUIHandler._instance.PsngrLvlTypeMsg.gameObject.SetActive(true);
        Destroy(InGameUIHandler._instance.PsngrLvlTypeMsg.gameObject, 1.5f);
    }
    public void FuelBased()
    {
        TimerScript.myScript.TimerCanRun = true;
        TimerScript.myScript.TimeInSec = LevelTime;
        TimerScript.myScript.TempTargetTime = TimerScript.myScript.TimeInSec;
        InGameUIHandler._instance.ReducingPetrol();
    }

    public void SpeedLimit()
    {
        
    }

    IEnumerator CoinCollecting()
    {
        // When the help flag is not 1 the time is loaded but the timer stays stopped.
        if (StaticVariables._iHelpDone == 1)
        {
            TimerScript.myScript.TimerCanRun = true;
        }

        TimerScript.myScript.TimeInSec = LevelTime;
        TimerScript.myScript.TempTargetTime = TimerScript.myScript.TimeInSec;
        Debug.Log("we are in  Coin Collection1");
        InGameUIHandler._instance.CoinsNotCollecting.gameObject.SetActive(false);
        InGameUIHandler._instance.IndicationCoins.gameObject.SetActive(true);
        Destroy(InGameUIHandler._instance.IndicationCoins.gameObject, 1.5f);
        // The wait outlasts the 1.5 s destroy, so the collect prompt appears after the indication
        // is gone.
        yield return new WaitForSeconds(2f);
        Debug.Log("we are in  Coin Collection-----------");
        InGameUIHandler._instance.CollectCoins.gameObject.SetActive(true);
        GameManager._instance.CollectedCoins(0);

    }

    /// <summary>
    /// Slot data is always read at _iCurrentSlot, and _val only picks which NumberOfSlots marker
    /// SlotsTrueFalse shows; both callers pass _iCurrentSlot.
    /// </summary>
    public void Assign_ParkingSlot(int _val)
    {
        TimerScript.myScript.TimerCanRun = true;
        TimerScript.myScript.TimeInSec = LevelTime;

        if (ParkingController._instance != null)
            ParkingController._instance.mb_ParkDone = false;

        GameManager._instance.im_ParkingBar.fillAmount = 0;
        _iCPDoneCount = 0;

        // Appends every child of mg_CheckPointObj in hierarchy order after any entries the list
        // already holds.
        for (int i = 0; i < m_SlotInfo[_iCurrentSlot].mg_CheckPointObj.transform.childCount; i++)
        {
            m_SlotInfo[_iCurrentSlot].mlist_CheckPoints.Add(m_SlotInfo[_iCurrentSlot].mg_CheckPointObj.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < m_SlotInfo[_iCurrentSlot].mlist_CheckPoints.Count; i++)
        {
            m_SlotInfo[_iCurrentSlot].mlist_CheckPoints[i].SetActive(false);
        }
        // Only the front checkpoint is visible; an empty list makes this index throw.
        m_SlotInfo[_iCurrentSlot].mlist_CheckPoints[0].SetActive(true);

        // With three checkpoint children the total becomes 3, and the slot's mf_TargetTime then
        // replaces the LevelTime set above.
        m_SlotInfo[_iCurrentSlot]._iTotalCheckPoints = m_SlotInfo[_iCurrentSlot].mlist_CheckPoints.Count;
        TimerScript.myScript.TimeInSec = m_SlotInfo[_iCurrentSlot].mf_TargetTime;
        TimerScript.myScript.TempTargetTime = TimerScript.myScript.TimeInSec;
        StartCoroutine(SlotsTrueFalse(_val));
    }

    // - Checking Pos

    public void Check_CheckPoints()
    {
        _isLCChecked = false;

        // Slots has already removed the collected checkpoint. With three checkpoints, the first
        // two hits activate the new front entry, and the third hit leaves zero and shows the
        // parking place.
        if (m_SlotInfo[_iCurrentSlot].mlist_CheckPoints.Count > 0)
        {
            _iCPDoneCount++;
            Debug.Log("---- Done Count :::: " + _iCPDoneCount);
            m_SlotInfo[_iCurrentSlot]._iTotalCheckPoints--;
            m_SlotInfo[_iCurrentSlot].mlist_CheckPoints[0].SetActive(true);
        }
        else
        {
            _iCPDoneCount++;
            Debug.Log("---- Done Count :::: " + _iCPDoneCount);
            m_SlotInfo[_iCurrentSlot]._iTotalCheckPoints--;
            Debug.Log("---- CheckPoints Over Pls Park Vehicle");
            m_SlotInfo[_iCurrentSlot].mg_ParkingPlace.gameObject.SetActive(true);
        }        
    }
    
    public void Check_LC()
    {
        // The latch keeps repeated calls from counting one parking twice; CanPark keeps a slot
        // from counting before its checkpoints are done.
        if (!_isLCChecked && CanPark())
        {
            Debug.Log("---- LC Checking");
            _isLCChecked = true;
            TimerScript.myScript.TimerCanRun = false;
            _iParkingDoneCount++;

            // With three slots, the first two parkings take this branch and the third takes the
            // else branch.
            if (_iParkingDoneCount < _iTotalParkings)
            {
                Debug.Log("---- Park Vehicle at Another ParkingPlace");
                InGameUIHandler._instance.EnableParkingInfo(true);
                m_SlotInfo[_iCurrentSlot].ParkImage.SetActive(false);
                m_SlotInfo[_iCurrentSlot].ParkDoneTick.SetActive(true);
                m_SlotInfo[_iCurrentSlot].ParkingLine.gameObject.GetComponent<MeshRenderer>().material.color = Color.white;
                // The index moves on before the next parking place is shown and the slot is set
                // up, so both use the new slot.
                _iCurrentSlot++;
                m_SlotInfo[_iCurrentSlot].mg_ParkingPlace.SetActive(true);
                Assign_ParkingSlot(_iCurrentSlot);
            }
            else
            {
                Debug.Log("Current Slot count" + _iCurrentSlot);
                m_SlotInfo[_iCurrentSlot].ParkImage.SetActive(false);
                m_SlotInfo[_iCurrentSlot].ParkDoneTick.SetActive(true);
                m_SlotInfo[_iCurrentSlot].ParkingLine.gameObject.GetComponent<MeshRenderer>().material.color = Color.white;
                // Only the last slot reaches here; the coroutine adds a one-second delay before
                // the level-complete call.
                StartCoroutine(CallLC());
            }

        }
    }

    // Slots true or false
    public void Slots()
    {
        // The guard keeps calls after the list is empty from throwing, and Check_CheckPoints still
        // counts them.
        if (m_SlotInfo[_iCurrentSlot].mlist_CheckPoints.Count > 0)
        {
            m_SlotInfo[_iCurrentSlot].mlist_CheckPoints.Remove(m_SlotInfo[_iCurrentSlot].mlist_CheckPoints[0].gameObject);
        }
        Debug.Log("Slot is working");
        Check_CheckPoints();
    }

        public IEnumerator SlotsTrueFalse(int _val)
    {
        yield return new WaitForSeconds(1);
        // After one second only the marker at _val stays active; a _val outside the array hides
        // them all.
        for (int i = 0; i < NumberOfSlots.Length; i++)
        {
            if(_val == i)
            {
                NumberOfSlots[i].gameObject.SetActive(true);
            }
            else
            {
                NumberOfSlots[i].gameObject.SetActive(false);
            }
        }
    }

    bool _iscanPark;
    /// <summary>
    /// True only while the current slot has no checkpoints left.
    /// </summary>
    public bool CanPark()
    {
        // The result is also kept in _iscanPark. It is true once Slots has removed every
        // checkpoint of the current slot.
        if (m_SlotInfo[_iCurrentSlot].mlist_CheckPoints.Count == 0)
        {
            _iscanPark = true;
        }
        else
        {
            _iscanPark = false;
        }
        return _iscanPark;          
    }

    public IEnumerator CallLC()
    {
        Debug.Log("---- Call LC");
        yield return new WaitForSeconds(1f);
        InGameUIHandler._instance.Call_LC();
    }
}
