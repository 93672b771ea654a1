/*
 * Builds each scene in code when Engine.Load runs its registered builder. Every new GameObject
 * joins the scene being loaded, and the builders set the scripts' public fields and add button
 * listeners by hand. Obj, Label and Btn make plain, text and button objects, and the scene
 * builders combine them with the game's scripts. Pipe builds the two pipe templates and takes them
 * out of the scene, so they only appear as copies.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The four scenes that PlayScript names, built with the objects and wiring that their scripts'
/// public fields expect. There is no art: a sprite is only its name.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Each key must be the exact name a script passes to SceneManager.LoadScene, which rejects
        // any name not registered here.
        Engine.scenes["MainMenu"] = MainMenu;
        Engine.scenes["SampleScene"] = SampleScene;
        Engine.scenes["Shop"] = Shop;
        Engine.scenes["BurdPack"] = BurdPack;
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var o = new GameObject(name);
        if (parent != null)
        {
            o.transform.parent = parent.transform;
        }
        // x and y are relative to the parent when there is one; a root object starts at the origin
        // unless they are given.
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    static Text Label(string name, GameObject parent = null, string text = "")
    {
        var label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Btn(string name, GameObject parent, params Action[] calls)
    {
        var button = Obj(name, parent).AddComponent<Button>();
        foreach (var call in calls)
        {
            // Listeners fire in the order given here.
            button.onClick.AddListener(call);
        }
        return button;
    }

    static void MainMenuButton(GameObject parent = null)
    {
        var button = Btn("MainMenu", parent);
        // The PlayScript is added to the button's own object, so each scene with this button
        // carries its own.
        button.onClick.AddListener(button.gameObject.AddComponent<PlayScript>().mainMenu);
    }

    static void DisplayCoin()
    {
        var total = Label("Coins");
        total.gameObject.AddComponent<DisplayCoin>().TotalCoin = total;
    }

    static void MainMenu()
    {
        var menu = Obj("Menu");
        var play = menu.AddComponent<PlayScript>();
        menu.AddComponent<MainMenuScript>().TotalCoinText = Label("TotalCoin", menu);
        // All four menu buttons call the one PlayScript on the Menu object.
        Btn("Play", menu, play.PlayGame);
        Btn("Shop", menu, play.Shop);
        Btn("BurdPack", menu, play.BurdPack);
        Btn("Quit", menu, play.quitGame);
    }

    static void Shop()
    {
        var shop = Obj("ShopManager");
        var manager = shop.AddComponent<ShopManager>();
        var purchases = shop.AddComponent<PurchaseManager>();
        // The item, panel and purchase-button arrays share indexes: 0 is HawkWings and 1 is
        // FatBoy, the number passed to Purchased.
        manager.shopItemSO = new[]
        {
            Item("HawkWings", "Stronger wings: every flap lifts you higher.", 600),
            Item("FatBoy", "Hold Right Shift to drop like a stone.", 400)
        };
        var panels = manager.shopPanels = new[] { Panel("HawkWings", shop), Panel("FatBoy", shop) };
        manager.purchaseButton = new[]
        {
            purchases.HawkWingButton = Buy(panels[0], "BuyHawkWings", () => manager.Purchased(0), purchases.HawkWings),
            purchases.FatBoyButton = Buy(panels[1], "BuyFatBoy", () => manager.Purchased(1), purchases.FatBoy)
        };
        DisplayCoin();
        MainMenuButton();
    }

    static ShopItemSO Item(string name, string description, int price)
    {
        return new ShopItemSO { itemName = name, description = description, price = price, buy = "BUY!" };
    }

    static ShopTemplate Panel(string item, GameObject parent)
    {
        var panel = Obj(item + "Panel", parent).AddComponent<ShopTemplate>();
        panel.itemName = Label(item + "Name", panel.gameObject);
        panel.description = Label(item + "Description", panel.gameObject);
        panel.price = Label(item + "Price", panel.gameObject);
        return panel;
    }

    // The buy button carries the panel's buy label.
    static Button Buy(ShopTemplate panel, string name, params Action[] calls)
    {
        var button = Btn(name, panel.gameObject, calls);
        // The Text sits on the button's own object, so the panel's buy label and the button share
        // one object.
        panel.buy = button.gameObject.AddComponent<Text>();
        return button;
    }

    static void BurdPack()
    {
        var inventory = Obj("Inventory").AddComponent<InvtryScript>();
        inventory.HawkWing = Obj("HawkWing", inventory.gameObject);
        var hawkWing = inventory.HawkWing.AddComponent<HawkWingInvt>();
        hawkWing.ActivateButton = Btn("HawkWingActivate", inventory.HawkWing, hawkWing.HawkWingActivate);
        hawkWing.DeactivateBtn = Btn("HawkWingDeactivate", inventory.HawkWing, hawkWing.HawkWingDAct);
        // InvtryItems keeps the FatBoy item's pair of buttons in step with the saved flags.
        inventory.FatBoy = Obj("FatBoy", inventory.gameObject);
        var fatBoy = inventory.FatBoy.AddComponent<FatBoyInvt>();
        var items = inventory.FatBoy.AddComponent<InvtryItems>();
        // Both scripts get the same two buttons through the chained assignment.
        items.ActivateButton = fatBoy.ActivateButton = Btn("FatBoyActivate", inventory.FatBoy, fatBoy.FatBoyActivate);
        items.DeactivateBtn = fatBoy.DeactivateBtn = Btn("FatBoyDeactivate", inventory.FatBoy, fatBoy.FatBoyDAct);
        DisplayCoin();
        MainMenuButton();
    }

    static void SampleScene()
    {
        var logic = Obj("Logic").AddComponent<LogicScript>();
        // The tag lets a lookup by tag find this object, which FindGameObjectWithTag only does
        // while it is active.
        logic.gameObject.tag = "Logic";
        logic.audioSrc = logic.gameObject.AddComponent<AudioSource>();
        logic.scoreText = Label("Score", null, "0");
        logic.coinText = Label("Coins", null, "0");
        logic.highestScoreText = Label("Best");
        logic.gameOverScreen = Obj("GameOver");
        Btn("Restart", logic.gameOverScreen, logic.restartGame);
        MainMenuButton(logic.gameOverScreen);
        // Hidden last, after its buttons are built; while hidden, clicking Restart or MainMenu is
        // reported as hidden.
        logic.gameOverScreen.SetActive(false);

        var bird = Obj("Bird");
        var jump = bird.AddComponent<Jump>();
        jump.myRigidbody = bird.AddComponent<Rigidbody2D>();
        bird.AddComponent<BoxCollider2D>();
        jump.animator = bird.AddComponent<Animator>();
        jump.Mass = Obj("Mass", bird);
        jump.Mass.SetActive(false);
        var character = bird.AddComponent<BurdCharacter>();
        character.character = bird.AddComponent<SpriteRenderer>();
        character.animator = jump.animator;
        // Sprites are only named objects, so Look shows a renderer's sprite by this name.
        character.Burd = new Sprite { name = "Burd" };
        character.HawkWings = new Sprite { name = "HawkWings" };

        // Far enough right that a pipe takes about four seconds to reach the bird.
        var spawner = Obj("PipeSpawner", null, 20).AddComponent<PipeSpawner>();
        spawner.gameObject.tag = "PipeSpawner";
        spawner.burd = jump.myRigidbody;
        spawner.backgroundMusic = spawner.gameObject.AddComponent<AudioSource>();
        spawner.cDtext = Label("Countdown", null, "3");
        spawner.TextCountDown = spawner.cDtext.gameObject;
        spawner.PipeMoveSpeed = 5;
        spawner.spawnrate = 2;
        spawner.heightoffset = 4;
        // Each pipe template is detached from the scene, so no frame updates or collides it; only
        // copies made by Instantiate play.
        spawner.Pipe = Pipe("Pipe", false);
        spawner.BonusPipe = Pipe("BonusPipe", true);
    }

    // Solid boxes above and below a gap 5 high; the gap's trigger scores, and a bonus pipe's coin
    // fills the gap, so that a bird flying through takes it.
    static GameObject Pipe(string name, bool coin)
    {
        var pipe = Obj(name);
        pipe.AddComponent<PIPES>();
        // Top spans y 2.5 to 12.5 and Bottom -12.5 to -2.5, leaving the 5-high gap from -2.5 to
        // 2.5 that the Gap trigger fills.
        Box(Obj("Top", pipe, 0, 7.5f), 2, 10, false);
        Box(Obj("Bottom", pipe, 0, -7.5f), 2, 10, false);
        Box(Obj("Gap", pipe), 2, 5, true).gameObject.AddComponent<Pipetrigger>();
        if (coin)
        {
            // The coin trigger is 1 wide and as tall as the gap, centred in it.
            var trigger = Box(Obj("Coin", pipe), 1, 5, true).gameObject.AddComponent<CoinTrigger>();
            trigger.audioSrc = trigger.gameObject.AddComponent<AudioSource>();
            // With a length of 0.5 s, a PlayClipAtPoint of this clip keeps its sound object for
            // about that long.
            trigger.audioSrc.clip = new AudioClip { name = "Coin", length = 0.5f };
        }
        return Engine.Prefab(pipe);
    }

    static BoxCollider2D Box(GameObject o, float width, float height, bool trigger)
    {
        // Boxes overlap when their centres are closer than half the sum of their sizes on both
        // axes, so a 2-wide pipe box touches the bird's default 1-wide box within 1.5 units
        // horizontally.
        var box = o.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }
}
