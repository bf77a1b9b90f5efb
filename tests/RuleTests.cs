/*
 * xUnit tests drive Unity scenes through the helpers of GameTest. Each test seeds PlayerPrefs or
 * static fields, calls Start with a scene name, and issues Do commands such as "center X", "click
 * Y", "wait N" or "end". It then asserts on UI texts and alphas, PlayerPrefs keys, static fields
 * and the captured output log. Seeding comes before Start in every test that seeds, so the scene
 * loads with those values already in place.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using AMR;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : GameTest
{
    /// <summary>
    /// With 300 coins the Helmet buy leaves exactly 0, so the price equals the stock. The Santa Hat
    /// buy still succeeds from 0 coins and writes the Head key.
    /// </summary>
    [Fact]
    public void BuySystem_CoinsEqualToThePriceAndAFreeItemBuy()
    {
        PlayerPrefs.SetInt("UserMoney", 300);
        Start("MarketSahne");
        Do("center Helmet", "click BuyButton");
        Assert.Equal("Purchased: Helmet", TextOf("successPopUpText"));
        Assert.Equal(0, Coins);
        Do("center Santa Hat", "click BuyButton");
        Assert.Equal("Purchased: Santa Hat", TextOf("successPopUpText"));
        Assert.Equal("Santa Hat", PlayerPrefs.GetString("Head"));
    }

    [Theory]
    [InlineData("Helmet", "Head")]
    [InlineData("Cape", "Cape")]
    [InlineData("Boots", "Foot")]
    [InlineData("Gauntlet", "Gauntlet")]
    public void BuySystem_EachAreaSavesItsOwnKey(string product, string key)
    {
        // 1000 coins is enough for any of the four products in the data rows.
        PlayerPrefs.SetInt("UserMoney", 1000);
        Start("MarketSahne");
        Do("center " + product, "click BuyButton");
        Assert.Equal(product, PlayerPrefs.GetString(key));
        // Exactly one of the four area keys may exist, so a buy writes only its own area's key and
        // leaves the other three unset.
        Assert.Single(new[] { "Head", "Cape", "Foot", "Gauntlet" }, k => PlayerPrefs.HasKey(k));
    }

    [Fact]
    public void DayDetector_AStoredDateLessThanADayAgoGivesNoReward()
    {
        PlayerPrefs.SetInt("KGirisSayi", 1);
        PlayerPrefs.SetInt("GirisSayisi", 1);
        // Twenty-three hours back is inside one day. Convert.ToString formats the date with the
        // current culture.
        PlayerPrefs.SetString("PlayDate", Convert.ToString(DateTime.Now.AddHours(-23)));
        Start("MainMenu");
        // The wait lasts past one second before the panel is read.
        Do("wait 1.1");
        Assert.Equal(0, AlphaOf("RewardPanel"));
        // GirisSayisi stays at its seeded 1, so no entry was counted.
        Assert.Equal(1, PlayerPrefs.GetInt("GirisSayisi"));
    }

    [Fact]
    public void OpponentScreen_NoRakipIDOpensOnlyTheFirst()
    {
        Start("opponent");
        // Only the first panel shows a name; the other three stay masked.
        Assert.Equal(new[] { "Bandit", "???????", "???????", "???????" }, PanelTexts());
        Assert.Equal("Bandit", TextOf("OpponentText"));
        Assert.Equal(3, karakterSec.rakip);
    }

    /// <summary>
    /// Id 9 lies outside 0 to 3 and gets the same VeryEasy level and 400 as id 0.
    /// </summary>
    [Theory]
    [InlineData(0, AIDifficultyLevel.VeryEasy, 400)]
    [InlineData(1, AIDifficultyLevel.Easy, 500)]
    [InlineData(2, AIDifficultyLevel.Hard, 600)]
    [InlineData(3, AIDifficultyLevel.Impossible, 700)]
    [InlineData(9, AIDifficultyLevel.VeryEasy, 400)]
    public void KarakterSec_TheIdGivesTheDifficultyAndParaMik(int id, AIDifficultyLevel difficulty, int paraMik)
    {
        // Seeding -1 means the later assert passes only if the scene wrote ParaMik itself.
        PlayerPrefs.SetInt("ParaMik", -1);
        karakterSec.id = id;
        Start("TrainingRoom");
        Assert.Equal(difficulty, UFE.GetAIDifficulty().difficultyLevel);
        Assert.Equal(paraMik, PlayerPrefs.GetInt("ParaMik"));
    }

    [Fact]
    public void KarakterSec_EveryFightIsOnOneOfTheNineStages()
    {
        Start("TrainingRoom");
        karakterSec fight = Find("karakterSec").GetComponent<karakterSec>();
        // Two hundred calls make it very likely that every stage gets drawn at least once.
        for (int i = 0; i < 200; i++)
            fight.Basla();
        // The regex pulls the stage name after " on " from each "Story match" log line. Distinct
        // and OrderBy turn the matches into a sorted set for comparison.
        var stages = Regex.Matches(output.ToString(), @"Story match, .* on (\w+),").Select(m => m.Groups[1].Value).Distinct().OrderBy(s => s);
        Assert.Equal(new[] { "Airport", "Bridge", "Castle", "Castle2", "Dojo", "Dojo2", "Dojo3", "Forest", "Volcano" }, stages);
    }

    [Fact]
    public void KarakterSec_TheTutorialTakesCharacterOneWhenNoSkinIsSaved()
    {
        PlayerPrefs.SetInt("Tutorial", 1);
        Start("TrainingRoomTutorial");
        Do("wait 0.2");
        // No chrNum key is saved, and the tutorial fight still uses Classic.
        Assert.Contains("Training match, Classic vs Training Dummy on TrainingRoomYGT", output.ToString());
        Assert.Equal(0, AlphaOf("TutorialPanel"));
    }

    [Fact]
    public void Amr_InEndlessModeADismissedVideoSetsIsWatchedAndPaysNothing()
    {
        Start("MainMenu");
        Do("wait 1.1");
        // The flag is set after the menu wait, so the click below runs in endless mode.
        EndlessSystem.isEndless = true;
        Do("click ReklamButton", "wait 0.1");
        Assert.True(Amr_Scene.isWatched);
        Assert.Equal(0, Coins);
        Assert.Equal(0, AlphaOf("OdulEkrani"));
    }

    [Fact]
    public void Amr_AMarketVisitWiresTheMarketButton()
    {
        Start("MainMenu");
        // The market is opened from the menu before the market button is clicked.
        Do("load MarketSahne", "wait 1.1", "click ReklamIzleMarket", "wait 0.1");
        Assert.Equal(500, Coins);
        Assert.Equal(1, AlphaOf("OdulEkrani"));
    }

    [Fact]
    public void Amr_WithNoVideoReadyTheButtonLoadsOneInsteadOfShowing()
    {
        Start("MainMenu");
        // A video shown with no one listening leaves none ready.
        AMRSDK.setOnRewardedVideoComplete(null);
        AMRSDK.setOnRewardedVideoDismiss(null);
        AMRSDK.loadRewardedVideo();
        AMRSDK.showRewardedVideo();
        Do("click ReklamButton");
        // After the click a video is ready again, and "shown" was printed only once, by the direct
        // call above.
        Assert.True(AMRSDK.isRewardedVideoReady());
        Assert.Equal(1, Printed("AMR: rewarded video shown"));
    }

    [Fact]
    public void EndScreen_MainMenuInEndlessModeOpensTheMainMenu()
    {
        Start("TrainingRoom");
        EndlessSystem.isEndless = true;
        // Five is a nonzero value, so the assert below can see it reset to 0.
        EndlessSystem.rakip = 5;
        Do("end", "click MainMenuButton");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.False(EndlessSystem.isEndless);
        Assert.Equal(0, EndlessSystem.rakip);
    }

    [Fact]
    public void EndScreen_RestartReloadsTheFight()
    {
        Start("TrainingRoom");
        Do("wait 0.2", "end", "click RestartButton", "wait 0.2");
        Assert.Equal("TrainingRoom", Application.loadedLevelName);
        Assert.False(Find("EndScreen").activeSelf);
        // "Basladi" appears twice: once from the first load and once after the restart.
        Assert.Equal(2, Printed("Basladi"));
    }

    [Fact]
    public void Detector_TheNeighbourWalkStopsAtBothEndsOfTheStrip()
    {
        Start("MarketSahne");
        Do("center Helmet", "wait 0.2");
        // The centred item gets order 1, and the others get -1, -2 and so on by their distance
        // from it.
        Assert.Equal(new[] { 1, -1, -2, -3, -4 }, SortingOrders());
        Assert.Equal(20, Find("Santa Hat").GetComponent<RectTransform>().anchoredPosition.y);
        Do("center Gauntlet", "wait 0.2");
        Assert.Equal(new[] { -4, -3, -2, -1, 1 }, SortingOrders());
        // Centring the first and last items walks off both ends of the strip without throwing.
        Assert.DoesNotContain("Exception", output.ToString());
    }

    static int[] SortingOrders() =>
        new[] { "Helmet", "Santa Hat", "Cape", "Boots", "Gauntlet" }.Select(s => Find(s).GetComponent<Canvas>().sortingOrder).ToArray();

    [Theory]
    [InlineData("TrainingRoom", "Player")]
    [InlineData("EndlessMode", "Player")]
    [InlineData("opponent", "OpponentFighter")]
    [InlineData("TrainingRoomTutorial", "Fighter")]
    public void ObjectManager_EachSceneSetsTheRootParentOfItsSetsAndCikarFitsThemTheSame(string scene, string rootParent)
    {
        Start(scene);
        Transform head = Find("Head").transform;
        // The pose string joins the rotation of the head's first child and that of its Helmet, so
        // the two poses can be compared as text.
        string Pose() => head.GetChild(0).localEulerAngles + " " + head.GetChild(0).Find("Helmet").localEulerAngles;
        string[] RootParents() => new[] { "LeftHand", "RightHand", "Head", "LeftFoot", "RightFoot" }
            .Select(bone => Find(bone).transform.GetChild(0).GetComponent<SetSystem>().rootParent.name).ToArray();
        // The pose is taken before Cikar so it can be compared with the pose afterwards.
        string pose = Pose();
        Assert.All(RootParents(), name => Assert.Equal(rootParent, name));
        // Cikar refits the sets as Start fitted them.
        head.parent.GetComponent<ObjectManagerForGame>().Cikar();
        Host.Frame();
        Assert.All(RootParents(), name => Assert.Equal(rootParent, name));
        Assert.Equal(pose, Pose());
    }

    [Fact]
    public void SkinBuySystem_TooFewCoinsChangeNothing()
    {
        PlayerPrefs.SetInt("UserMoney", 799);
        Start("MarketSahne");
        Do("center Shadow", "click SkinBuyButton");
        // The coins, chrNum, ownership key and tick all keep their values from before the click.
        Assert.Equal(799, Coins);
        Assert.False(PlayerPrefs.HasKey("chrNum"));
        Assert.False(PlayerPrefs.HasKey("UserSkinShadow"));
        Assert.Equal(0, TickOf("Shadow"));
    }

    [Fact]
    public void SkinBuySystem_AnOwnedSkinEquipsWithoutTakingCoins()
    {
        PlayerPrefs.SetInt("UserMoney", 900);
        PlayerPrefs.SetString("UserSkinShadow", "Shadow");
        Start("MarketSahne");
        // A saved UserSkinShadow key alone makes Shadow show as ticked at start.
        Assert.Equal(1, TickOf("Shadow"));
        Do("center Shadow", "click SkinBuyButton");
        // Equipping writes the skin's number: 2 for Shadow here, 1 for Classic below.
        Assert.Equal(2, PlayerPrefs.GetInt("chrNum"));
        Do("center Classic", "click SkinBuyButton");
        Assert.Equal(1, PlayerPrefs.GetInt("chrNum"));
        // Both equips leave the 900 coins untouched.
        Assert.Equal(900, Coins);
    }
}
