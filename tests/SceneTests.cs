/*
 * Checks that the menu's Play button leads to the map, with zero coins, the daily login popup
 * open, Level 1 on offer and the VIP purchase button hidden.
 */
using Xunit;

public class SceneTests : GameTest
{
    [Fact]
    public void PlayInTheMenuBringsUpTheMap()
    {
        Host.Launch();
        Assert.Contains("Play: \"Play\" [button]", Host.Show());
        Assert.Equal("There is no button named Nothing.\n", Host.Click("Nothing"));

        Click("Play");

        string map = Host.Show();
        Assert.DoesNotContain("Play: \"Play\"", map);
        Assert.Contains("Coins: \"0\"", map);
        Assert.Contains("DailyLoginPopup", map);
        Assert.Contains("Level: \"Level 1\" [button]", map);
        Assert.Equal("BuyVIP is hidden.\n", Host.Click("BuyVIP"));
    }
}
