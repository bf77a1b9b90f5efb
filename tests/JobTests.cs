using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job, from the job's start to its result.
public class JobTests : GameTest
{
    [Fact]
    public void MainMenuShowsTheSavedCoinsAndResetsEndlessMode()
    {
        PlayerPrefs.SetInt("UserMoney", 750);
        // Set only to show that opening the menu deletes it.
        PlayerPrefs.SetInt("Can", 3);
        EndlessSystem.isEndless = true;
        EndlessSystem.rakip = 4;
        Start("MainMenu");
        Assert.Equal("750 C", TextOf("GoldText"));
        Assert.False(PlayerPrefs.HasKey("Can"));
        Assert.False(EndlessSystem.isEndless);
        Assert.Equal(0, EndlessSystem.rakip);
    }

    [Fact]
    public void FirstEntryThenTheDailyReward()
    {
        Start("MainMenu");
        // With empty PlayerPrefs this start is the first entry.
        Assert.True(Find("IlkGirisPanel").activeSelf);
        Do("click TutorialButton");
        Assert.Equal("TrainingRoomTutorial", Application.loadedLevelName);

        // A same-day start records today as PlayDate. The reward panel then fades from 0 to 1
        // within a second.
        Start("MainMenu");
        Assert.Equal(DateTime.Now.ToShortDateString(), PlayerPrefs.GetString("PlayDate"));
        Assert.Equal(0, AlphaOf("RewardPanel"));
        Do("wait 1");
        Assert.Equal(1, AlphaOf("RewardPanel"));
        Assert.True(Find("RewardPanel").activeSelf);

        // Two days back, formatted by Convert.ToString in the current culture. This time the panel
        // is at full alpha at once, and GirisSayisi reads 2.
        PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddDays(-2)));
        Start("MainMenu");
        Assert.Equal(1, AlphaOf("RewardPanel"));
        Assert.Equal(2, PlayerPrefs.GetInt("GirisSayisi"));
        Do("click MarketButton");
        Assert.Equal("MarketSahne", Application.loadedLevelName);
    }

    [Fact]
    public void CentringAProductShowsItAndPreviewsItsModel()
    {
        // In Turkish, the label reads Satin Al for a product not owned and Giy for one owned.
        Environment.SetEnvironmentVariable("LANG", "tr_TR.UTF-8");
        // Santa Hat is owned before the market opens, so its tick is 1.
        PlayerPrefs.SetString("UserWeaponSanta Hat", "Santa Hat");
        Start("MarketSahne");
        Do("center Helmet");
        Assert.Equal(new[] { "Helmet", "Level: 2", "Price: 300 C" }, new[] { TextOf("productNameText"), TextOf("productLevel"), TextOf("productPrice") });
        Assert.Equal("Satin Al", TextOf("BuyLabel"));
        Assert.Equal(0, TickOf("Helmet"));
        Assert.True(Find("Helmet Model").activeSelf);

        Do("center Santa Hat");
        Assert.False(Find("Helmet Model").activeSelf);
        Assert.True(Find("Santa Hat Model").activeSelf);
        Assert.Equal(1, TickOf("Santa Hat"));
        Assert.Equal("Giy", TextOf("BuyLabel"));
    }

    [Fact]
    public void BuyingAndEquippingGear()
    {
        PlayerPrefs.SetInt("UserMoney", 500);
        Start("MarketSahne");
        // 500 coins less the Cape's price leaves 100, so the Cape costs 400. The Helmet, at 300,
        // is then out of reach.
        Do("center Cape", "click BuyButton");
        Assert.Equal("Purchased: Cape", TextOf("successPopUpText"));
        Assert.Equal(100, Coins);
        Assert.Equal("Cape", PlayerPrefs.GetString("Cape"));
        Assert.Equal(1, TickOf("Cape"));

        Do("center Helmet", "click BuyButton");
        Assert.Equal(1, AlphaOf("failPopUp"));
        Assert.Equal("Purchase Failed: Helmet", TextOf("failPopUpText"));
        Assert.Equal(100, Coins);
        Assert.Equal(string.Empty, PlayerPrefs.GetString("UserWeaponHelmet"));

        // The Cape is owned now, so the same button equips it and takes no coins.
        Do("center Cape", "click BuyButton");
        Assert.Equal("Equipped: Cape!", TextOf("successPopUpText"));
        Assert.Equal(100, Coins);

        Do("load MarketSahne", "wait 0.1");
        Assert.True(Find("Cape Model").activeSelf);
    }

    [Fact]
    public void SkinsAreBoughtAndEquippedByTheirOwnButton()
    {
        PlayerPrefs.SetInt("UserMoney", 1000);
        Start("MarketSahne");
        // Paying 800 for Shadow leaves 200 of the 1000. While a skin is centred, BuySystem is off
        // and the skin's own button buys.
        Do("center Shadow");
        Assert.False(Find("BuyButton").GetComponent<BuySystem>().enabled);
        Do("click SkinBuyButton");
        Assert.Equal(200, Coins);
        Assert.Equal("200 C", TextOf("UserMoney"));
        Assert.Equal(2, PlayerPrefs.GetInt("chrNum"));
        Assert.Equal(1, TickOf("Shadow"));

        Do("center Helmet");
        Assert.True(Find("BuyButton").GetComponent<BuySystem>().enabled);
    }

    [Fact]
    public void BackToTheMenuHandsOverTheCatalogue()
    {
        Start("MarketSahne");
        // The menu gets this very list, not a copy.
        var catalogue = Find("ShopProducts").GetComponent<ShopProducts>().products;
        Do("click BackButton");
        Assert.Same(catalogue, ObjectManagerForGame.shopProducts);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void OpponentSelect()
    {
        // With rakipID 1, only the first two opponents are named. Viking (panel 1) sets
        // karakterSec.rakip to 4, and Bandit (panel 0) sets it to 3.
        PlayerPrefs.SetInt("rakipID", 1);
        Start("opponent");
        Assert.Equal("Viking", TextOf("OpponentText"));
        Assert.Equal(4, karakterSec.rakip);
        Assert.Equal(new[] { "Bandit", "Viking", "???????", "???????" }, PanelTexts());

        Do("click Panel (0)");
        Assert.Equal("Bandit", TextOf("OpponentText"));
        Assert.Equal(3, karakterSec.rakip);
        Assert.Equal("Bandit", Find("OpponentFighter").GetComponent<Renderer>().material.mainTexture.name);
        Transform headSet = Find("Head").transform.GetChild(0);
        Assert.Equal(new[] { "Bandit Mask" }, Enumerable.Range(0, headSet.childCount).Select(headSet.GetChild)
            .Where(c => c.gameObject.activeSelf).Select(c => c.name));

        // A locked panel only plays the warning. The texture and karakterSec.rakip stay Bandit's.
        Do("click Panel (2)");
        Assert.Equal("uyariAnim", Find("Uyari").GetComponent<Animator>().state);
        Assert.Equal("Bandit", Find("OpponentFighter").GetComponent<Renderer>().material.mainTexture.name);
        Assert.Equal(3, karakterSec.rakip);

        Do("click BaslaButton");
        Assert.True(Find("Loading").activeSelf);
        // The scene changes between 2.9 and 3.1 seconds after the click.
        Do("wait 2.9");
        Assert.Equal("opponent", Application.loadedLevelName);
        Do("wait 0.2");
        Assert.Equal("TrainingRoom", Application.loadedLevelName);
    }

    [Fact]
    public void TheOpponentListScrollsWhileADirectionIsHeld()
    {
        Start("opponent");
        Do("click RightButton", "wait 1");
        float moved = Find("OpponentList").GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition;
        Assert.InRange(moved, 0.25f, 0.35f);
        // The position is unchanged a second later, so the scroll has stopped by then.
        Do("wait 1");
        Assert.Equal(moved, Find("OpponentList").GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition);
        Do("click LeftButton", "wait 1");
        Assert.InRange(Find("OpponentList").GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition, -0.02f, 0.02f);
    }

    [Fact]
    public void GearSetsAreFittedToTheBonesAndRefitted()
    {
        Start("MainMenu");
        Assert.Equal(new[] { "LeftHandSet(Clone)", "RightHandSet(Clone)", "HeadSet(Clone)", "LeftFootSet(Clone)", "RightFootSet(Clone)" },
            new[] { "LeftHand", "RightHand", "Head", "LeftFoot", "RightFoot" }.Select(b => Find(b).transform.GetChild(0).name));
        Transform head = Find("Head").transform;
        Transform headSet = head.GetChild(0);
        Assert.Equal(322.1315f, headSet.localEulerAngles.x, 3);
        Assert.Equal(311.0887f, headSet.Find("Helmet").localEulerAngles.x, 3);
        Assert.Equal(-0.1257f, headSet.Find("Santa Hat").localPosition.x, 4);
        Assert.Equal(0.1206001f, headSet.Find("Cape").localPosition.x, 4);

        Find("MenuFighter").GetComponent<ObjectManagerForGame>().Cikar();
        // Destroy takes effect at the end of a frame, so one frame must pass before the old set is
        // gone.
        Host.Frame();
        Assert.Equal(1, head.childCount);
        Assert.False(headSet.gameObject);
        Assert.Equal(-0.1254f, head.GetChild(0).Find("Santa Hat").localPosition.x, 4);
    }

    [Fact]
    public void StartingAStoryFightAndTheTutorial()
    {
        karakterSec.id = 2;
        karakterSec.rakip = 4;
        PlayerPrefs.SetInt("chrNum", 2);
        Start("TrainingRoom");
        Do("wait 0.2");
        Assert.Matches(@"UFE: Story match, Shadow vs Viking on \w+, 3 rounds of 60 s, AI Hard\n", output.ToString());
        Assert.Equal(600, PlayerPrefs.GetInt("ParaMik"));
        Assert.Equal(1, Printed("Basladi"));

        Start("TrainingRoomTutorial");
        Do("wait 0.2");
        Assert.Contains("UFE: Training match, Shadow vs Training Dummy on TrainingRoomYGT", output.ToString());
        Assert.Equal(1, AlphaOf("TutorialPanel"));
        // The output is never cleared between Starts, so this 2 includes the story match's line.
        Assert.Equal(2, Printed("Basladi"));
    }

    [Fact]
    public void TheEndScreenLeadsBackToTheOpponents()
    {
        Start("TrainingRoom");
        Do("end");
        Assert.True(Find("EndScreen").activeSelf);
        // That text is what StartCoroutine logs for a method it can't find.
        Assert.DoesNotContain("couldn't be started", output.ToString());
        Do("click MainMenuButton");
        Assert.Equal("opponent", Application.loadedLevelName);
    }

    [Fact]
    public void AmrVideoPaysAndShowsTheRewardScreen()
    {
        // Back from the market, the kept Amr_Scene serves the menu's new chest and button.
        Start("MainMenu");
        Do("load MarketSahne", "load MainMenu", "wait 2.1");
        Assert.True(Find("ChestBul").activeSelf);
        Do("click ReklamButton", "wait 0.1");
        Assert.Equal(500, Coins);
        Assert.Equal(1, AlphaOf("OdulEkrani"));
        // A video closed before it ends pays nothing.
        AMR.AMRSDK.closeNextRewardedVideo = true;
        Do("wait 1.1", "click ReklamButton", "wait 0.1");
        // Two videos were shown but only one was paid: the closed one added nothing to the 500.
        Assert.Equal(2, Printed("AMR: rewarded video shown"));
        Assert.Equal(500, Coins);

        Find("Amr_Scene").GetComponent<Amr_Scene>().OyunIciReklam();
        Assert.Equal(1, Printed("AMR: interstitial shown"));
        Do("pause", "resume", "quit");
        Assert.Equal(1, Printed("AMR: onPause"));
        // There is one onPause in all, and these five lines come one after another in this order.
        Assert.Contains(string.Join("\n", "AMR: onPause", "AMR: onStop", "AMR: onStart", "AMR: onResume", "AMR: onDestroy"), output.ToString());
        Assert.DoesNotContain("Exception", output.ToString());
    }

    [Fact]
    public void HeyzapVideoPaysAndShowsTheRewardPanel()
    {
        Start("MainMenu");
        Do("click RewardedButton");
        Assert.Equal(500, Coins);
        Assert.Equal(1, AlphaOf("OdulEkrani"));
        Do("click InterstitialButton");
        Assert.Equal(1, Printed("Heyzap: interstitial shown"));
    }

    [Fact]
    public void AdMobBannerAndInterstitials()
    {
        Start("MainMenu");
        Assert.Equal(1, Printed("AdMob: SmartBanner created at BottomCenter"));
        Do("wait 1.1", "load opponent", "load MainMenu", "wait 1.1");
        // Counted over the menu, the opponent scene and the menu again, there is one interstitial
        // in all.
        Assert.Equal(1, Printed("AdMob: interstitial shown"));

        Start("TrainingRoom");
        Do("end", "wait 1.1");
        // The output runs on from the first part, so the end of the fight adds the second.
        Assert.Equal(2, Printed("AdMob: interstitial shown"));
    }

    [Fact]
    public void LabelsFollowTheDeviceLanguage()
    {
        Environment.SetEnvironmentVariable("LANG", "ru_RU.UTF-8");
        Start("MainMenu");
        // Russian gets its own label, while German gets the English one.
        Assert.Equal("Играть", TextOf("PlayLabel"));
        Environment.SetEnvironmentVariable("LANG", "de_DE.UTF-8");
        Start("MainMenu");
        Assert.Equal("Play", TextOf("PlayLabel"));
    }

    [Fact]
    public void TheBirdFliesLeftThroughItsSpriteSheet()
    {
        Start("MainMenu");
        Transform bird = Find("Bird").transform;
        float x = bird.position.x;
        Do("wait 1");
        Assert.Equal(x - 2, bird.position.x, 3);
        Vector2 offset = bird.GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
        Assert.Equal(1.4f, offset.x, 3);
        Assert.Equal(-1.75f, offset.y, 3);
    }
}
