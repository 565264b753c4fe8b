/*
 * Builds the three scenes in code: Register maps each scene name to a builder method, and loading
 * that name runs it. Every builder makes its root inactive through Root, adds children and
 * components and sets their fields, and only then activates the root, so the components find their
 * references already set when they wake. The map and play scenes each build their own managers and
 * shop through Managers and Shop, and the helpers at the end make the objects, labels, pictures
 * and buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolmetorCore;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The Menu, Map and Play scenes as their scene files would hold them: objects, components,
// inspector values and buttons wired to the public methods. Each is built inactive, then activated.
public static class Scenes
{
    public static void Register()
    {
        // These keys are the names that LoadScene and each SceneTransition.sceneName use: "Menu"
        // at launch, "Map" from the menu and "Play" from the map.
        SceneManager.scenes["Menu"] = Menu;
        SceneManager.scenes["Map"] = Map;
        SceneManager.scenes["Play"] = Play;
    }

    static void Menu()
    {
        GameObject root = Root("Menu");
        Button play = Press(root, "Play", "Play");
        // MenuScene and the SceneTransition share the Play button; only PlayButtonClick is wired
        // to the click, and the transition just carries the target "Map".
        MenuScene menu = play.gameObject.AddComponent<MenuScene>();
        play.gameObject.AddComponent<SceneTransition>().sceneName = "Map";
        play.onClick.AddListener(menu.PlayButtonClick);
        root.SetActive(true);
    }

    static void Map()
    {
        GameObject root = Root("Map");
        // AdmobSetting is a second root, not a child of Map, and it is activated last, after the
        // map's own objects.
        GameObject admob = Root("AdmobSetting");
        Managers(root);
        Camera camera = Child(root, "Main Camera").AddComponent<Camera>();
        // NCameraScreen gets the camera on its own object; the play scene's camera has none.
        camera.gameObject.AddComponent<NCameraScreen>().Camera = camera;
        Text coins = Label(root, "Coins", string.Empty);
        coins.transform.localPosition = new Vector3(-200, 880, 0);
        // The coin label starts empty and MapScene fills it from the saved coins at Start.
        root.AddComponent<MapScene>().coinAmountLabel = coins;
        // The map has no in-play coin label, so the shop gets null here; the play scene passes its
        // CoinPlay label instead.
        Shop(root, null);

        GameObject scroll = Child(root, "ScrollView");
        Child(scroll, "Viewport").AddComponent<R_UIScrollViewport>();
        R_UIScrollContent content = Child(scroll, "Content").AddComponent<R_UIScrollContent>();
        // Three map parts of 720 by 500 are added to content.images in order, MapPart1 to
        // MapPart3.
        for (int i = 1; i <= 3; i++)
        {
            RawImage image = Child(content.gameObject, "MapPart" + i).AddComponent<RawImage>();
            image.rectTransform.sizeDelta = new Vector2(720, 500);
            content.images.Add(image);
        }

        // The map's coin label is the target given to every daily tile's flying coin.
        DailyLogin(root, coins.gameObject);
        Subscription(root);
        Toggles(root);
        Music(root);

        AdmobSetting ads = admob.AddComponent<AdmobSetting>();
        ads.interstitial_Android = "map-interstitial-android";
        ads.interstitial_IOS = "map-interstitial-ios";
        ads.int_Android = "game-over-interstitial-android";
        ads.int_IOS = "game-over-interstitial-ios";

        // Unlike the menu's Play button, this button wires PerformTransition itself, so a click
        // goes to the play scene.
        Button level = Press(root, "Level", "Level 1");
        SceneTransition toPlay = level.gameObject.AddComponent<SceneTransition>();
        toPlay.sceneName = "Play";
        level.onClick.AddListener(toPlay.PerformTransition);
        root.SetActive(true);
        admob.SetActive(true);
    }

    static void Play()
    {
        GameObject root = Root("Play");
        Managers(root);
        Child(root, "Main Camera").AddComponent<Camera>();
        root.AddComponent<NAdADSManager>();

        // The five booster labels start empty; Booster.Start fills them from CoreData, which
        // Managers added above.
        Booster booster = Child(root, "Boosters").AddComponent<Booster>();
        booster.singleBreakerText = Label(booster.gameObject, "SingleBreaker", string.Empty);
        booster.rowBreakerText = Label(booster.gameObject, "RowBreaker", string.Empty);
        booster.columnBreakerText = Label(booster.gameObject, "ColumnBreaker", string.Empty);
        booster.rainbowBreakerText = Label(booster.gameObject, "RainbowBreaker", string.Empty);
        booster.ovenBreakerText = Label(booster.gameObject, "OvenBreaker", string.Empty);

        NFreeboost freeBoost = Child(root, "FreeBoost").AddComponent<NFreeboost>();
        // The popup is built inactive, so it and everything inside it stay hidden until it is
        // shown.
        GameObject popup = Child(freeBoost.gameObject, "FreeBoostPopup", false);
        freeBoost.freeBoostPopup = popup.AddComponent<NPopup>();
        freeBoost.boostPanel = Child(popup, "BoostPanel");
        freeBoost.boostImage = Child(freeBoost.boostPanel, "BoostImage").AddComponent<Image>();
        // The sprite order here is single, column, row, rainbow, oven at indices 0 to 4; in the
        // booster labels above, row comes before column.
        freeBoost.spriteListItemBoost = new[] { "single", "column", "row", "rainbow", "oven" }.Select(Sprite).ToArray();
        freeBoost.textBoost = Label(popup, "FreeBoostText", "Watch an ad for a free booster").gameObject;
        freeBoost.buttonReward = Press(popup, "WatchAd", "Watch Ad", freeBoost.ShowAdsReward).gameObject;
        Press(popup, "CloseFreeBoost", "Close", freeBoost.Hide);

        Shop(root, Label(root, "CoinPlay", string.Empty));
        root.SetActive(true);
    }

    // The objects that both the map and the play scene hold: saved data, settings, store, waiting panel, sound effects.
    static void Managers(GameObject root)
    {
        GameObject game = Child(root, "Game");
        game.AddComponent<CoreData>();
        NConfigGame config = game.AddComponent<NConfigGame>();
        // The product IDs are the same strings as the keys of Host's price listing; among the coin
        // amounts, only hc5Coin is set here.
        config.IAP_ID_pack1Coin = "pack1";
        config.IAP_ID_pack2Coin = "pack2";
        config.IAP_ID_pack3Coin = "pack3";
        config.IAP_ID_pack4Coin = "pack4";
        config.IAP_ID_hc1Coin = "coins1";
        config.IAP_ID_hc2Coin = "coins2";
        config.IAP_ID_hc3Coin = "coins3";
        config.IAP_ID_hc4Coin = "coins4";
        config.IAP_ID_hc5Coin = "coins5";
        config.IAP_ID_Subscription = "vip";
        config.hc5Coin = 1000;

        Configuration shown = game.AddComponent<Configuration>();
        // Configuration gets copies of the coin amounts as they stand at build time, for example
        // product5Coin = 1000; later changes to NConfigGame do not reach it.
        shown.product1Coin = config.hc1Coin;
        shown.product2Coin = config.hc2Coin;
        shown.product3Coin = config.hc3Coin;
        shown.product4Coin = config.hc4Coin;
        shown.product5Coin = config.hc5Coin;
        // These float prices match the listing's coins1 to coins5 prices, $0.99 to $12.99.
        shown.product1Price = 0.99f;
        shown.product2Price = 1.99f;
        shown.product3Price = 3.99f;
        shown.product4Price = 6.99f;
        shown.product5Price = 12.99f;

        game.AddComponent<IAPManager>();
        // The waiting label is hidden at build time, and NWaiting gets it as its panel.
        GameObject waiting = Label(game, "Waiting", "Please wait...").gameObject;
        waiting.SetActive(false);
        game.AddComponent<NWaiting>().panel = waiting;

        KCSoundData soundData = Child(root, "SoundEffects").AddComponent<KCSoundData>();
        soundData.GameClips = new[] { Clip("ButtonClick") };
        // GameClips holds the single click clip, and clips holds one named effect, "Win", with two
        // clips.
        soundData.clips = new[] { new KCSoundData.KCSoundEffectClip { name = "Win", audioClip = new[] { Clip("Win1"), Clip("Win2") } } };
        soundData.gameObject.AddComponent<SFXManager>().soundData = soundData;
    }

    static void Shop(GameObject root, Text coinPlay)
    {
        GameObject shopObject = Child(root, "Shop");
        R_UI_MapShop shop = shopObject.AddComponent<R_UI_MapShop>();
        shop.topBar = Child(shopObject, "TopBar").AddComponent<Image>();
        shop.coinPlay = coinPlay;
        // priceTextList is filled in buy order: the four pack prices at 0 to 3, then the five coin
        // prices at 4 to 8, the same indices that IAPManager asks NIAPController for.
        shop.priceTextList = new List<Text>();
        // The VIP price label is the only sub-price label.
        shop.priceSubTextList = new List<Text> { Label(shopObject, "VipPrice", string.Empty) };

        Action[] buyPacks = { shop.BuyPack1, shop.BuyPack2, shop.BuyPack3, shop.BuyPack4 };
        Text[] packCoins = new Text[buyPacks.Length];
        for (int i = 0; i < buyPacks.Length; i++)
        {
            // With no label, the buy button has no Text of its own; a click plays the button sound
            // first, then calls the buy method.
            Button pack = Press(shopObject, "BuyPack" + (i + 1), null, shop.ButtonClickAudio, buyPacks[i]);
            packCoins[i] = Label(pack.gameObject, "Pack" + (i + 1) + "Coins", string.Empty);
            shop.priceTextList.Add(Label(pack.gameObject, "Pack" + (i + 1) + "Price", string.Empty));
        }
        shop.pack1coin = packCoins[0];
        shop.pack2coin = packCoins[1];
        shop.pack3coin = packCoins[2];
        shop.pack4coin = packCoins[3];
        // g_pack3 and g_pack4 are the BuyPack3 and BuyPack4 buttons, the parents of their coin
        // labels; hiding them makes Host.Click report those buttons as hidden.
        shop.g_pack3 = packCoins[2].transform.parent.gameObject;
        shop.g_pack4 = packCoins[3].transform.parent.gameObject;
        shop.g_pack3.SetActive(false);
        shop.g_pack4.SetActive(false);

        Action[] buyCoins = { shop.BuyHc1, shop.BuyHc2, shop.BuyHc3, shop.BuyHc4, shop.BuyHc5 };
        Text[] coins = new Text[buyCoins.Length];
        Text[] costs = new Text[buyCoins.Length];
        for (int i = 0; i < buyCoins.Length; i++)
        {
            Button product = Press(shopObject, "BuyHc" + (i + 1), null, shop.ButtonClickAudio, buyCoins[i]);
            coins[i] = Label(product.gameObject, "coin" + (i + 1), string.Empty);
            costs[i] = Label(product.gameObject, "cost" + (i + 1), string.Empty);
            shop.priceTextList.Add(Label(product.gameObject, "Price" + (i + 1), string.Empty));
        }
        shop.coin1 = coins[0];
        shop.coin2 = coins[1];
        shop.coin3 = coins[2];
        shop.coin4 = coins[3];
        shop.coin5 = coins[4];
        shop.cost1 = costs[0];
        shop.cost2 = costs[1];
        shop.cost3 = costs[2];
        shop.cost4 = costs[3];
        shop.cost5 = costs[4];

        Button moreOffer = Press(shopObject, "MoreOffer", "More Offer", shop.ButtonClickAudio, shop.ShowMoreOffer);
        // MoreOffer has a label, so GetComponent finds that Text on the button itself.
        shop.t_moreOffer = moreOffer.GetComponent<Text>();
    }

    static void DailyLogin(GameObject root, GameObject coinTarget)
    {
        GameObject dailyObject = Child(root, "DailyLogin");
        NTimerCounter timer = dailyObject.AddComponent<NTimerCounter>();
        // This key keeps the daily timer apart from the subscription timer, which uses
        // "SubscriptionTimer".
        timer.keyTimer = "DailyLoginTimer";
        NDailyLogin daily = dailyObject.AddComponent<NDailyLogin>();
        daily.timerCounter = timer;
        daily.notic = Label(dailyObject, "Notice", string.Empty);
        // Unlike the other popups, the daily popup is built active.
        GameObject popup = Child(dailyObject, "DailyLoginPopup");
        daily.popup = popup.AddComponent<NDailyLoginPopup>();
        daily.currentImage = Picture(popup, "TodayReward", "coin");
        daily.t_amount = Label(popup, "TodayAmount", string.Empty);
        daily.button = Press(popup, "Claim", "Claim", daily.Claim);

        // A prefab: kept out of the running scene under an inactive holder.
        GameObject coinPrefab = Child(Child(root, "Prefabs", false), "FlyingCoin");
        coinPrefab.AddComponent<Canvas>();
        coinPrefab.AddComponent<Image>().sprite = Sprite("coin");

        // Day n rewards amounts[n - 1], so day 3 gives 75 and day 5 gives 200.
        int[] amounts = { 25, 50, 75, 100, 200 };
        for (int day = 1; day <= 5; day++)
        {
            NDayLogin tile = Child(popup, "Day" + day).AddComponent<NDayLogin>();
            tile.day = day;
            tile.amount = amounts[day - 1];
            tile.bg = Picture(tile.gameObject, "Background", "tile");
            tile.dayText = Label(tile.gameObject, "DayText", string.Empty);
            tile.amountText = Label(tile.gameObject, "Amount", string.Empty);
            tile.i_coin = Picture(tile.gameObject, "Coin", "coin");
            tile.check = Picture(tile.gameObject, "Stamp", "stamp");
            tile.check.gameObject.SetActive(false);
            // Each tile's flying coin uses the shared prefab, starts at the tile's own coin icon
            // and heads for the map's coin label.
            tile.coinPrefab = coinPrefab;
            tile.startPos = tile.i_coin.gameObject;
            tile.targetPos = coinTarget;
            daily.dayLoginList.Add(tile);
        }
    }

    static void Subscription(GameObject root)
    {
        GameObject subscriptionObject = Child(root, "Subscription");
        NSubscriptManager subscription = subscriptionObject.AddComponent<NSubscriptManager>();
        subscription.timer = subscriptionObject.AddComponent<NTimerCounter>();
        subscription.timer.keyTimer = "SubscriptionTimer";
        // The VIP popup starts inactive, and its Close button calls the popup's own Hide.
        GameObject popup = Child(subscriptionObject, "SubscriptionPopup", false);
        subscription.popup = popup.AddComponent<NPopup>();
        subscription.priceText = Label(popup, "SubscriptionPrice", string.Empty);
        subscription.buttonBuy = Press(popup, "BuyVIP", "Buy VIP", subscription.BuyVIP).gameObject;
        subscription.buttonGet = Press(popup, "GetItem", "Get Item", subscription.GetItem).gameObject;
        Press(popup, "CloseVIP", "Close", subscription.popup.Hide);

        // The VIP button on the map root opens the dialog through NSub, which is added to the
        // button itself.
        Button vip = Press(root, "VIP", "VIP");
        vip.onClick.AddListener(vip.gameObject.AddComponent<NSub>().ShowSubDialog);
    }

    // The Music and Sound toggles wire their own buttons at Start.
    static void Toggles(GameObject root)
    {
        // There is no label, so the Image added next is all the toggle shows, and no listener is
        // added here.
        Button musicButton = Press(root, "Music", null);
        NOnOffMusic music = musicButton.gameObject.AddComponent<NOnOffMusic>();
        music.image = musicButton.gameObject.AddComponent<Image>();
        music.on = Sprite("music_on");
        music.off = Sprite("music_off");
        music.key = "Music";

        Button soundButton = Press(root, "Sound", null);
        NOnOffSound sound = soundButton.gameObject.AddComponent<NOnOffSound>();
        sound.image = soundButton.gameObject.AddComponent<Image>();
        sound.on = Sprite("sound_on");
        sound.off = Sprite("sound_off");
        sound.key = "Sound";
    }

    static void Music(GameObject root)
    {
        KJCanary canary = Child(root, "Music Player").AddComponent<KJCanary>();
        // Intro lasts 20 s and goes only to Calm; Calm lasts 60 s and goes to Calm or Lively;
        // Lively lasts 40 s and may go to any set. Intro comes first because KJCanary starts with
        // sets[0].
        canary.sets = new[]
        {
            MusicSet(canary.gameObject, KJCanary.SetType.Intro, 20, false, KJCanary.SetType.Calm),
            MusicSet(canary.gameObject, KJCanary.SetType.Calm, 60, false, KJCanary.SetType.Calm, KJCanary.SetType.Lively),
            MusicSet(canary.gameObject, KJCanary.SetType.Lively, 40, true)
        };
    }

    static KCSet MusicSet(GameObject parent, KJCanary.SetType type, float length, bool canGoToAllSets, params KJCanary.SetType[] setsToGoTo)
    {
        KCSet set = Child(parent, type + " Set").AddComponent<KCSet>();
        // In Unity a component's name is its GameObject's name, so this renames "Calm Set" to
        // "Calm".
        set.name = type.ToString();
        set.type = type;
        set.lengthInSeconds = length;
        set.canGoToAllSets = canGoToAllSets;
        set.setsToGoTo = setsToGoTo;
        // There are two clips for each track type, six in all, named like "Calm_Bass1" and
        // "Calm_Bass2".
        set.clips = Enum.GetValues<KJCanary.TrackType>()
            .SelectMany(track => new[] { 1, 2 }.Select(n => new KCSet.KCMiniClip { track = track, audioClip = Clip(type + "_" + track + n) }))
            .ToArray();
        return set;
    }

    static GameObject Root(string name)
    {
        GameObject root = new GameObject(name);
        // Deactivating at once keeps every component added under this root asleep until the
        // builder activates it.
        root.SetActive(false);
        return root;
    }

    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject child = new GameObject(name);
        // A child made active stays inactive in the hierarchy while its root is off; passing false
        // keeps it hidden after the root turns on too.
        child.transform.SetParent(parent.transform);
        child.SetActive(active);
        return child;
    }

    static Text Label(GameObject parent, string name, string text)
    {
        Text label = Child(parent, name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(GameObject parent, string name, string sprite)
    {
        Image image = Child(parent, name).AddComponent<Image>();
        image.sprite = Sprite(sprite);
        return image;
    }

    // A button with its label on the same object, pressing calls in order.
    static Button Press(GameObject parent, string name, string label, params Action[] calls)
    {
        Button button = Child(parent, name).AddComponent<Button>();
        // A null label adds no Text, so the button shows nothing of its own.
        if (label != null)
        {
            button.gameObject.AddComponent<Text>().text = label;
        }
        // Listeners are added, and so run, in the order given, for example the click sound before
        // the buy call.
        foreach (Action call in calls)
        {
            button.onClick.AddListener(call);
        }
        return button;
    }

    // Art is not shipped: sprites and clips are blank placeholders with their names.
    static Sprite Sprite(string name) => new Sprite { name = name };

    /// <summary>
    /// 44100 samples at 44100 Hz in one channel make a one-second clip that is not streamed.
    /// </summary>
    static AudioClip Clip(string name) => AudioClip.Create(name, 44100, 1, 44100, false);
}
