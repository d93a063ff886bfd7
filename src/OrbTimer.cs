/*
 * Refills orbs over real clock time, one per waitingTimeInSeconds, up to maxOrbs. The last refill
 * moment is kept as six OrbTime PlayerPrefs integers, so the wait continues while the game is
 * closed. Start saves the current time when orbs are short and no time exists, loads the fields
 * and starts UpdateClockText. Each second that coroutine shows the countdown, and once the wait is
 * exceeded it grants orbs through AddOrbsBasedOnTime and saves a new base time with
 * SetNewLastTime.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class OrbTimer : MonoBehaviour
{
    public int maxOrbs;
    /// <summary>
    /// Cached copy of the saved base time, used to compute elapsed seconds.
    /// </summary>
    int _year, _month, _day, _hour, _minute, _second;
    public Text _timerText;
    public int waitingTimeInSeconds = 900;   

    // Use this for initialization
    void Start ()
    {
        if (PlayerPrefs.GetInt("Orbs") < maxOrbs && !PlayerPrefs.HasKey("OrbTimeDay"))
        {
            SetNewLastTime(0);
        }

        _year = PlayerPrefs.GetInt("OrbTimeYear");
        _month = PlayerPrefs.GetInt("OrbTimeMonth");
        _day = PlayerPrefs.GetInt("OrbTimeDay");
        _hour = PlayerPrefs.GetInt("OrbTimeHour");
        _minute = PlayerPrefs.GetInt("OrbTimeMinute");
        _second = PlayerPrefs.GetInt("OrbTimeSecond");
        
        StartCoroutine(UpdateClockText());
	}

    void Update()
    {
    }

    IEnumerator UpdateClockText()
    {

        bool stopText = false;
        
        while (!stopText)
        {
            // At or above maxOrbs the timer text is hidden and no time is counted.
            if(PlayerPrefs.GetInt("Orbs") < maxOrbs)
            {
                if (_timerText != null)
                    _timerText.enabled = true;
                // Uses local time from DateTime.Now, matching the values SetNewLastTime saves.
                DateTime currentDate = System.DateTime.Now;
                DateTime oldDate = new DateTime(_year, _month, _day, _hour, _minute, _second);

                // Example with 900: after 130 seconds, 770 remain, so minutes is 770 / 60 = 12
                // and the seconds field is 770 % 60 = 50, shown as "12:50".
                int seconds = (int)(currentDate - oldDate).TotalSeconds;
                seconds = waitingTimeInSeconds - seconds;
                int minutes = seconds / 60;
                seconds %= 60;

                if (_timerText != null)
                {
                    // Pads single-digit seconds, so 65 seconds shows as 1:05.
                    if(seconds < 10)
                    {
                        _timerText.text = minutes + ":0" + seconds;
                    }
                    else
                    {
                        _timerText.text = minutes + ":" + seconds;
                    }
                    
                }

                seconds = (int)(currentDate - oldDate).TotalSeconds;
                // This branch does not yield, so the loop runs again at once in the same frame.
                if (seconds > waitingTimeInSeconds)
                {
                    AddOrbsBasedOnTime();
                    // Keeps partial progress: 2000 seconds at 900 per orb grants 2 orbs and leaves
                    // 200, so the next orb comes 700 seconds later.
                    int remainder = seconds % waitingTimeInSeconds;
                    SetNewLastTime(remainder);
                }
                else
                {
                    // The real-time wait keeps the clock ticking even when Time.timeScale is 0.
                    float pauseTime = Time.realtimeSinceStartup + 1f;
                    while (Time.realtimeSinceStartup < pauseTime)
                        yield return 0;
                }
            }
            else
            {
                if (_timerText != null)
                    _timerText.enabled = false;
                float pauseTime = Time.realtimeSinceStartup + 1f;
                while (Time.realtimeSinceStartup < pauseTime)
                    yield return 0;
            }
        }

    }

    void SetNewLastTime(int remainder)
    {
        DateTime newDate = System.DateTime.Now;
        // Backdating by the remainder makes that partial wait count toward the next orb.
        newDate = newDate.AddSeconds(-remainder);
        
        PlayerPrefs.SetInt("OrbTimeYear", newDate.Year);
        PlayerPrefs.SetInt("OrbTimeMonth", newDate.Month);
        PlayerPrefs.SetInt("OrbTimeDay", newDate.Day);
        PlayerPrefs.SetInt("OrbTimeHour", newDate.Hour);
        PlayerPrefs.SetInt("OrbTimeMinute", newDate.Minute);
        PlayerPrefs.SetInt("OrbTimeSecond", newDate.Second);

        Debug.Log("Time saved: " + newDate.ToString());
    }

    bool AddOrbsBasedOnTime()
    {
        DateTime dateTime = System.DateTime.Now;
        // Reloads the cached fields from PlayerPrefs before computing the elapsed time.
        _year = PlayerPrefs.GetInt("OrbTimeYear");
        _month = PlayerPrefs.GetInt("OrbTimeMonth");
        _day = PlayerPrefs.GetInt("OrbTimeDay");
        _hour = PlayerPrefs.GetInt("OrbTimeHour");
        _minute = PlayerPrefs.GetInt("OrbTimeMinute");
        _second = PlayerPrefs.GetInt("OrbTimeSecond");
        DateTime startTimeWhenPlayed = new DateTime(_year, _month, _day, _hour, _minute, _second);

        int secondsPassed = (int)(dateTime - startTimeWhenPlayed).TotalSeconds;
        int orbReceive = 0;

        Debug.Log(secondsPassed + " seconds have passed since last visit");
        if (secondsPassed > waitingTimeInSeconds)
        {
            // Integer division floors, so 1799 seconds at 900 per orb gives 1 orb.
            orbReceive = secondsPassed / waitingTimeInSeconds;
        }
        else
        {
            Debug.Log("Not enough time has passed to receive Orbs. Wait for " + waitingTimeInSeconds + " seconds");
            return false;
        }

        Debug.Log("you receive " + orbReceive + " Orbs");

        int orbsToSet = PlayerPrefs.GetInt("Orbs");
        // Any excess beyond maxOrbs is discarded.
        if (orbsToSet + orbReceive > maxOrbs)
        {
            PlayerPrefs.SetInt("Orbs", maxOrbs);
            
        }
        else
        {
            PlayerPrefs.SetInt("Orbs", orbsToSet + orbReceive);
        }
        return true;
    }
}
