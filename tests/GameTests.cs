/*
 * Tests drive the game's menu (scene 0) and gameplay (scene 1) through Host's frame step, named
 * button presses, swipes and timed runs. They check the results in PlayerPrefs, GameData, the
 * active state of scene objects, and the console text the game writes. Each test gets a fresh
 * instance, and its constructor redirects Console into a new writer, clears PlayerPrefs and
 * registers the scenes before any scene loads. Load, Press and Find wrap the steps that most tests
 * repeat, and tests run one at a time for the whole assembly.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of the game, driven through the scenes that the start builds, with the stand-in's
/// frame step and button presses; each starts from empty PlayerPrefs.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Gathers everything written to Console during one test, so effects such as popup animations,
    /// store links and ads are checked by searching this text.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for every test, so this setup runs before each one.
    /// </summary>
    public GameTests()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Scenes.Register();
    }

    /// <summary>
    /// Loads by build index and then steps one frame before returning, so the test inspects the
    /// scene after that frame.
    /// </summary>
    static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        Host.Frame();
    }

    /// <summary>
    /// Host.Press returns null when the press goes through and a message otherwise (the level list
    /// test gets "2 is locked"), so any refused press fails the test here.
    /// </summary>
    static void Press(string name)
    {
        Assert.Null(Host.Press(name));
    }

    /// <summary>
    /// First throws when no object has the name, so a wrong name fails the test; with duplicates it
    /// takes the earliest in Host.Objects.
    /// </summary>
    static GameObject Find(string name)
    {
        return Host.Objects.First(o => o.name == name);
    }

    /// <summary>
    /// A property, so every read fetches the current singleton, including after a scene reload.
    /// </summary>
    static VehicleSelectionManager Garage { get { return VehicleSelectionManager.mInstance; } }

    [Fact]
    public void LevelDataKeepsTheBetterResultAndShowsMinutesAndSeconds()
    {
        Assert.Equal("--:--", LevelData.GetLevelBestScore(4));
        // Half a second shows as "00:00" because the fraction is dropped.
        LevelData.SetLevelBestScore(4, 0.5f);
        Assert.Equal("00:00", LevelData.GetLevelBestScore(4));
        // 125.4 s is 2 min 5 s, so "02:05"; the later 61 doesn't replace it, and 3 stars survive a
        // later 1, so the larger result is kept for both.
        LevelData.SetLevelBestScore(4, 125.4f);
        LevelData.SetLevelBestScore(4, 61);
        LevelData.SetLevelStars(4, 3);
        LevelData.SetLevelStars(4, 1);
        Assert.Equal("02:05", LevelData.GetLevelBestScore(4));
        Assert.Equal(3, LevelData.GetLevelStars(4));
        // A level never written reads 0 stars, as level 4 first read "--:--".
        Assert.Equal(0, LevelData.GetLevelStars(5));
    }

    [Fact]
    public void MenuOpensOnHomeOrTheLevelListAndItsFlagsLastOneLoad()
    {
        Load(0);
        Assert.True(Find("Home").activeSelf && Find("AdBanner").activeSelf && !Find("Levels").activeSelf);
        // These flags make the next menu load open the level list without the banner and pop the
        // rate dialog.
        PlayerPrefs.SetString("TargetGUI", "Levels");
        PlayerPrefs.SetString("ShowRatePopup", "YES");
        Load(0);
        Assert.True(Find("Levels").activeSelf && !Find("Home").activeSelf && !Find("AdBanner").activeSelf);
        Assert.Contains("RatePopup animates ScaleUp", output.ToString());
        Assert.Contains("RatePopup plays its sound", output.ToString());
        // The third load is back on Home, and only one ScaleUp line exists in all output, so the
        // flags act for a single load.
        Load(0);
        Assert.True(Find("Home").activeSelf);
        Assert.Single(output.ToString().Split('\n'), line => line.Contains("ScaleUp"));
    }

    [Fact]
    public void RateAndMoreGamesOpenTheStore()
    {
        Load(0);
        Press("Rate");
        Press("MoreGames");
        // Only the start of each store address is checked, not the ids after it.
        Assert.Contains("Browser opens https://play.google.com/store/apps/details?id=", output.ToString());
        Assert.Contains("Browser opens https://play.google.com/store/apps/developer?id=", output.ToString());
    }

    [Fact]
    public void ResetProgressWipesSavesAndSeedsTheDefaultsAgain()
    {
        // Seeds coins, a bought car, an unlocked level and a chosen vehicle, so Reset has
        // something to wipe.
        GameData.SetTotalCoins(900);
        PlayerPrefs.SetString("Car3PurchaseStatus", "YES");
        PlayerPrefs.SetString("Level4", "YES");
        PlayerPrefs.SetInt("CurrentVehicle", 2);
        Load(0);
        Press("Options");
        Press("Reset");
        Assert.Equal(0, GameData.GetTotalCoins());
        Assert.Equal("NO", PlayerPrefs.GetString("Car3PurchaseStatus", "NO"));
        Assert.Equal("NO", PlayerPrefs.GetString("Level4", "NO"));
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentVehicle", 0));
        // After the wipe, the first car is in use and the first level is open again, and the menu
        // is back on Home.
        Assert.Equal("YES", PlayerPrefs.GetString("Car1UsingStatus"));
        Assert.Equal("YES", PlayerPrefs.GetString("Level1"));
        Assert.True(Find("Home").activeSelf && !Find("Options").activeSelf);
    }

    [Fact]
    public void ExitQuits()
    {
        Load(0);
        Press("Exit");
        Assert.True(Host.Quitting);
    }

    [Fact]
    public void CoinsShopOpensOverTheActivePanelAndCloseReturnsToIt()
    {
        Load(0);
        var shop = Find("ShopHandler").GetComponent<ShopHandler>();
        // With no panel showing, opening and closing the popup only toggles the popup, even though
        // Home is turned on in between.
        Find("Home").SetActive(false);
        shop.OpenShop(shop.CoinsPopup);
        Assert.True(shop.CoinsPopup.activeSelf);
        Find("Home").SetActive(true);
        shop.CloseShop();
        Assert.False(shop.CoinsPopup.activeSelf);
        Press("Coins");
        Assert.True(Find("CoinsShop").activeSelf && !Find("Home").activeSelf);
        Press("Close");
        Assert.True(Find("Home").activeSelf && !Find("CoinsShop").activeSelf);
        // Opened from code while the garage shows, the shop hides the garage, and Close returns to
        // the garage, not to Home.
        Press("Garage");
        shop.OpenShop(Find("CoinsShop"));
        Assert.False(Find("Garage").activeSelf);
        Press("Close");
        Assert.True(Find("Garage").activeSelf);
    }

    [Fact]
    public void GarageBrowsesTheCarsWithTheirPricesStatsAndStatus()
    {
        // Car2 is owned beforehand, so it should later show Use rather than Buy.
        PlayerPrefs.SetString("Car2PurchaseStatus", "YES");
        Load(0);
        Press("Garage");
        Assert.Equal("YES", PlayerPrefs.GetString("Car1PurchaseStatus"));
        Assert.True(Garage.UsedButton.activeSelf && !Garage.BuyButton.activeSelf && !Garage.UseButton.activeSelf);
        // Previous from the first car wraps to the last, Car16, priced 7500 and not owned.
        Press("Previous");
        Assert.Equal("Car16", Garage.mVehicleNameObj.text);
        Assert.Equal("7500", Garage.BuyText.text);
        Assert.True(Garage.BuyButton.activeSelf && !Garage.UseButton.activeSelf && !Garage.UsedButton.activeSelf);
        // Two steps forward from Car16 go Car1, then Car2.
        Press("Next");
        Press("Next");
        Assert.Equal("Car2", Garage.mVehicleNameObj.text);
        Assert.Equal("500", Garage.BuyText.text);
        // Car2's stat bar is 0.30 while its speed text reads 60; the other stats are shown only as
        // text.
        Assert.Equal(.30f, Garage.vSpeed.fillAmount);
        Assert.Equal("60", Garage.vSpeedValue.text);
        Assert.Equal(new[] { "30", "20", "30" }, new[] { Garage.vAccelarationValue.text, Garage.vAttackValue.text, Garage.vHealthValue.text });
        Assert.True(Garage.UseButton.activeSelf && !Garage.BuyButton.activeSelf && !Garage.UsedButton.activeSelf);
    }

    [Fact]
    public void BuyingPaysWithEnoughCoinsAndRefusesWithTooFew()
    {
        // Exactly Car2's price of 500, so the purchase leaves 0 coins.
        GameData.SetTotalCoins(500);
        Load(0);
        Press("Garage");
        Press("Next");
        Press("Buy");
        Assert.Equal(0, GameData.GetTotalCoins());
        Assert.Equal("YES", PlayerPrefs.GetString("Car2PurchaseStatus"));
        // Buying also selects the car; CurrentVehicle counts from 0, so Car2 is 1.
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentVehicle"));
        Assert.True(Garage.UsedButton.activeSelf && !Garage.BuyButton.activeSelf);
        // Car3 with 0 coins left brings up the InsufficientCoins popup and leaves it unbought.
        Press("Next");
        Press("Buy");
        Assert.Contains("InsufficientCoins animates ScaleUp", output.ToString());
        Assert.Equal("NO", PlayerPrefs.GetString("Car3PurchaseStatus", "NO"));
        Assert.True(Garage.BuyButton.activeSelf);
    }

    [Fact]
    public void UsingACarMakesItTheOneThatTheGameplaySpawns()
    {
        PlayerPrefs.SetString("Car2PurchaseStatus", "YES");
        Load(0);
        Press("Garage");
        Press("Next");
        Press("Use");
        Assert.Equal("NO", PlayerPrefs.GetString("Car1UsingStatus"));
        Assert.Equal("YES", PlayerPrefs.GetString("Car2UsingStatus"));
        Load(1);
        // The gameplay scene instantiates the selected prefab, hence the "(Clone)" suffix.
        Assert.Equal("Car2(Clone)", GameManager.mInstance.mCurrentPlayer.name);
    }

    [Fact]
    public void UnlockAllVehiclesOwnsEveryCar()
    {
        Load(0);
        Garage.UnlockAllVehicles();
        // Every car in Scenes.PlayerCars has to read YES.
        Assert.All(Scenes.PlayerCars, car => Assert.Equal("YES", PlayerPrefs.GetString(car.name + "PurchaseStatus")));
    }

    [Fact]
    public void ShowroomSpinsWithTheSwipeAndResets()
    {
        Load(0);
        var turntable = Find("Showroom").GetComponent<AutoRotate>();
        // A 300-pixel swipe to the right sets a turn rate of 40 degrees a second, which the
        // one-second run then checks.
        Host.Swipe(new Vector2(0, 0), new Vector2(300, 0));
        float before = turntable.transform.localEulerAngles.y;
        Host.Run(1);
        Assert.Equal(before + 40, turntable.transform.localEulerAngles.y, 2);
        // The reverse swipe gives the opposite rate, -40.
        Host.Swipe(new Vector2(300, 0), new Vector2(0, 0));
        Assert.Equal(-40, turntable.ySpeed, 3);
        Press("Garage");
        // Opening the garage sets the angle to -50, and one frame at -40 per second then subtracts
        // 40 × deltaTime.
        Assert.Equal(-50 - 40 * Time.deltaTime, turntable.transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void LevelListLocksLevelsAndShowsTheirResults()
    {
        // Level 0 gets 125.4 s and 2 stars, and the one-based key "Level3" unlocks list entry 2.
        LevelData.SetLevelBestScore(0, 125.4f);
        LevelData.SetLevelStars(0, 2);
        PlayerPrefs.SetString("Level3", "YES");
        Load(0);
        GameObject[] levels = LevelSelectionManager.mInstance.mLevels;
        Assert.Equal("<size=13>Best Record</size>\n02:05", levels[0].GetComponent<SetBestTime>().BestTimerText.text);
        // Two stars turn on the first two of the three star objects.
        Assert.Equal(new[] { true, true, false }, levels[0].GetComponent<SetStars>().mStars.Select(star => star.activeSelf));
        Assert.Equal("<size=13>Best Record</size>\n--:--", levels[2].GetComponent<SetBestTime>().BestTimerText.text);
        Assert.DoesNotContain(levels[2].GetComponent<SetStars>().mStars, star => star.activeSelf);
        Assert.True(levels[2].transform.Find("Content").gameObject.activeSelf && !levels[2].transform.Find("Lock").gameObject.activeSelf);
        // Entry 1 has no unlock key, so its lock shows and its content is hidden.
        Assert.True(levels[1].transform.Find("Lock").gameObject.activeSelf && !levels[1].transform.Find("Content").gameObject.activeSelf);
        Press("Play");
        // The refused press returns the message, and the menu scene stays loaded.
        Assert.Equal("2 is locked", Host.Press("2"));
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void UnlockAllLevelsOpensEveryLevel()
    {
        Load(0);
        LevelSelectionManager.mInstance.UnlockAllLevels();
        // The list is reloaded, so the saved unlock flags are what the buttons are read from.
        Load(0);
        Assert.All(LevelSelectionManager.mInstance.mLevels, level => Assert.True(level.GetComponent<UnityEngine.UI.Button>().interactable));
    }

    [Fact]
    public void ChoosingALevelShowsTheLoadingScreenAndAnAdAndLoadsGameplay()
    {
        PlayerPrefs.SetString("Level3", "YES");
        Load(0);
        GameObject loading = LevelSelectionManager.mInstance.mLoadingScene;
        Press("Play");
        Press("3");
        Assert.True(loading.activeSelf);
        Assert.Contains("Interstitial ad", output.ToString());
        // Button "3" stores level index 2, since CurrentLevel counts from 0.
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Theory]
    [InlineData(0, 300, "1", "DestroyCars")]
    [InlineData(1, 300, "1000", "Achievepoints")]
    [InlineData(2, 300, "1", "CrownMode")]
    [InlineData(3, 100, null, "SurvivalMode")]
    [InlineData(4, 300, null, "LastStandMode")]
    [InlineData(5, 300, "2", "DestroyCars")]
    public void EachModeSetsUpItsLevel(int level, int seconds, string target, string mode)
    {
        // Each row gives a level index, its countdown in seconds, its objective text (null when
        // none shows), and the one mode it must switch on.
        PlayerPrefs.SetInt("CurrentLevel", level);
        Load(1);
        // This extra frame is counted by the timer, so the expected time is the start value minus
        // one deltaTime.
        Host.Frame();
        LevelManager manager = LevelManager.mInstance;
        ChaseManager chase = ChaseManager.mInstance;
        // Crown mode counts only while its source object is also active.
        var modes = new[] { manager.DestroyCars, manager.Achievepoints, chase.CrownMode && chase.CrownSource.activeSelf, chase.SurvivalMode, chase.LastStandMode };
        // Comparing with a single name means exactly one flag is on.
        Assert.Equal(new[] { mode }, new[] { "DestroyCars", "Achievepoints", "CrownMode", "SurvivalMode", "LastStandMode" }.Where((name, i) => modes[i]));
        // Levels 0 to 4 each show their own instructions panel, numbered from 1; level 5 shows
        // none.
        Assert.Equal(level < 5 ? new[] { "Instructions" + (level + 1) } : new string[0],
            Enumerable.Range(1, 5).Select(i => "Instructions" + i).Where(name => Find(name).activeSelf));
        Assert.Equal(seconds - Time.deltaTime, GameManager.mInstance.Gameplay_Seconds, 3);
        Assert.Equal(target != null, GameManager.mInstance.ObjectiveInfoText.enabled);
        if (target != null)
            Assert.Equal(target, GameManager.mInstance.ObjectiveInfoText.text);
        // Without an objective, the mission text gets a leading newline.
        Assert.Equal((target == null ? "\n" : "") + manager.MissionInfo[level], manager.MissionInfoText.text);
    }

    [Fact]
    public void RivalsTakeTheLevelsCarsEachOnItsOwnSpot()
    {
        PlayerPrefs.SetInt("CurrentLevel", 2);
        Load(1);
        var rivals = ChaseManager.mInstance.mAllVehicles.Where(car => car.gameObject.name.StartsWith("Rival")).ToList();
        // Six vehicles, five of them rivals: three Rival2 and two Rival3.
        Assert.Equal(6, ChaseManager.mInstance.mAllVehicles.Count);
        Assert.Equal(new[] { "Rival2(Clone)", "Rival2(Clone)", "Rival2(Clone)", "Rival3(Clone)", "Rival3(Clone)" }, rivals.Select(car => car.gameObject.name));
        var spots = Find("Spots").transform.Cast<Transform>().Select(spot => spot.position).ToList();
        Assert.All(rivals, car => Assert.Contains(car.position, spots));
        // The five rivals stand on Spots children, each on a different one.
        Assert.Equal(5, rivals.Select(car => car.position).Distinct().Count());
    }

    [Fact]
    public void ThePlayersCarSpawnsAtItsPrefabAndTheCameraFollowsIt()
    {
        // Index 4 is the fifth car, Car5.
        PlayerPrefs.SetInt("CurrentVehicle", 4);
        Load(1);
        GameObject car = GameManager.mInstance.mCurrentPlayer;
        Assert.Equal("Car5(Clone)", car.name);
        Assert.Equal(Scenes.PlayerCars[4].transform.localPosition, car.transform.position);
        Assert.Contains(car.transform, ChaseManager.mInstance.mAllVehicles);
        Transform cam = RCC_Camera.mInstance.cam.transform;
        // One frame first lets the camera reach its place before the car is moved.
        Host.Frame();
        Vector3 before = cam.position;
        car.transform.position = car.transform.position + new Vector3(5, 0, 0);
        Host.Frame();
        // Moving the car 5 along x moves the camera 5 along x after one frame.
        Assert.Equal(before.x + 5, cam.position.x, 3);
    }

    [Fact]
    public void CountdownShowsMinutesAndSecondsAndAtZeroWinsOnlySurvival()
    {
        PlayerPrefs.SetInt("CurrentLevel", 3);
        Load(1);
        // The extra deltaTime is used up by the next frame, leaving 125.4 s, shown as "02:05" and
        // then a smaller seconds part.
        TimerController.mInstance.InitiateCountDownTimer(125.4f + Time.deltaTime);
        Host.Frame();
        Assert.StartsWith("02:05<size=20>:", TimerController.mInstance.mTimerText.text);
        Host.Run(126);
        // Level 3 is the survival level, so running out of time there wins with 1 star.
        Assert.Equal(1, LevelData.GetLevelStars(3));
        PlayerPrefs.SetInt("CurrentLevel", 0);
        Load(1);
        Host.Run(301);
        // The 300-second level 0 running out returns to the menu without any stars.
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0, LevelData.GetLevelStars(0));
    }

    [Fact]
    public void AddScoreAddsAndShowsTheScore()
    {
        Load(1);
        Assert.Equal("0", ScoreManager.mInstance.scoreText.text);
        ScoreManager.mInstance.AddScore(150);
        ScoreManager.mInstance.AddScore(-200);
        // 150 then -200 gives -50; the score may go below zero.
        Assert.Equal("-50", ScoreManager.mInstance.scoreText.text);
    }

    [Fact]
    public void KillsDecideOnlyTheSecondLevel()
    {
        PlayerPrefs.SetInt("CurrentLevel", 1);
        Load(1);
        // On level index 1, a count of 1 records no stars and leaves the level list showing; a
        // count of 2 earns stars.
        LevelManager.mInstance.CheckLevelProgress(1);
        Host.Frame();
        Assert.Equal(0, LevelData.GetLevelStars(1));
        Assert.True(Find("Levels").activeSelf);
        Load(1);
        LevelManager.mInstance.CheckLevelProgress(2);
        Host.Frame();
        Assert.NotEqual(0, LevelData.GetLevelStars(1));
        PlayerPrefs.SetInt("CurrentLevel", 0);
        Load(1);
        // Level 0 stays in gameplay after a count of 5.
        LevelManager.mInstance.CheckLevelProgress(5);
        Host.Frame();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void VictoryRecordsTheLevelAndPaysAndFailureRecordsNothing()
    {
        // Three wins with 60, 130 and 59 seconds left: 60 gives 2 stars, and the later runs leave
        // 3.
        foreach (var secondsLeft in new[] { 60f, 130f, 59f })
        {
            Load(1);
            ScoreManager.mInstance.AddScore(100);
            GameManager.mInstance.Gameplay_Seconds = secondsLeft;
            GameManager.mInstance.SetVictory();
            Host.Frame();
            Assert.Equal(secondsLeft == 60 ? 2 : 3, LevelData.GetLevelStars(0));
        }
        // The best record keeps the most time left, 130 s, as "02:10"; the three wins pay 300
        // coins together.
        Assert.Equal("02:10", LevelData.GetLevelBestScore(0));
        Assert.Equal(300, GameData.GetTotalCoins());
        // A win opens only the next level, not the one after it.
        Assert.True(LevelSelectionManager.mInstance.mLevels[1].GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.False(LevelSelectionManager.mInstance.mLevels[2].GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.True(Find("Levels").activeSelf);
        Assert.Contains("RatePopup animates ScaleUp", output.ToString());
        PlayerPrefs.SetInt("CurrentLevel", 1);
        Load(1);
        ScoreManager.mInstance.AddScore(100);
        // A failed run pays nothing and writes no best time, yet still lands on the level list.
        GameManager.mInstance.SetFailed();
        Host.Frame();
        Assert.Equal(300, GameData.GetTotalCoins());
        Assert.Equal("--:--", LevelData.GetLevelBestScore(1));
        Assert.True(Find("Levels").activeSelf);
    }

    [Fact]
    public void SignFacesTheCameraAndTheArenaTakesOneOfItsMaterials()
    {
        Load(1);
        // A tenth of a second lets the sign turn toward the camera.
        Host.Run(0.1f);
        Vector3 toCamera = RCC_Camera.mInstance.cam.transform.position - Find("Sign").transform.position;
        // The sign's yaw must equal atan2 of the x and z offsets to the camera, in degrees.
        Assert.Equal(Math.Atan2(toCamera.x, toCamera.z) * 180 / Math.PI, Find("Sign").transform.localEulerAngles.y, 3);
        var textures = Find("Arena").GetComponent<RandomTextures>();
        // The arena's material must be one of its listed materials.
        Assert.Contains(textures.mMesh.material, textures.mMaterials);
    }
}
