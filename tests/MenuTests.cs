/*
 * Tests for the main menu, shop and inventory, driven through the GameTest helpers: each test
 * clears and seeds PlayerPrefs with Begin, issues text commands with Do, then checks UI text,
 * visibility and saved ints. PlayerPrefs carry ownership, activation and coin totals from one
 * scene to the next, so a flag saved in the shop or inventory is what a later scene reads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuShowsTheTotalAndOpensEachScene()
    {
        Begin(("TotalCoin", 42));
        Assert.Equal("42", Get<Text>("TotalCoin").text);
        foreach (var (button, scene) in new[] { ("Play", "SampleScene"), ("Shop", "Shop"), ("BurdPack", "BurdPack") })
        {
            // Each click leaves the main menu, so the game is restarted before the next button;
            // only Game.Start runs here, so the seeded total stays saved.
            Game.Start();
            Do("click " + button);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
        Game.Start();
        Do("click Quit");
        // The Quit button is checked by Application.isPlaying turning false.
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void ShopSellsForTheSavedTotal()
    {
        Begin();
        Do("click Shop");
        Assert.Equal("HawkWings", Get<Text>("HawkWingsName").text);
        Assert.Equal("600", Get<Text>("HawkWingsPrice").text);
        // With nothing saved the total is 0, below the price of 600, so the button reads as broke
        // until 1000 coins are added.
        Assert.Equal("YOU ARE BROKE!", Get<Text>("BuyHawkWings").text);
        Do("menu Add 1000 coins");
        Assert.Equal("BUY!", Get<Text>("BuyHawkWings").text);
        Do("click BuyHawkWings");
        // 1000 coins minus the 600 price leaves 400, both saved and shown.
        Assert.Equal(400, Saved("TotalCoin"));
        Assert.Equal("400", Get<Text>("Coins").text);
        Assert.Equal(1, Saved("PurchasedHawkWings"));
        Assert.False(Shown("BuyHawkWings"));
        // Reopening the shop reads the saved purchase flag again, so the buy button stays hidden.
        Do("click MainMenu", "click Shop");
        Assert.False(Shown("BuyHawkWings"));
    }

    [Fact]
    public void ShopRules()
    {
        Begin();
        Do("click Shop");
        // Game.Run is called directly because a click on a button that can't be used returns this
        // message instead of the empty string Do expects.
        Assert.Equal("BuyHawkWings is not interactable", Game.Run("click BuyHawkWings"));
        Assert.Equal(0, Saved("PurchasedHawkWings"));

        // A price equal to the total is affordable.
        PlayerPrefs.SetInt("TotalCoin", 400);
        // The short wait comes before the click, so the shop sees the total of 400 that was
        // written straight to PlayerPrefs.
        Do("wait 0.05", "click BuyFatBoy");
        Assert.Equal(0, Saved("TotalCoin"));
        Assert.Equal(1, Saved("PurchasedFatBoy"));

        // FlapStrength is held at 15 while HawkWings is not owned.
        PlayerPrefs.SetInt("FlapStrength", 25);
        Do("wait 0.05");
        Assert.Equal(15, Saved("FlapStrength"));
    }

    [Fact]
    public void InventoryTogglesOwnedItems()
    {
        Begin(("PurchasedHawkWings", 1));
        // The wait comes before checking which owned items the inventory shows.
        Do("click BurdPack", "wait 0.1");
        Assert.True(Shown("HawkWing"));
        Assert.False(Shown("FatBoy"));
        Do("click HawkWingActivate");
        // Activating saves the flag and raises FlapStrength from 15 to 25; deactivating puts both
        // back.
        Assert.Equal((1, 25), (Saved("HawkWingActive"), Saved("FlapStrength")));
        Assert.True(Shown("HawkWingDeactivate"));
        Assert.False(Shown("HawkWingActivate"));
        Do("click HawkWingDeactivate");
        Assert.Equal((0, 15), (Saved("HawkWingActive"), Saved("FlapStrength")));

        // InvtryItems on the FatBoy item keeps both saved flags as they were clicked.
        PlayerPrefs.SetInt("PurchasedFatBoy", 1);
        // HawkWings is activated again, so both items' flags can be checked together.
        Do("click HawkWingActivate", "wait 0.1", "click FatBoyActivate", "wait 0.1");
        Assert.Equal((1, 25, 1), (Saved("HawkWingActive"), Saved("FlapStrength"), Saved("FatBoyActive")));
        Assert.True(Shown("FatBoyDeactivate"));
        Do("click FatBoyDeactivate", "wait 0.1");
        Assert.Equal(0, Saved("FatBoyActive"));
        Assert.True(Shown("FatBoyActivate"));
    }

    [Fact]
    public void EditorActions()
    {
        Begin(("PurchasedHawkWings", 1), ("PurchasedFatBoy", 1));
        Do("click Shop", "menu Add 1000 coins");
        // Starting from an empty save, adding 1000 coins gives exactly 1000.
        Assert.Equal(1000, Saved("TotalCoin"));
        Do("menu Reset Coin Value");
        Assert.Equal(0, Saved("TotalCoin"));
        Do("menu Disable HawkWing", "menu Disable FatBoy");
        Assert.Equal((0, 0), (Saved("PurchasedHawkWings"), Saved("PurchasedFatBoy")));
        Assert.True(Shown("BuyHawkWings"));
        Assert.True(Shown("BuyFatBoy"));
    }
}
