/*
 * Tests the menu scripts: level map, shop browsing, buying and rewards, purchase restore, coins,
 * the ship purchase dialog, the item selector, tweened panels, ads, tab toggles and the store
 * link. Saved state is written to PlayerPrefs before LoadMenu, so the menu scripts read it as they
 * load. Shop tests call ShopController methods directly and check its labels, lock and buy
 * objects, the saved keys and the coins held by the InventoryController singleton. Scripts with
 * linked fields are wired inside EngineHost.Build, and time-based effects are checked after
 * EngineHost.Run.
 */
using System.Collections.Generic;
using Midelio;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Shop is looked up through Scenes on each use instead of being kept in a field.
    /// </summary>
    static ShopController Shop { get { return Scenes.Shop; } }

    /// <summary>
    /// One TweenPosition per panel is enough for the tests, which read only Tweens[0].tweenFactor.
    /// </summary>
    static SmartTween Panel(string name)
    {
        var panel = Make<SmartTween>(name);
        panel.Tweens = new UITweener[] { panel.gameObject.AddComponent<TweenPosition>() };
        return panel;
    }

    [Fact]
    public void LevelMap_LocksLevelsAboveCurrent_AndAClickFliesTheShopsPlane()
    {
        // With CurrentLevel set to 2, buttons 1 and 2 take clicks and button 3 does not. Only the
        // current level's button shows Green. The keys Hawk and Hawk_1 mark the second plane and
        // its skin 1 as owned.
        PlayerPrefs.SetInt("CurrentLevel", 2);
        PlayerPrefs.SetInt("Hawk", 1);
        PlayerPrefs.SetInt("Hawk_1", 1);
        LoadMenu();
        var buttons = Scenes.LevelButtons;
        Assert.True(buttons[0].GetComponent<Collider>().enabled && !buttons[0].Green.activeSelf);
        Assert.True(buttons[1].GetComponent<Collider>().enabled && buttons[1].Green.activeSelf);
        Assert.False(buttons[2].GetComponent<Collider>().enabled);

        // After NextPlane selects the Hawk and ChangeSkin picks skin 1, the click loads the Level
        // scene. Its StoryDTO carries level number 2 and the prefab PlayerPlanes[1][1].
        Shop.NextPlane();
        Shop.ChangeSkin("1");
        Click(buttons[1].gameObject);
        Assert.Equal("Level", Application.loadedLevelName);
        var story = (StoryDTO)Singleton<GeneralEventSystem>.Instance.Config;
        Assert.Equal(2, story.LevelNumber);
        Assert.Same(Scenes.PlayerPlanes[1][1], story.playerPrefab);
    }

    [Fact]
    public void TrainingButton_LoadsItsSceneWithItsDto()
    {
        var training = new TrainingLevelDTO { DurationInSecs = 90, ScoreToWin = 10 };
        // An empty scene is registered so LoadLevel has a "Training" scene to load.
        EngineHost.RegisterScene("Training", () => { });
        TrainingLevelButton button = null;
        EngineHost.Build(() => {
            button = Make<TrainingLevelButton>("Training");
            button.SceneToLoad = "Training";
            button.TrainingDto = training;
        });
        Click(button.gameObject);

        Assert.Equal("Training", Application.loadedLevelName);
        Assert.Same(training, GeneralEventSystem.Instance.Config);
    }

    [Fact]
    public void Browsing_StopsAtTheEnds_ShowsLocks_AndScalesTheStats()
    {
        LoadMenu();
        // After PreviousPlane from the start, the shop shows no plane: the current plane is null,
        // armor is 0 and the name is empty. Two NextPlane calls then reach the HAWK.
        Shop.PreviousPlane();
        Assert.Null(Shop.GetCurrentPlane());
        Assert.Equal(0f, Shop.Armor);
        Assert.Equal(string.Empty, Shop.Name);
        Shop.NextPlane();
        Shop.NextPlane();

        Assert.Equal("HAWK", Shop.Name);
        // The price is shown with a thousands separator. A plane that is not owned shows the lock
        // and the plane buy button, but not the skin buy button.
        Assert.Equal("1,500", Shop.Price);
        Assert.True(Shop.Lock.activeSelf && Shop.BuyButton.activeSelf && !Shop.BuyButtonSkin.activeSelf);
        Shop.PreviousPlane();
        Assert.Equal("FALCON", Shop.Name);
        Assert.False(Shop.Lock.activeSelf || Shop.BuyButton.activeSelf);
        Assert.Equal(0.25f, Shop.Armor);
        Assert.Equal(0.8f, Shop.Speed);
        Assert.Equal(0.2f, Shop.FireRate);
        Assert.Equal(0.5f, Shop.Damage);
        Shop.ChangeSkin("1");
        Assert.Equal("1,200", Shop.SkinPrice);
    }

    [Fact]
    public void BuyingAPlane_NeedsItsPrice_AndUnlocksItWithSkinZero()
    {
        // 1499 coins is one short of the Hawk's 1,500, so BuyCurrent changes nothing. After one
        // more coin the purchase spends exactly 1500 and leaves 0. It saves Hawk = 1, its skin
        // Hawk_0 = 1 and LastValidPlane = 1.
        PlayerPrefs.SetInt("Coins", 1499);
        LoadMenu();
        Shop.NextPlane();
        Shop.BuyCurrent();
        Assert.Equal(0, PlayerPrefs.GetInt("Hawk"));
        Assert.Equal(1499, Singleton<InventoryController>.Instance.GetCoins());

        GameEvents.CoinBalanceChange(1);
        Shop.BuyCurrent();
        Assert.Equal(0, Singleton<InventoryController>.Instance.GetCoins());
        Assert.Equal(1, PlayerPrefs.GetInt("Hawk"));
        Assert.Equal(1, PlayerPrefs.GetInt("Hawk_0"));
        Assert.Equal(1, PlayerPrefs.GetInt("LastValidPlane"));
        Assert.False(Shop.Lock.activeSelf);
    }

    [Fact]
    public void SkinOfAnUnownedPlane_ShowsTheWarning_AndAnOwnedPlanesSkinCanBeBought()
    {
        // 1200 coins match the Falcon skin price of 1,200. Choosing a skin of the unowned Hawk
        // shows the warning instead of a buy button. On the owned Falcon, BuySkin spends all 1200,
        // saves Falcon_1 and LastValidSkin, and reports nothing to Social.
        PlayerPrefs.SetInt("Coins", 1200);
        LoadMenu();
        Shop.NextPlane();
        Shop.ChangeSkin("1");
        Assert.True(Shop.BuyWarning.activeSelf && !Shop.BuyButton.activeSelf);

        Shop.PreviousPlane();
        Shop.ChangeSkin("1");
        Assert.True(Shop.Lock.activeSelf && Shop.BuyButtonSkin.activeSelf);
        Shop.BuySkin();
        Assert.Equal(1, PlayerPrefs.GetInt("Falcon_1"));
        Assert.Equal(0, Singleton<InventoryController>.Instance.GetCoins());
        Assert.Equal(1, PlayerPrefs.GetInt("LastValidSkin"));
        Assert.False(Shop.Lock.activeSelf || Shop.BuyButtonSkin.activeSelf);
        Assert.Empty(Social.Reported);
    }

    [Fact]
    public void RandomReward_UnlocksTheLockedItem_AndReportsItsAchievementOnce()
    {
        // The user is signed in, and Falcon_1 is already owned. The first reward unlocks the Hawk
        // with skin 0, and the second unlocks Hawk_1 and makes that skin the ship.
        Social.localUser.authenticated = true;
        PlayerPrefs.SetInt("Falcon_1", 1);
        LoadMenu();
        Shop.GiveRandomReward();
        Assert.Equal(1, PlayerPrefs.GetInt("Hawk_0"));
        Assert.Equal("HAWK", Shop.Name);
        Assert.False(Shop.Lock.activeSelf || Shop.BuyButton.activeSelf || Shop.BuyButtonSkin.activeSelf);

        Shop.GiveRandomReward();
        Assert.Equal(1, PlayerPrefs.GetInt("Hawk_1"));
        Assert.False(Shop.Lock.activeSelf || Shop.BuyButtonSkin.activeSelf);
        Assert.Same(Scenes.PlayerPlanes[1][1], Singleton<InventoryController>.Instance.GetShip());
        // Skin 1 of plane 1 reports its achievement at 100. Restoring a bought key for that same
        // skin must not report it a second time.
        var once = new[] { new KeyValuePair<string, double>("ACHIEVEMENT_ID_PLANE_1_SKIN_1", 100) };
        Assert.Equal(once, Social.Reported);
        BillingService.MarkBought("const_Hawk_1");
        Click(Make<RestoreOnClick>("Restore").gameObject);
        Assert.Equal(once, Social.Reported);
    }

    [Fact]
    public void Restore_WithNothingBoughtChangesNothing_AndABoughtKeyUnlocksIt()
    {
        LoadMenu();
        Shop.NextPlane();
        var restore = Make<RestoreOnClick>("Restore").gameObject;
        // With nothing bought, restore leaves the Hawk locked. Once const_Hawk is marked bought,
        // restore saves Hawk = 1 and clears the lock, while FIRST_SKIN_USD stays 0.
        Click(restore);
        Assert.Equal(0, PlayerPrefs.GetInt("Hawk"));
        Assert.True(Shop.Lock.activeSelf);

        BillingService.MarkBought("const_Hawk");
        Click(restore);
        Assert.Equal(1, PlayerPrefs.GetInt("Hawk"));
        Assert.False(Shop.Lock.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("FIRST_SKIN_USD"));
    }

    [Fact]
    public void Coins_FollowSpending_APendingRewardIsClaimedOnce_AndGetShipIsTheShopsPlane()
    {
        // 50 saved coins plus 100 pending give 150 on load. After spending 30, a reload shows 120,
        // so the pending 100 is added only once.
        PlayerPrefs.SetInt("Coins", 50);
        PlayerPrefs.SetInt("CoinsPending", 100);
        LoadMenu();
        Assert.Equal(150, Singleton<InventoryController>.Instance.GetCoins());
        GameEvents.CoinBalanceChange(-30);
        LoadMenu();

        Assert.Equal(120, Singleton<InventoryController>.Instance.GetCoins());
        // With nothing chosen in the shop, GetShip gives the first skin of the first plane.
        Assert.Same(Scenes.PlayerPlanes[0][0], Singleton<InventoryController>.Instance.GetShip());
    }

    [Fact]
    public void ShipPurchase_OpensTheDialogOnlyWhenAffordable_AndConfirmBuysTheShip()
    {
        // Ship 1 costs 0 and ship 2 costs 300, against 299 coins. Ship 1 starts as OWNED with its
        // collider off and is the selected ship. Clicking ship 2 at 299 coins leaves the dialog
        // closed, with its tween factor still 0.
        PlayerPrefs.SetInt("Coins", 299);
        ShipPurchase first = null, second = null;
        AreYouSure sure = null;
        EngineHost.Build(() => {
            sure = Make<AreYouSure>("Sure");
            sure.Sure = Panel("SurePanel");
            sure.Shop = Panel("ShopPanel");
            sure.Tittle = Make<UILabel>("Tittle");
            foreach (var i in new[] { 1, 2 }) {
                var ship = Make<ShipPurchase>("SHIP " + i);
                ship.gameObject.AddComponent<Collider>();
                new GameObject("Label").AddComponent<UILabel>().transform.parent = ship.transform;
                ship.Name = "SHIP " + i;
                ship.Index = i - 1;
                ship.Cost = 300 * (i - 1);
                ship.Sure = sure;
                ship.Ship = new GameObject("Model " + i);
                if (i == 1) first = ship; else second = ship;
            }
        });
        Assert.Equal("OWNED", first.GetComponentInChildren<UILabel>().text);
        Assert.False(first.GetComponent<Collider>().enabled);
        Assert.Equal(0, Singleton<InventoryController>.Instance.ShipSelected);
        Click(second.gameObject);
        EngineHost.Step();
        Assert.Equal(0f, sure.Sure.Tweens[0].tweenFactor);

        // At exactly 300 coins, the click opens the dialog titled SHIP 2 and hides that ship's
        // model. Confirm saves the key "SHIP 2" = 1 and spends all 300. It shows the model again,
        // ends with the shop panel at tween factor 1 and returns the dialog to 0.
        GameEvents.CoinBalanceChange(1);
        Click(second.gameObject);
        EngineHost.Run(1.1f);
        Assert.Equal("SHIP 2", sure.Tittle.text);
        Assert.False(second.Ship.activeSelf);
        sure.Confirm();
        EngineHost.Run(1.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("SHIP 2"));
        Assert.Equal(0, Singleton<InventoryController>.Instance.GetCoins());
        Assert.True(second.Ship.activeSelf);
        Assert.Equal(1f, sure.Shop.Tweens[0].tweenFactor);
        Assert.Equal(0f, sure.Sure.Tweens[0].tweenFactor);
    }

    [Fact]
    public void ItemSelector_RestoresTheSavedItem_AndHidesArrowsAtTheEnds()
    {
        // The saved index 1 restores the middle item, so only its ship is shown. Both arrows are
        // visible because the index is at neither end.
        PlayerPrefs.SetInt("Ships", 1);
        ItemSelector selector = null;
        EngineHost.Build(() => {
            selector = Make<ItemSelector>("Selector");
            selector.SelectorKey = "Ships";
            selector.LeftArrow = new GameObject("Left");
            selector.RightArrow = new GameObject("Right");
            selector.Items = new List<ItemUI>();
            for (int i = 0; i < 3; i++) {
                var item = Make<ItemUI>("Item " + i);
                item.Ship = new GameObject("Ship " + i);
                selector.Items.Add(item);
            }
        });
        EngineHost.Step();
        Assert.Equal(new[] { false, true, false }, selector.Items.ConvertAll(i => i.Ship.activeSelf));
        Assert.True(selector.LeftArrow.activeSelf && selector.RightArrow.activeSelf);

        // From index 1, the first ShowRight reaches the last item and the second stays there,
        // hiding the right arrow. Three ShowLeft calls stop at item 0 and hide the left arrow.
        selector.ShowRight();
        selector.ShowRight();
        Assert.True(selector.Items[2].gameObject.activeSelf);
        Assert.False(selector.RightArrow.activeSelf);
        selector.ShowLeft();
        selector.ShowLeft();
        selector.ShowLeft();
        Assert.Equal(new[] { true, false, false }, selector.Items.ConvertAll(i => i.Ship.activeSelf));
        Assert.False(selector.LeftArrow.activeSelf);
    }

    [Fact]
    public void OpeningAPanel_ReversesTheOneOpenBefore_AndShopShowsItsChildrenOnlyAtTheEnd()
    {
        SmartTween shopPanel = null, other = null;
        Shop shop = null;
        EngineHost.Build(() => {
            shopPanel = Panel("ShopPanel");
            shop = shopPanel.gameObject.AddComponent<Shop>();
            shop.Children = new GameObject("Children");
            other = Panel("Other");
        });
        // The shop's children appear only when its opening tween has finished: still hidden at 0.5
        // s, shown by 1.1 s.
        shopPanel.PlayTween();
        EngineHost.Run(0.5f);
        Assert.False(shop.Children.activeSelf);
        EngineHost.Run(0.6f);
        Assert.True(shop.Children.activeSelf);

        // Opening another panel hides the shop's children within one frame. After 1.1 s the shop
        // panel has reversed to 0 and the other panel is fully open at 1.
        other.PlayTween();
        EngineHost.Step();
        Assert.False(shop.Children.activeSelf);
        EngineHost.Run(1.1f);
        Assert.Equal(0f, shopPanel.Tweens[0].tweenFactor);
        Assert.Equal(1f, other.Tweens[0].tweenFactor);
    }

    [Fact]
    public void Ads_OnEnableOrOnClick_ExitAsksOnce_AndBannersAskForTheirs()
    {
        ShowAds onClick = null;
        Exit exit = null;
        EngineHost.Build(() => {
            Make<ShowAds>("OnEnable").SequenceNumber = 1;
            onClick = Make<ShowAds>("OnClick");
            onClick.SequenceNumber = 2;
            onClick.Onclick = true;
            exit = Make<Exit>("Exit");
            exit.ExitTween = Panel("ExitPanel");
            Make<ShowBanner>("ShowBanner");
            Make<HideBanner>("HideBanner");
        });
        // The OnEnable ad asks for its sequence while the objects are built. The banner requests
        // come on the next frame, and the OnClick ad asks only when clicked. The first Escape asks
        // for the exit ad, and the second Escape adds no request.
        Assert.Equal(new[] { 1 }, ConsoliAds.Instance.Requested);
        EngineHost.Step();
        Click(onClick.gameObject);
        exit.Escape();
        EngineHost.Run(1.1f);
        exit.Escape();

        Assert.Equal(new[] { 1, (int)AdType.ShowBanner, (int)AdType.HideBanner, 2, (int)AdType.ExitGame }, ConsoliAds.Instance.Requested);
    }

    [Fact]
    public void TabToggle_SelectsTheClickedTabAndUnselectsTheOther()
    {
        ToogleSprite left = null, right = null;
        var selected = new Sprite();
        EngineHost.Build(() => {
            left = Make<UI2DSprite>("Left").gameObject.AddComponent<ToogleSprite>();
            right = Make<UI2DSprite>("Right").gameObject.AddComponent<ToogleSprite>();
            left.Other = right;
            right.Other = left;
            left.IsSelected = true;
            left.SelectedSprite = right.SelectedSprite = selected;
        });
        // After one frame the unselected tab is drawn at alpha 0.7.
        EngineHost.Step();
        Assert.Equal(0.7f, right.GetComponent<UI2DSprite>().alpha);

        // A second click on the selected tab keeps it selected. Selecting it sets its sprite and
        // full alpha, and dims the other tab to 0.7.
        Click(right.gameObject);
        Click(right.gameObject);
        Assert.True(right.IsSelected && !left.IsSelected);
        Assert.Same(selected, right.GetComponent<UI2DSprite>().sprite2D);
        Assert.Equal(0.7f, left.GetComponent<UI2DSprite>().alpha);
        Assert.Equal(1f, right.GetComponent<UI2DSprite>().alpha);
    }

    [Fact]
    public void StoreLink_OpensTheAndroidAddress()
    {
        var link = Make<UrlButtonStoreDependant>("Rate");
        link.AndroidURL = "market://details?id=game";
        // The click should hand AndroidURL to Application.OpenURL, which the stub records in
        // openedURL.
        Click(link.gameObject);

        Assert.Equal("market://details?id=game", Application.openedURL);
    }
}
