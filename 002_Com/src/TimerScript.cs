/*
 * Singleton level timer. Other scripts load TimeInSec and TempTargetTime and start or stop it
 * through TimerCanRun. Each frame Update counts down only in Decrement mode, then GetUsedTime
 * reports elapsed time to InGameUIHandler. When the countdown reaches zero while running, it stops
 * once, records "Time" as the failure type and calls Call_Revive. Push_TimeText shows the current
 * minutes, seconds and hundredths in the chosen TimeFormat.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour
{
    public Text Text_Timer;
    public static TimerScript myScript;

    //Time Variables
    public float TimeInSec;

    public enum TimeTypes { Increment, Decrement };
    //Two type of Time Variables(Increment,Decrement)
    public TimeTypes TimeType;

    //You can update timer according to yourself
    public enum TimeFormats { SS, SS_MS, MM_SS, MM_SS_MS, Auto };
    //All time Format typo
    public TimeFormats TimeFormat;

    //Local Integer to get time in min;Sec , MilliSec
    int min, Sec, MilliSec;
    /// <summary>
    /// Computed once in Start from the TimeInSec value at that moment; 125 s gives 2 and 5.
    /// </summary>
    public int minStart , secStat;


    //To know that time is decrement
    public bool TimerCanRun;
    /// <summary>
    /// The starting time, so start minus remaining gives the time used.
    /// </summary>
    public float TempTargetTime;

    int Tempmin, TempSec;


    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        // The timer stays stopped until another script sets TimerCanRun.
        TimerCanRun = false;
        minStart = Mathf.CeilToInt(TimeInSec) / 60;
        secStat = Mathf.CeilToInt(TimeInSec) % 60;
    }


    void Update()
    {
        if (TimeType == TimeTypes.Decrement)
        {
            TimerDec();
        }

        GetUsedTime();        
    }

    // - Incrementing Timer
    public void TimerInc()
    {
        // Counting up needs TimeInSec above zero; at zero it only clears the running flag.
        if (TimeInSec > 0 && TimerCanRun)
        {
            TimeInSec = TimeInSec + Time.deltaTime;


            min = Mathf.CeilToInt(TimeInSec) / 60;
            Sec = Mathf.CeilToInt(TimeInSec) % 60;
            // The rounded-up hundredths: 12.3456 s gives 1235, which gives 35.
            MilliSec = Mathf.CeilToInt(TimeInSec * 100) % 100;

            Push_TimeText();
        }
        else
        {
            if(TimerCanRun)
            {
                TimerCanRun = false;
            }           
        }
    }
    
    // WE are using for Level compelete and failed UI Values
    public void GetUsedTime()
    {
        // Stops reporting once time has run out. With a 60 s target and 35.4 s left, 24.6 rounds
        // up to 25, giving 0 min 25 s.
        if (TimeInSec <= 0) { return; }

        Tempmin = Mathf.CeilToInt(TempTargetTime-TimeInSec) / 60;
        TempSec = Mathf.CeilToInt(TempTargetTime-TimeInSec) % 60;

        InGameUIHandler._instance.LFUsedTime(Tempmin, TempSec);
    }
    // - Decrementing the Timer
    public void TimerDec()
    {   
        if (TimeInSec > 0 && TimerCanRun)
        {
            
            TimeInSec = TimeInSec - Time.deltaTime;


            // Seconds are rounded up, so 65.2 s left shows 1 min 6 s and the display reaches 00
            // only at zero.
            min = Mathf.CeilToInt(TimeInSec) / 60;
            Sec = Mathf.CeilToInt(TimeInSec) % 60;
            MilliSec = Mathf.CeilToInt(TimeInSec * 100) % 100;

            Push_TimeText();
    }
        else
        {
            // Clearing TimerCanRun first makes this failure path run only on the first frame after
            // time runs out.
            if (TimerCanRun)
            {
                Debug.Log("Timer Value Checking" + TimerCanRun);
                TimerCanRun = false;
                Debug.Log("---- Time Out :::: Call LF //  Call Revive");
                Debug.Log("min" + min + "Sec" + Sec);
                StaticVariables._iLevelFaildType = "Time";
                InGameUIHandler._instance.Call_Revive();
            }
        }
    }
    
    // - Using Different Output Type of Timer

    void Push_TimeText()
    {
        if (TimeFormat == TimeFormats.SS)
        {            
            Text_Timer.text = string.Empty + Sec.ToString("00");
        }
        else if (TimeFormat == TimeFormats.SS_MS)
        {
            // Hundredths use format "0", so 5 hundredths shows as "5", not "05".
            Text_Timer.text = string.Empty + Sec.ToString("00") + ":" + MilliSec.ToString("0") + "s";
        }
        else if (TimeFormat == TimeFormats.MM_SS)
        {
            Text_Timer.text = string.Empty + min.ToString("00") + ":" + Sec.ToString("00");
        }
        else if (TimeFormat == TimeFormats.MM_SS_MS)
        {
            Text_Timer.text = string.Empty + min.ToString("00") + ":" + Sec.ToString("00") + ":" + MilliSec.ToString("0") + "s";
        }
        else if (TimeFormat == TimeFormats.Auto)
        {
            // Auto drops the minutes field while under one minute.
            if (min <= 0)
            {
                Text_Timer.text = string.Empty + Sec.ToString("00") + ":" + MilliSec.ToString("0") + "s";
            }
            else
            {
                Text_Timer.text = string.Empty + min.ToString("00") + ":" + Sec.ToString("00") + ":" + MilliSec.ToString("0") + "s";
            }
        }
    }
}
