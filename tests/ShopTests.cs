/*
 * Checks coin and pack purchases against StoreStandIn: unpaid buys fail without granting anything,
 * paid buys credit coins, and a pack bought in the play scene also adds boosters.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests : GameTest
{
    [Fact]
    public void UnpaidGrantsNothingAndPaidGrantsTheCoins()
    {
        OpenMap();
        // The third coin offer's price appears on two labels, cost3 and Price3.
        Assert.Equal("250", Text("coin3"));
        Assert.Equal("$3.99", Text("cost3"));
        Assert.Equal("$3.99", Text("Price3"));

        Click("BuyHc3");
        Assert.Equal("0", Text("Coins"));
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'coins3'", log.ToString());
        // A failed purchase leaves no waiting indicator on screen.
        Assert.DoesNotContain("Waiting", Host.Show());

        StoreStandIn.Paid = true;
        Click("BuyHc3");
        Assert.Equal("250", Text("Coins"));
    }

    [Fact]
    public void APackGrantsItsCoinsAndBoostersInThePlayScene()
    {
        OpenPlay();
        StoreStandIn.Paid = true;
        // Pack buttons stay hidden until More Offer is opened, and its label then reads Hide
        // Offer.
        Assert.Equal("BuyPack3 is hidden.\n", Host.Click("BuyPack3"));
        Click("MoreOffer");
        Assert.Equal("Hide Offer", Text("MoreOffer"));

        Click("BuyPack3");

        Assert.Equal("250", Text("CoinPlay"));
        Assert.Equal("3", Text("SingleBreaker"));
        Assert.Equal("3", Text("OvenBreaker"));
        // The pack grants 250 coins, three of each booster checked, and 3 begin bombs.
        Assert.Equal(3, CoreData.instance.GetBeginBombBreaker());
        Click("MoreOffer");
        Assert.Equal("More Offer", Text("MoreOffer"));
    }
}
