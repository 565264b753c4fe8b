/*
 * Drives the daily login reward through the map scene: claiming day one, the countdown to the next
 * claim, and the streak reaching its cap or resetting. Times are kept in PlayerPrefs as
 * DateTime.ToBinary strings.
 */
using System;
using UnityEngine;
using Xunit;

public class DailyLoginTests : GameTest
{
    /// <summary>
    /// Writes a time as the tests store ClaimTimeOut and DailyLoginTimer: the 64-bit binary form of
    /// a DateTime, as decimal text.
    /// </summary>
    static string Binary(DateTime time) => time.ToBinary().ToString();

    [Fact]
    public void AClaimCreditsTheCoinsAndStartsTheDayTimer()
    {
        OpenMap();
        Assert.Equal("Today", Find<NDayLogin>("Day1").dayText.text);
        Assert.Equal(" x 25", Text("TodayAmount"));

        Click("Claim");
        Host.Wait(3);

        Assert.Equal("25", Text("Coins"));
        Assert.Equal(2, PlayerPrefs.GetInt("dayLogin"));
        Assert.Equal("Claim is not interactable.\n", Host.Click("Claim"));
        // The three waited seconds leave 23:59:57. Only the prefix is checked, which leaves room
        // for the real clock moving on.
        Assert.StartsWith("Return in 23:59:5", Text("Notice"));

        Host.Quit();
        OpenMap();
        // After a restart the claim is remembered, so the popup stays closed while the countdown
        // goes on.
        Assert.DoesNotContain("DailyLoginPopup", Host.Show());
        Assert.StartsWith("Return in 23:59:5", Text("Notice"));
    }

    [Fact]
    public void TheTimeSpentInTheBackgroundCountsOnce()
    {
        OpenMap();
        Click("Claim");
        // Counted once, 2.5 seconds leave 23:59:57.5, shown as 23:59:57. Counted twice, the notice
        // would read 23:59:55.
        Engine.Background(2.5);
        Engine.Frame(0);
        Assert.Equal("Return in 23:59:57 to claim your reward", Text("Notice"));
    }

    [Fact]
    public void TheStreakStaysAtDayFiveAndResetsOnceTheDeadlinePassed()
    {
        // Day five, with the deadline still ahead and the day timer just expired, makes a claim
        // due and keeps the streak, so the reward is the day-five 200.
        PlayerPrefs.SetInt("dayLogin", 5);
        PlayerPrefs.SetString("ClaimTimeOut", Binary(DateTime.Now.AddDays(1)));
        PlayerPrefs.SetString("DailyLoginTimer", Binary(DateTime.Now.AddSeconds(-1)));
        OpenMap();
        Assert.Equal(" x 200", Text("TodayAmount"));
        Click("Claim");
        // Claiming on day five leaves the counter at five rather than moving it to six.
        Assert.Equal(5, PlayerPrefs.GetInt("dayLogin"));

        Host.Quit();
        // Once the claim deadline has also passed, the next start resets the streak to day one and
        // its 25 coins.
        PlayerPrefs.SetString("ClaimTimeOut", Binary(DateTime.Now.AddSeconds(-1)));
        PlayerPrefs.SetString("DailyLoginTimer", Binary(DateTime.Now.AddSeconds(-1)));
        OpenMap();
        Assert.Equal(1, PlayerPrefs.GetInt("dayLogin"));
        Assert.Equal(" x 25", Text("TodayAmount"));
        Assert.Equal("Today", Find<NDayLogin>("Day1").dayText.text);
    }
}
