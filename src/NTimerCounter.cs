/*
 * Counts down to a stop time kept in PlayerPrefs under keyTimer as a DateTime binary string, so a
 * countdown survives restarts. CheckTimerRun reloads the remaining seconds or, if the time has
 * passed, times out. Update then subtracts frame time and formats what is left into timer, while
 * the pause and focus handlers subtract time spent away. When the count reaches zero the stored
 * callback fires once and is cleared.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class NTimerCounter : MonoBehaviour
{
    [NonSerialized]
    public string timer;
    private DateTime timeNow;
    private DateTime nextStopTime;
    private TimeSpan timeLeftSpan;

    private DateTime savedStopTime;
    private double f_timeLeft = 0;

    public Action callBack = null;
    bool isTimeStop = false;

    public string keyTimer = string.Empty;

    string format = "#00:00:00";
    public bool isTimeOut = true;// true = timed out, false = timer still running

    private void Awake()
    {
        // With nothing loaded f_timeLeft is 0, so this first Update times out and sets isTimeOut
        // before the saved time is read.
        Update();
        CheckTimerRun();
    }

    public bool CheckTimerRun()
    {
        // A missing key gives 0, a tick-zero DateTime far in the past, so it reports no running
        // timer.
        var binary = Convert.ToInt64(PlayerPrefs.GetString(keyTimer, "0"));
        savedStopTime = DateTime.FromBinary(binary);
        nextStopTime = savedStopTime;

        var ticksLeft = savedStopTime.Ticks - DateTime.Now.Ticks;

        if (ticksLeft > 0)
        {
            StartOldTimer();
            return true;
        }
        else
        {
            TimeOut();
            return false;
        }
    }

    public void StartOldTimer()
    {
        timeNow = DateTime.Now;
        timeLeftSpan = savedStopTime - timeNow;
        f_timeLeft = timeLeftSpan.TotalSeconds;
    }

    private void Update()
    {
        TimeLeft();
    }

    private void TimeLeft()
    {
        if (isTimeStop)
            return;

        // Runs every frame once at zero, but the callback is cleared after its first call, so it
        // fires once per timer.
        if (f_timeLeft <= 0)
        {
            TimeOut();
        }
        else
        {
            isTimeOut = false;
            // Frame time alone does not track time away from the app; the pause and focus handlers
            // below correct for that.
            f_timeLeft -= Time.deltaTime;
            timer = NTime.FloatToTime((float)f_timeLeft, format);
        }
    }

    private void OnApplicationPause(bool isGamePause)
    {
        if (isGamePause)
        {
            timeNow = DateTime.Now;
        }
        else
        {
            // Removes the time spent in the background, and marks it taken so the focus handler
            // does not remove it again.
            f_timeLeft -= ((DateTime.Now - timeNow).TotalSeconds);
            timeNow = DateTime.Now;
        }
    }

    private void OnApplicationFocus(bool hasFocus)
    {
        if (!hasFocus)
        {
            timeNow = DateTime.Now;
        }
        else
        {
            // Removes the time spent unfocused that the pause handler has not already removed.
            f_timeLeft -= ((DateTime.Now - timeNow).TotalSeconds);
            timeNow = DateTime.Now;
        }
    }

    private void OnApplicationQuit()
    {
        if(nextStopTime.ToBinary() != 0)
        {
            // Re-saves the current stop time; a zero binary, meaning no stop time was ever set,
            // leaves the key untouched.
            PlayerPrefs.SetString(keyTimer, nextStopTime.ToBinary().ToString());
        }
    }

    public void StartTimer(int min, Action callback = null, string format = "")
    {
        if (format != string.Empty)
        {
            this.format = format;
        }

        // Replaces any earlier callback, and a null argument clears it.
        this.callBack = callback;
        timeNow = DateTime.Now;
        nextStopTime = timeNow.AddMinutes(min);
        PlayerPrefs.SetString(keyTimer, nextStopTime.ToBinary().ToString());
        print("Save time " + nextStopTime);
        timeLeftSpan = nextStopTime - timeNow;
        f_timeLeft = timeLeftSpan.TotalSeconds;
    }

    public void StartTimerSeconds(int seconds, Action callback = null, string format = "")
    {
        if (format != string.Empty)
        {
            this.format = format;
        }
        this.callBack = callback;
        timeNow = DateTime.Now;
        nextStopTime = timeNow.AddSeconds(seconds);
        PlayerPrefs.SetString(keyTimer, nextStopTime.ToBinary().ToString());
        print("Save time " + nextStopTime);
        timeLeftSpan = nextStopTime - timeNow;
        f_timeLeft = timeLeftSpan.TotalSeconds;
    }

    /// <summary>
    /// Unlike the other two start methods, this one leaves callBack as it was.
    /// </summary>
    public void StartTimer(int min)
    {
        if (format != string.Empty)
        {
            this.format = format;
        }

        timeNow = DateTime.Now;
        nextStopTime = timeNow.AddMinutes(min);
        PlayerPrefs.SetString(keyTimer, nextStopTime.ToBinary().ToString());
        print("Save time " + nextStopTime);
        timeLeftSpan = nextStopTime - timeNow;
        f_timeLeft = timeLeftSpan.TotalSeconds;
    }

    public void TimeOut()
    {
        if(callBack != null)
        {
            callBack();
            callBack = null;
        }

        isTimeOut = true;
    }

    public void StopTime()
    {
        isTimeStop = true;
    }

    public void ResumeTime()
    {
        isTimeStop = false;
    }
}
