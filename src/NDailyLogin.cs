/*
 * Runs a five-day login reward kept in PlayerPrefs: "dayLogin" holds the day, and "ClaimTimeOut"
 * holds a two-day deadline whose lapse resets it to day 1. If NTimerCounter is still running on
 * start, today's reward is already taken, so the popup hides, a countdown notice shows and the
 * timer's expiry reopens the popup. Claim stamps the current NDayLogin tile, advances the saved
 * day and starts a 24-hour timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class NDailyLogin : MonoBehaviour
{
    public Image currentImage;
    public Text t_amount;
    public NTimerCounter timerCounter;
    public NPopup popup;
    public Button button;
    public Text notic;
    public bool isShowNotic;
    public List<NDailyLoginData> dayLoginDataList = new List<NDailyLoginData>();
    public List<NDayLogin> dayLoginList = new List<NDayLogin>();
    public int currentDay = 1;
    public DateTime nextDay = new DateTime();
    /// <summary>
    /// Set in Awake so NDayLogin tiles can push the current reward back through SetCurrentDay.
    /// </summary>
    public static NDailyLogin Instance;

    private void Awake()
    {
        Instance = this;
        // Runs before Start, so a reset of "dayLogin" here is what Start then reads.
        ClaimTimeOut();
    }

    private void Start()
    {
        currentDay = PlayerPrefs.GetInt("dayLogin", 1);
        if (!timerCounter.CheckTimerRun())
        {
            ShowPopup();
        }
        else
        {
            ShowNotic();
            HidePopup();
            timerCounter.callBack = ShowPopup;
        }
    }

    public void SetCurrentDay(Sprite sprite, int amount)
    {
        t_amount.text = " x " + amount;
        currentImage.sprite = sprite;
        currentImage.SetNativeSize();
    }

    public void CreateData()
    {
    }

    private void AddDataToList(int amount)
    {
        var data = new NDailyLoginData();
        data.amount = amount;
        dayLoginDataList.Add(data);
    }

    public void CreateDailyLogin()
    {
        for (int i = 0; i < dayLoginDataList.Count; i++)
        {
            
        }
    }

    public void CheckClaim()
    {
        dayLoginList.ForEach(i =>
        {
            i.CheckClaim();
        }
        );
    }

    private void ClaimTimeOut()
    {
        // A missing key gives 0, a DateTime at tick zero, so a first launch counts as a passed
        // deadline and resets to day 1.
        var binary = Convert.ToInt64(PlayerPrefs.GetString("ClaimTimeOut", "0"));
        var timeOut = DateTime.FromBinary(binary);
        var ticksLeft = timeOut.Ticks - DateTime.Now.Ticks;

        if (ticksLeft < 0)
        {
            currentDay = 1;
            PlayerPrefs.SetInt("dayLogin", 1);
        }
    }

    public void Claim()
    {
        DateTime deadline = DateTime.Now.AddDays(2);
        PlayerPrefs.SetString("ClaimTimeOut", deadline.ToBinary().ToString());

        // 1440 minutes is 24 hours; on expiry the timer calls ShowPopup again.
        timerCounter.StartTimer(1440, ShowPopup, string.Empty);

        if(currentDay >= 5)
        {
            currentDay = 5;
        }

        // Needs at least currentDay tiles in dayLoginList. Example: on day 5 the tile at index 4
        // is claimed, the day rises to 6 and is clamped back to 5, so day 5 repeats.
        dayLoginList[currentDay-1].Claim();

        currentDay ++;
        if(currentDay >= 5) { currentDay = 5; }
        PlayerPrefs.SetInt("dayLogin", currentDay);

        button.interactable = false;
        ShowNotic();
    }

    public void ShowPopup()
    {
        print("Show Popup");
        HideNotic();

        button.interactable = true;
        popup.Show();
        // Lets every tile restyle against the saved day, which moves the Today mark after a claim.
        CheckClaim();
    }

    private void ResetTimer()
    {
        if (currentDay > dayLoginDataList.Count)
        {
            PlayerPrefs.SetInt("dayLogin", 1);
            currentDay = 1;
            CheckClaim();
        }
    }

    public void ShowNotic() => isShowNotic = true;
    public void HideNotic() => isShowNotic = false;

    public void HidePopup()
    {
        button.interactable = false;
        ShowNotic();
        popup.Hide();
    }

    private void Update()
    {
        if (isShowNotic)
        {
            // Rebuilt every frame so the text follows the timer string as it counts down.
            notic.text = "Return in " + timerCounter.timer + " to claim your reward";
        }
        else
        {
            notic.text = string.Empty;
        }
    }

}

public class NDailyLoginData
{
    public int amount;
}
