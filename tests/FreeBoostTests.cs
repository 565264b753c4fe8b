/*
 * Checks the free booster won by watching an ad in the play scene: exactly one of the five booster
 * counts becomes 1, and the popup's sprite and counter label match it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FreeBoostTests : GameTest
{
    [Fact]
    public void WatchingTheAdAddsExactlyOneBoosterAndShowsItsSprite()
    {
        OpenPlay();
        Assert.DoesNotContain("BoostPanel", Host.Show());

        Click("WatchAd");

        CoreData data = CoreData.instance;
        int[] counts = { data.GetSingleBreaker(), data.GetColumnBreaker(), data.GetRowBreaker(), data.GetRainbowBreaker(), data.GetOvenBreaker() };
        // The index of the count that became 1 picks both the expected sprite name and the label,
        // from arrays in the same order as counts.
        int won = Array.IndexOf(counts, 1);
        Assert.Single(counts, c => c != 0);
        Assert.Equal(new[] { "single", "column", "row", "rainbow", "oven" }[won], Find<Image>("BoostImage").sprite.name);
        Assert.Equal("1", Text(new[] { "SingleBreaker", "ColumnBreaker", "RowBreaker", "RainbowBreaker", "OvenBreaker" }[won]));
        // The ad button hides after one use.
        Assert.Equal("WatchAd is hidden.\n", Host.Click("WatchAd"));

        Click("CloseFreeBoost");
        Assert.DoesNotContain("FreeBoostPopup", Host.Show());
    }
}
