/*
 * Checks the VIP subscription: an unpaid buy changes nothing, and a paid one sets isSubscription
 * and shows GetItem. A receipt kept by StoreStandIn restores the subscription after PlayerPrefs
 * are wiped.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class SubscriptionTests : GameTest
{
    [Fact]
    public void APaidSubscriptionShowsGetItemWhichGrantsTheDailyItems()
    {
        OpenMap();
        Click("VIP");
        Assert.Equal("$4.99", Text("SubscriptionPrice"));
        Click("BuyVIP");
        Assert.Equal("GetItem is hidden.\n", Host.Click("GetItem"));

        StoreStandIn.Paid = true;
        Click("BuyVIP");
        Assert.True(PlayerPrefsX.GetBool("isSubscription"));
        Assert.Equal("BuyVIP is hidden.\n", Host.Click("BuyVIP"));
        // GetItem grants 250 coins, five rainbow boosters and five extra-move starts, and posts a
        // notification.
        Click("GetItem");

        Assert.Equal("250", Text("Coins"));
        Assert.Equal(5, CoreData.instance.GetRainbowBreaker());
        Assert.Equal(5, CoreData.instance.GetBeginFiveMoves());
        Assert.Contains("Notification: Free Item ! | Subscript item ready!", log.ToString());
        // SubscriptionTimer holds a DateTime.ToBinary string. The next grant is due at the coming
        // midnight, or up to one minute before it.
        DateTime stop = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("SubscriptionTimer")));
        Assert.InRange(stop, DateTime.Today.AddDays(1).AddMinutes(-1), DateTime.Today.AddDays(1));
    }

    [Fact]
    public void TheSubscriptionIsReadFromTheStoreReceiptAtTheNextStart()
    {
        OpenMap();
        StoreStandIn.Paid = true;
        Click("VIP");
        Click("BuyVIP");
        Host.Quit();
        // Deleting PlayerPrefs leaves the store receipt, so the flag must be read back from it.
        File.Delete(PlayerPrefs.path);

        OpenMap();

        Assert.True(PlayerPrefsX.GetBool("isSubscription"));
        Click("VIP");
        Click("GetItem");
    }
}
