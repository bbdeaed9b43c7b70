/*
 * Runs the countdown timer for a round, with the start time taken from hours, minutes and seconds
 * input fields. While allowTimers is set, Update drains the remaining seconds, two circle fills
 * and a percentage at rates set by start_total_seconds. Each time the percentage drops below
 * another multiple of ten, from 90 down to 10, the current character receives
 * IncrementCharacterEvents; at zero it receives DoCharacterFinalEvent and the alarm plays. Tapping
 * the stop sign tweens it, and CheckStopSignPosition watches its rotation to trigger the win,
 * which pauses the timer. StartMainTimer must run at the start of each round, since it sets the
 * remaining time and clears the once-only event flags.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using TKUnity; 
using DarkTonic.MasterAudio;
using DG.Tweening;

public class TimeManager : MonoBehaviour {

    public int remaining_millisecs;
    public int start_seconds;
    public int start_minutes;
    public int start_hours;
    /// <summary>
    /// Cached by CalculateTotalSeconds and used in DoMainTimer as the length of the run that the
    /// fills and percentage drain over.
    /// </summary>
    public int start_total_seconds;
    public float remaining_total_seconds;
    /// <summary>
    /// Starts at 100 in StartMainTimer and decides which character events have fired; it is tracked
    /// apart from remaining_total_seconds.
    /// </summary>
    public float remainingTimeAsPercentage;
    [HideInInspector] public TMP_InputField inputText_seconds;
    [HideInInspector] public TMP_InputField inputText_minutes;
    [HideInInspector] public TMP_InputField inputText_hours;
    public GameObject mainTimerObject;
    public TextMeshProUGUI mainTimerTextComp;    
    public Image timerCircle;
    public Image timerCircleFront;
    public bool allowTimers;
    public GlobalFunctions globalFunctions;
    public GameObject stopSign;
    public DataManager dataManager;
    public GameObject button_Stop_Timer;
    public bool timerPaused;

    //--TIME EVENTS   
    public bool event_0_complete;
    /// <summary>
    /// event_0_complete to event_8_complete stand for the thresholds below 90, below 80 and so on
    /// down to below 10 percent; each is set once its message is sent and cleared by
    /// StartMainTimer.
    /// </summary>
    public bool event_1_complete;
    public bool event_2_complete;
    public bool event_3_complete;
    public bool event_4_complete;
    public bool event_5_complete;
    public bool event_6_complete;
    public bool event_7_complete;
    public bool event_8_complete;
    /// <summary>
    /// death_event_complete and game_won_event_complete keep the final event and the win from
    /// firing more than once per run.
    /// </summary>
    public bool death_event_complete;
    public bool game_won_event_complete;
    /// <summary>
    /// Target z angle for the stop sign tweens.
    /// </summary>
    float posToMoveTo;
    public GameObject movableMenuRoot;

    
   

    void Awake()
    {        
        mainTimerObject = GameObject.Find("TimerText");
        mainTimerTextComp = mainTimerObject.GetComponent<TextMeshProUGUI>();
        timerCircle = GameObject.Find("TimerCircle").GetComponent<Image>();
        timerCircleFront = GameObject.Find("TimerCircleFront").GetComponent<Image>();
        globalFunctions = GetComponent<GlobalFunctions>();
        stopSign = GameObject.Find("StopSign");
        dataManager = GetComponent<DataManager>();
        movableMenuRoot = GameObject.Find("MovableMenuRoot");
        button_Stop_Timer = GameObject.Find("Button_Stop_Timer");
    }

    // Use this for initialization
    void Start () {
        // The defaults give 0 h 3 min 0 s, so the total computed next is 180 seconds.
        SetDefaultTimeValues();       
        remaining_total_seconds = CalculateTotalSeconds();
        inputText_seconds = GameObject.Find("TextMeshPro - InputField_Seconds").GetComponent<TMP_InputField>();
        inputText_minutes = GameObject.Find("TextMeshPro - InputField_Minutes").GetComponent<TMP_InputField>();
        inputText_hours = GameObject.Find("TextMeshPro - InputField_Hours").GetComponent<TMP_InputField>();
        dataManager.LoadData();
    }

    public void SetDefaultTimeValues()
    {
        start_seconds = 0;
        start_minutes = 3;
        start_hours = 0;
    }

    public void PopulateTimerInputFields()
    {
        // Concatenating with string.Empty turns each number into its text, so 3 minutes shows as
        // "3".
        inputText_seconds.text = string.Empty + start_seconds;
        inputText_minutes.text = string.Empty + start_minutes;
        inputText_hours.text = string.Empty + start_hours;
    }

    void Update () {
       
        if(allowTimers)
        {       
            DoMainTimer();

            CheckStopSignPosition();
        }
    }

    /// <summary>
    /// Also stores the result in start_total_seconds; for example, 1 hour, 2 minutes and 5 seconds
    /// give 3600 + 120 + 5 = 3725.
    /// </summary>
    public int CalculateTotalSeconds()
    {
        int result = 0;
        result += (start_minutes) * 60;
        result += (start_hours) * 60 * 60;
        result += start_seconds;
        start_total_seconds = result;
        print("total seconds: "+ result);
        return result;
    }

    public void SetHoursFromInput()
    {
        string fromText = inputText_hours.text;

        fromText.TrimStart(new Char[] { '0' });
        // An empty or non-numeric field counts as 0. Hours have no upper clamp, unlike minutes and
        // seconds.
        int.TryParse(fromText, out start_hours);
        dataManager.SaveData();
        print("save/load: 13");
        // Only start_total_seconds is updated here; remaining_total_seconds keeps its value until
        // StartMainTimer sets it again.
        CalculateTotalSeconds();
    }

    public void SetMinutesFromInput()
    {
        string fromText = inputText_minutes.text;

        fromText.TrimStart(new Char[] { '0' });
        // A non-numeric entry becomes 0, and values over 59 are clamped with the field rewritten,
        // so "75" becomes 59; only the upper bound is checked, so a parsed negative such as "-5"
        // is kept.
        int.TryParse(fromText, out start_minutes);
        if (start_minutes > 59)
        {
            start_minutes = 59;
            inputText_minutes.text = "59";
        }
        dataManager.SaveData();
        print("save/load: 14");
        CalculateTotalSeconds();
    }

    public void SetSecondsFromInput()
    {
        string fromText = inputText_seconds.text;
    
        fromText.TrimStart(new char[] { '0' });
        // Parsed and clamped the same way as minutes.
        int.TryParse(fromText, out start_seconds);   
        print("start_seconds : " + start_seconds);

        if (start_seconds > 59)
        {            
            start_seconds = 59;
            inputText_seconds.text = "59";
        }
        dataManager.SaveData();
        print("save/load: 15");
        CalculateTotalSeconds();
    }

    //-----------------------------------START TIMER---NOW PLAYING GAME
    //-----------------------------------START TIMER---NOW PLAYING GAME
    //-----------------------------------START TIMER---NOW PLAYING GAME

    public void StartMainTimer()
    {
        //IOS CUST EVENT------------------------
        var eventName = "TimerStarted";
        var parameters = new Dictionary<string, object>
        {
            { "Character Used", globalFunctions.currentCharacter.name }
        };
        UnityEngine.Analytics.Analytics.CustomEvent(eventName, parameters);
        //IOS CUST EVENT------------------------

        timerCircleFront.gameObject.active = true; //WE DELIBERATELY DONT USED FILLED OR RADIAL OR SPEED 0 STUFF, FOR SOME REASON THAT SCREWS IT UP, MESSED IN MATERIAL ETC..HENCE THIS HACK SO IT SHOWS UP INSTEAD OF THE OTHER MESSED UP WHITE CIRCLE

        // Each run restarts from the full time given by the start values, not from any time left
        // over.
        remaining_total_seconds = CalculateTotalSeconds();
        print("remaining_total_seconds: " + remaining_total_seconds);
        allowTimers = true;
        timerPaused = false;
        timerCircle.fillAmount = 1;
        timerCircleFront.fillAmount = 1;
        remainingTimeAsPercentage = 100;

        globalFunctions.InitSelectedCharacterOnTimerScreen();

        event_0_complete = false;
        event_1_complete = false;
        event_2_complete = false;
        event_3_complete = false;
        event_4_complete = false;
        event_5_complete = false;
        event_6_complete = false; 
        event_7_complete = false;
        event_8_complete = false;
        death_event_complete = false;
        game_won_event_complete = false;

        // The stop button is shown for the run and hidden again by the final event or by
        // PauseTime.
        button_Stop_Timer.active = true;

        globalFunctions.StartTimerMusic();
    }

    //-----------------------------------DO TIMER

    public void DoMainTimer()
    {       
         // PauseTime also clears allowTimers, so Update stops calling this; the check covers
         // direct calls while paused.
         if(timerPaused)
        {
            return;
        }


        // Example: 3725.4 seconds gives hours 1, minutes 125 / 60 = 2 by integer division and
        // seconds 5, shown as "01:02:05"; more than 99 hours shows three hour digits.
        string hours = Mathf.FloorToInt(remaining_total_seconds / 3600).ToString("00");
        string mins = (Mathf.FloorToInt(remaining_total_seconds % 3600) / 60).ToString("00");
        string secs = Mathf.FloorToInt(remaining_total_seconds % 60).ToString("00");
        mainTimerTextComp.text = hours + ":" + mins + ":" + secs;

        // The text is set before this check, so the last frame shows 00:00:00 before the timer
        // stops. A zero-length run broadcasts here, so its final event still fires.
        if (remaining_total_seconds <= 0)
        {
            BroadcastTimerEvents();
            allowTimers = false;
            return;
        }

        // The clamp keeps a long frame from driving the remaining time below zero, so the next
        // frame shows zero and stops.
        remaining_total_seconds = Mathf.Max(0, remaining_total_seconds - 1 * Time.deltaTime);
        // Each fill loses 1 / start_total_seconds per second and the percentage loses 100 /
        // start_total_seconds, so with 180 seconds both run out after 180 seconds of frames; the
        // percentage itself is not clamped at zero.
        timerCircle.fillAmount -= 1.0f / start_total_seconds * Time.deltaTime;
        timerCircleFront.fillAmount -= 1.0f / start_total_seconds * Time.deltaTime;
        remainingTimeAsPercentage -= 100.0f / start_total_seconds * Time.deltaTime;
        BroadcastTimerEvents();
    }

    public void TestPrint()
    {
        print("TEST PRINT!");
    }

    //-----------------------------------------------------------------------START: PAUSE TIMER

    public void PauseTime()
    {
        timerPaused = true;
        allowTimers = false;

        button_Stop_Timer.active = false;
        globalFunctions.PauseTimerMusic();
    }

    //-----------------------------------------------------------------------UNPAUSE TIMER

    public void UnPauseTime()
    {
        timerPaused = false;
        allowTimers = true;

        button_Stop_Timer.active = true;
        globalFunctions.UnPauseTimerMusic();
    }

    //-------------- BROADCASTS -SENDtO CHARACTER 
    public void BroadcastTimerEvents()
    {     
        // Thresholds are strict and checked in order, so a frame that drops the percentage from 91
        // to 79 sends two IncrementCharacterEvents messages in one call.
        if (remainingTimeAsPercentage < 90 && event_0_complete == false)
        {         
            globalFunctions.currentCharacter.SendMessage("IncrementCharacterEvents");
            event_0_complete = true;
        }
        if (remainingTimeAsPercentage < 80 && event_1_complete == false)
        {           
            globalFunctions.currentCharacter.SendMessage("IncrementCharacterEvents");
            event_1_complete = true;
        }

        if (remainingTimeAsPercentage < 70 && event_2_complete == false)
        {           
            globalFunctions.currentCharacter.SendMessage("IncrementCharacterEvents");
            event_2_complete = true;
        }

        if (remainingTimeAsPercentage < 60 && event_3_complete == false)
        {
            globalFunctions.currentCharacter.SendMessage("IncrementCharacterEvents");
            event_3_complete = true;
        }

        if (remainingTimeAsPercentage < 50 && event_4_complete == false)
        {           
            globalFunctions.currentCharacter.SendMessage("IncrementCharacterEvents");
            event_4_complete = true;
        }

        if (remainingTimeAsPercentage < 40 && event_5_complete == false)
        {           
            globalFunctions.currentCharacter.SendMessage("IncrementCharacterEvents");
            event_5_complete = true;
        }

        if (remainingTimeAsPercentage < 30 && event_6_complete == false)
        {          
            globalFunctions.currentCharacter.SendMessage("IncrementCharacterEvents");
            event_6_complete = true;
        }

        if (remainingTimeAsPercentage < 20 && event_7_complete == false)
        {          
            globalFunctions.currentCharacter.SendMessage("IncrementCharacterEvents");
            event_7_complete = true;
        }

        if (remainingTimeAsPercentage < 10 && event_8_complete == false)
        {          
            globalFunctions.currentCharacter.SendMessage("IncrementCharacterEvents");
            event_8_complete = true;
        }

        // Percentage and remaining seconds drain at the same rate but round apart, so the final
        // event fires when either reaches zero (the timer stops once the seconds do).
        if ((remainingTimeAsPercentage <=0 || remaining_total_seconds <= 0) && death_event_complete == false)
        {
            // SendMessage calls the method by name on the character object; the stop button is
            // hidden because the run has ended.
            globalFunctions.currentCharacter.SendMessage("DoCharacterFinalEvent");
            button_Stop_Timer.active = false;
            death_event_complete = true;

            //-------NOW PLAY SOUND

            globalFunctions.PlayTimerAlarm();
        }
    }

    //---------ON STOP SIGN TAPPED
    public void StopTimerTapped()
    {

        // While stop sign interaction is disabled, a tap pauses the timer and opens the overlay at
        // panelList index 7; because PauseTime sets timerPaused, the check below then returns
        // before any tween starts.
        if(globalFunctions.stopSignInteractionEnabled == false)
        {
            PauseTime();
            globalFunctions.efe_base.OpenOverlayPanel(globalFunctions.efe_base.panelList[7]);
        }



        // Running sign tweens are killed before the early returns, so every tap stops any tween in
        // progress.
        DOTween.Kill("tapTween", false);
        DOTween.Kill("returnTween", false);

        if (game_won_event_complete)
        {
            return;
        }

        if (timerPaused)
        {
            return;
        }

        // The target is 8 degrees below the sign's current z angle, so rapid taps keep turning it
        // further; on completion, ResetStopSign turns it back to 0 over 1.5 seconds.
        posToMoveTo = stopSign.transform.localEulerAngles.z-8f;
        Vector3 newRotVec = new Vector3(0, 0, posToMoveTo);


        stopSign.transform.DORotate(newRotVec, 0.4f, RotateMode.Fast).OnComplete(ResetStopSign).SetId("tapTween");
    }

    public void ResetStopSign()
    {

        // Killing the previous return tween keeps two return tweens from fighting over the
        // rotation.
        DOTween.Kill("returnTween", false);
        posToMoveTo = 0;
        Vector3 newRotVec = new Vector3(0, 0, posToMoveTo);
        stopSign.transform.DORotate(newRotVec, 1.5f, RotateMode.Fast).SetId("returnTween");
    }


    public void CheckStopSignPosition()
    {
        // Checked every frame while allowTimers is set; the value tested is the z component of the
        // local rotation quaternion, not an angle in degrees.
        if (stopSign.transform.localRotation.z >= 0.3f)
        {
            DOTween.Kill("tapTween", false);
            DOTween.Kill("returnTween", false);

            stopSign.transform.eulerAngles = new Vector3(0, 0, stopSign.transform.localEulerAngles.z);

            // Tweens are killed and the sign is pinned even after a win, but the win itself fires
            // only once per run.
            if (game_won_event_complete)
            {
                return;
            }

            globalFunctions.currentCharacter.SendMessage("DoWin");
            game_won_event_complete = true;
            // After one second, ResetSign stands the sign upright; PauseTime clears allowTimers,
            // so this check stops running.
            Invoke("ResetSign", 1f);
            PauseTime();
            MasterAudio.PlaySound("Victory01");
        }
    }

    public void ResetSign()
    {
        stopSign.transform.eulerAngles = new Vector3(0, 0, 0);
    }



    //------------------------START: SETTINGS PANEL
    public void MoveTimerInputsUp()
    {
        // MoveTimerInputsDown moves the same root back to its other Y position with the same 0.5
        // second tween.
        movableMenuRoot.transform.DOLocalMoveY(146f, 0.5f, false).SetId("menuMoveUp");
        globalFunctions.Audio_ButtonTap();
    }

    public void MoveTimerInputsDown()
    {
        movableMenuRoot.transform.DOLocalMoveY(-36.88884f, 0.5f, false).SetId("menuMoveDown");
        globalFunctions.Audio_ButtonTap();
    }
}
