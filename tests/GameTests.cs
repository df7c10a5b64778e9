// Plays the game as a player does, through the start's scene and frame loop (example/): one test for
// each thing a player can do, then the rules those rest on. Each test starts from empty prefs and a
// freshly loaded scene. The engine's state is static, so the tests run one at a time.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance of this class for each test, so the constructor below runs before
/// every test. The engine state it resets is static and outlives the instance.
/// </summary>
public class GameTests
{
    /// <summary>
    /// The prefs path is set before DeleteAll so that the wipe hits this test file. The store lists
    /// are cleared before Session.Start so the start sees no earlier test's purchases.
    /// </summary>
    public GameTests()
    {
        // Every test shares this one file in the temp directory. That works only because parallel
        // runs are turned off for the assembly.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
        PlayerPrefs.DeleteAll();
        // Tests add product names here so that the store answers a purchase of them as paid. The
        // list lives on a singleton, so it would carry over between tests without this clear.
        Store.paidProducts.Clear();
        // Tests add product names here so that RestorePurchases has something to grant.
        Store.ownedProducts.Clear();
        Session.Start();
    }

    /// <summary>
    /// The same singleton object serves every test, which is why the constructor clears both of its
    /// lists.
    /// </summary>
    static UM_InAppPurchaseManager Store
    {
        get { return SA_Singleton<UM_InAppPurchaseManager>.instance; }
    }

    // Plays the lines; returns what the last one printed and showed.
    static string Do(params string[] lines)
    {
        // With no lines, the result is this empty string.
        string seen = string.Empty;
        // Only the output of the last line is kept. A test that needs an earlier line's output
        // must call Do for that line on its own.
        foreach (string line in lines) seen = Session.Do(line);
        return seen;
    }

    // What is showing on the last line a player sees, ships without their height.
    static List<string> Showing(string seen)
    {
        // TrimEnd drops any trailing newline first, so Last picks the final line that has text.
        // Substring then keeps what lies between the first character and the first ']'. For
        // example, "[Main ship (2.5), Play screen]" gives "Main ship (2.5), Play screen", and the
        // split on " (" turns that into Main ship and Play screen. A line with no ']' makes the
        // Substring length negative, and the call throws.
        string last = seen.TrimEnd().Split('\n').Last();
        return last.Substring(1, last.IndexOf(']') - 1).Split(", ").Select(s => s.Split(" (")[0]).ToList();
    }

    static string StartRun()
    {
        // The loading bar stays up through 4.9 seconds, so 5.1 seconds puts the run past it.
        return Do("PLay_Btn", "wait 5.1");
    }

    static string LoseAllLives()
    {
        // The run starts with three lives. The first two hits are each followed by a one-second
        // wait and a retry, so the third hit takes the last life.
        Do("hit", "wait 1", "RetryButton", "hit", "wait 1", "RetryButton");
        return Do("hit");
    }

    static int Made(string name)
    {
        // Unity names instantiated copies with a "(Clone)" suffix. Only objects still in the scene
        // are counted, so shots already destroyed are missed.
        return Engine.scene.Count(o => o.name == name + "(Clone)");
    }

    static Transform Ship()
    {
        // Scene reloads replace GUI_Manager.instance, so the ship is looked up on every call
        // rather than cached.
        return GUI_Manager.instance._spaceShip.transform;
    }

    // What a player can do

    [Fact]
    public void StartLoadsTheSavedSettingsAndStartsTheServices()
    {
        // These prefs are written after the constructor's start, so the second Session.Start is
        // what reads them back.
        PlayerPrefs.SetInt("Coins", 4200);
        PlayerPrefs.SetInt("isMusicOff", 1);
        PlayerPrefs.SetInt("HighestDistanceCovered", 900);
        string seen = Session.Start();
        Assert.Contains("(store connected)", seen);
        Assert.Contains("(Facebook SDK started)", seen);
        Assert.Contains("(ads started)", seen);
        Assert.Contains("(leaderboard service connected)", seen);
        Assert.Equal(new[] { "Main menu" }, Showing(seen));
        Assert.Contains("Menu coins 4200", seen);
        Assert.Equal(900, GUI_Manager.instance.HighestDistanceCovered);
        // Both the settings label and the disabled AudioSource come from the saved isMusicOff
        // value.
        Assert.Contains("Music off", Showing(Do("Settings_Btn")));
        Assert.False(GUI_Manager.instance.GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void MenuScreensOpenAndGoBack()
    {
        Assert.Equal(new[] { "About" }, Showing(Do("About_Btn")));
        Assert.Equal(new[] { "Main menu" }, Showing(Do("About_backBtn")));
        Assert.Equal(new[] { "Score" }, Showing(Do("Score_Btn")));
        Assert.Equal(new[] { "Main menu" }, Showing(Do("Score_backBtn")));
        Assert.Equal(new[] { "Settings" }, Showing(Do("Settings_Btn")));
        Assert.Equal(new[] { "Main menu" }, Showing(Do("Settings_backBtn")));
        // The credit button only opens an outside page, and the output reports the opening.
        Assert.Contains("(opens http://www.studio.example/)", Do("Credit_Btn"));
    }

    [Fact]
    public void MusicAndSoundAreSavedAndBothAreReadBackAtStart()
    {
        // Each toggle flips its pref from the empty default of 0 to 1.
        Do("Settings_Btn", "musicOnOff", "soundOnOff");
        Assert.Equal(1, PlayerPrefs.GetInt("isMusicOff"));
        Assert.Equal(1, PlayerPrefs.GetInt("isSoundOff"));
        // playAgain reloads the scene, so the label seen here is read back from prefs.
        Assert.Contains("Music off", Showing(Do("playAgain", "Settings_Btn")));
        Assert.Equal(1, PlayerPrefs.GetInt("isSoundOff"));
        // Sound is still off, so playAudio prints nothing.
        Assert.DoesNotContain("(sound:", Do("playAudio green shot sound"));
        string seen = Do("musicOnOff");
        Assert.DoesNotContain("Music off", Showing(seen));
        Assert.Equal(0, PlayerPrefs.GetInt("isMusicOff"));
        // Turning music back on also starts the camera's audio.
        Assert.True(Camera.main.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void PlayShowsTheLoadingBarForFiveSecondsThenFliesTheLastChosenShip()
    {
        // Ship 2 is saved as owned and last chosen, and the restart makes the start read both.
        PlayerPrefs.SetInt("Spaceship_2", 1);
        PlayerPrefs.SetInt("LastSelectedShip", 2);
        Session.Start();
        // At 4.9 seconds the bar is still up; 0.2 seconds more crosses the five-second mark.
        Assert.Equal(new[] { "Loading" }, Showing(Do("PLay_Btn", "wait 4.9")));
        List<string> showing = Showing(Do("wait 0.2"));
        Assert.Contains("Ship 2", showing);
        Assert.Contains("Moon stage", showing);
        Assert.Contains("Play screen", showing);
        Assert.DoesNotContain("Main ship", showing);
    }

    [Fact]
    public void TheRunCountsSixteenMetresASecondHalvedInSlowMotionAndScrollsTheStage()
    {
        StartRun();
        Transform surface = GameObject.FindGameObjectWithTag("MovingSurface").transform;
        float x = surface.position.x;
        float meters = Controls._total_meter;
        string seen = Do("wait 1");
        // One second at 16 m/s gives 16 m, and the range allows for where frame steps fall.
        Assert.InRange(Controls._total_meter - meters, 15.5f, 16.5f);
        // The HUD shows the distance truncated to an int.
        Assert.Contains("Distance " + (int)Controls._total_meter + " | Coins 0 | Lives 3", seen);
        // The stage scrolls toward negative x while the ship flies.
        Assert.True(surface.position.x < x);
        Do("screen_slowmoBooster");
        meters = Controls._total_meter;
        Do("wait 1");
        // Slow motion halves the rate, giving about 8 m in the second.
        Assert.InRange(Controls._total_meter - meters, 7.5f, 8.5f);
    }

    [Fact]
    public void FlyButtonsClimbAndLetTheShipFall()
    {
        StartRun();
        float y = Ship().position.y;
        Do("flyPlane", "wait 1");
        Assert.True(Ship().position.y > y + 3);
        y = Ship().position.y;
        Do("flydownPlane", "wait 1");
        Assert.True(Ship().position.y < y);
    }

    [Fact]
    public void FireButtonsShootThreeWithTheTripleBulletAndNothingWhilePaused()
    {
        StartRun();
        // The shot counts add up across steps. The button makes 1 and LeftControl fires once more
        // for 2. With the triple bullet, one press adds 3, for 5.
        Assert.Contains("made: Green shot x1", Do("Green_fire_Btn"));
        Assert.Contains("Green shot x2", Do("key LeftControl"));
        Assert.Contains("Green shot x5", Do("screen_bulletBooster", "Green_fire_Btn"));
        // Holding the red button keeps firing, which makes 8 to 10 shots a second.
        Do("Red_fire_Btn_down", "wait 1");
        int red = Made("Red shot");
        Assert.InRange(red, 8, 10);
        Do("Red_fire_Btn_up", "wait 1");
        // Once the button is released, no more red shots appear.
        Assert.Equal(red, Made("Red shot"));
        // The boosters panel pauses play, so neither the green press nor a held red button adds
        // shots.
        Do("boosters", "Green_fire_Btn", "Red_fire_Btn_down", "wait 1");
        Assert.Equal(5, Made("Green shot"));
        Assert.Equal(red, Made("Red shot"));
    }

    [Fact]
    public void BoostersPanelPausesAndEachBoosterEndsTheOthers()
    {
        StartRun();
        // The same button opens the panel and pauses; pressing it again closes the panel and
        // resumes.
        string seen = Do("boosters");
        Assert.Contains("Boosters panel", Showing(seen));
        Assert.Contains("Machine gun booster", Showing(seen));
        Assert.EndsWith("paused", seen);
        Assert.DoesNotContain("paused", Do("boosters"));
        seen = Do("screen_shieldBooster");
        Assert.Contains("Shield icon", Showing(seen));
        Assert.Contains("shield", Showing(seen));
        // The shield shows a booster time of 9.
        Assert.Contains("Booster time 9", seen);
        // Starting the friend booster ends the shield. After 0.2 seconds its icon is gone and the
        // time reads 19.
        seen = Do("StartThisBoosterEffect screen_friendBooster", "wait 0.2");
        Assert.DoesNotContain("Shield icon", Showing(seen));
        Assert.Contains("Friend Booster", Showing(seen));
        Assert.Contains("Booster time 19", seen);
        // The rocket booster ends the friend booster, and firing one rocket leaves 9 uses.
        seen = Do("screen_rocketBooster", "onscreen_RocketBoosterFunction");
        Assert.DoesNotContain("Friend Booster", Showing(seen));
        Assert.Contains("Uses left 9", seen);
        Assert.Contains("Rocket x1", seen);
        // The bomb button takes the place of the rocket button, while the rocket booster stays
        // listed in the panel.
        seen = Do("screen_Bomb_Booster", "onscreen_bomb_booster_function");
        Assert.Contains("Uses left 4", seen);
        Assert.Contains("Bomb button", Showing(seen));
        Assert.DoesNotContain("Rocket button", Showing(seen));
        Assert.Contains("Rocket booster", Showing(seen));
    }

    [Fact]
    public void APaidBoosterFillsTheBoughtSlotAndActivatingStartsIt()
    {
        // Marked as paid, the slow-motion purchase goes through. The bought slot takes the
        // booster's sprite, whose name the next assertions check.
        Store.paidProducts.Add("SlowMotionBooster");
        StartRun();
        Assert.Contains("Bought booster", Showing(Do("shop_slowMoBooster")));
        Assert.Equal("screen_slowmoBooster", GUI_Manager.instance.BoughtBooster.sprite.name);
        List<string> showing = Showing(Do("ActivateBoughtBooster", "wait 0.2"));
        Assert.DoesNotContain("Bought booster", showing);
        Assert.Contains("Slow motion icon", showing);
    }

    [Fact]
    public void ShipShopPausesSwitchesTabsSelectsAnOwnedShipAndSavesCoins()
    {
        // Ship 1 is owned, so selecting it saves it as last chosen and leaves the 500 coins
        // untouched.
        PlayerPrefs.SetInt("Coins", 500);
        PlayerPrefs.SetInt("Spaceship_1", 1);
        Session.Start();
        string seen = Do("shopPanleActiveButton");
        Assert.EndsWith("paused", seen);
        Assert.Contains("Ships tab", Showing(seen));
        Assert.Contains("Select ship 1", Showing(seen));
        Assert.Contains("Buy ship 2", Showing(seen));
        Do("shop_button_spaceship_1");
        Assert.Equal(1, PlayerPrefs.GetInt("LastSelectedShip"));
        Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
        seen = Do("OpenBoosterScrollView");
        Assert.Contains("Boosters tab", Showing(seen));
        Assert.DoesNotContain("Ships tab", Showing(seen));
        Assert.Contains("Ships tab", Showing(Do("SpaceShipTab")));
        Assert.Contains("Boosters tab", Showing(Do("BoosterTab")));
        Assert.Contains("Shop coins 500", Do("StoreCoinsData"));
        // Leaving the shop returns to the main menu and ends the pause that opening it began.
        seen = Do("Shop_backBtn");
        Assert.Equal(new[] { "Main menu" }, Showing(seen));
        Assert.DoesNotContain("paused", seen);
    }

    [Fact]
    public void TheStoreAnswersUnpaidSoNothingIsGranted()
    {
        // Nothing is marked paid, so both purchases fail and grant nothing.
        StartRun();
        string seen = Do("shop_lifeBooster");
        Assert.Contains("(store: LifeBooster not paid, purchase failed)", seen);
        Assert.DoesNotContain("Bought booster", Showing(seen));
        LoseAllLives();
        // The one-second wait reaches the game-over screen that offers buying lives.
        seen = Do("wait 1", "BuyLifeAfterDeathInapp");
        Assert.Contains("(store: ThreeLife not paid, purchase failed)", seen);
        Assert.Contains("Game over", Showing(seen));
        Assert.Contains("(store: 0 purchases to restore)", Do("RestorePurchases"));
    }

    [Fact]
    public void LosingTheLastLifeSavesTheRunAndShowsTheGameOverScreens()
    {
        StartRun();
        // The two-second wait gives the run some distance before it is lost.
        Do("wait 2");
        string seen = LoseAllLives();
        Assert.Contains("(interstitial ad shown)", seen);
        // Right after the last hit, the first shown item is skipped. Only after 0.6 seconds does
        // Game over join You lose.
        Assert.Equal(new[] { "You lose" }, Showing(seen).Skip(1));
        // The saved distance is totalDistanceCovered truncated to an int.
        Assert.Equal((int)Controls.totalDistanceCovered, PlayerPrefs.GetInt("DistanceCovered"));
        // The best starts at 0 from the empty prefs, so this run raises it.
        Assert.Equal(PlayerPrefs.GetInt("DistanceCovered"), PlayerPrefs.GetInt("HighestDistanceCovered"));
        seen = Do("wait 0.6");
        Assert.Equal(new[] { "Game over", "You lose" }, Showing(seen));
        Assert.Contains("Final distance " + PlayerPrefs.GetInt("DistanceCovered"), seen);
        Assert.Contains("(leaderboard highscore: 0)", Do("LeaderBoard"));
        Assert.Equal(new[] { "Game over", "Game over tabs" }, Showing(Do("CloseYouLoseScreen")));
        Assert.Equal(new[] { "Game over", "You lose" }, Showing(Do("OpenYouLoseScreen")));
        Assert.Contains("Main menu", Showing(Do("GameOverBtn")));
    }

    [Fact]
    public void ReviveWithAFailedAdGoesOnWithOneLifeWhereTheRunStopped()
    {
        StartRun();
        LoseAllLives();
        Do("wait 1");
        // Reviving resumes from this distance. One more second adds about 16 m, so 15 to 17 is
        // allowed.
        float meters = Controls._total_meter;
        string seen = Do("Revive");
        // Even when the rewarded ad fails, the run is revived with one life.
        Assert.Contains("(ad rewardedVideo: no ad network, failed)", seen);
        Assert.Contains("Lives 1", seen);
        Assert.Contains("Main ship", Showing(seen));
        Assert.DoesNotContain("Game over", Showing(seen));
        Do("wait 1");
        Assert.InRange(Controls._total_meter - meters, 15, 17);
    }

    [Fact]
    public void AHitOpensTheRetryMenuAndRetryPutsTheShipBackOnASurfaceStartingFromRest()
    {
        StartRun();
        Do("flyPlane", "wait 1");
        // The hit costs one of three lives. The retry menu shows after 0.6 seconds with play
        // paused.
        string seen = Do("hit", "wait 0.6");
        Assert.Contains("Retry", Showing(seen));
        Assert.DoesNotContain("Main ship", Showing(seen));
        Assert.Contains("Lives left 2", seen);
        Assert.EndsWith("paused", seen);
        Transform surface = GameObject.FindGameObjectWithTag("MovingSurface").transform;
        float x = surface.position.x;
        seen = Do("RetryButton");
        Assert.Contains("Main ship", Showing(seen));
        Assert.DoesNotContain("paused", seen);
        // Retry puts the ship at the saved new position's height, compared to one decimal place.
        Assert.Equal(player.playerNewPosition.y, Ship().position.y, 1);
        Do("wait 0.5");
        // The stage moves far less in the first half second after retry than in a half second
        // three seconds later. Under a seventh of that later distance shows the speed builds up
        // from rest.
        float early = x - surface.position.x;
        x = surface.position.x;
        Do("wait 3", "wait 0.5");
        Assert.True(early < (x - surface.position.x) / 7);
    }

    [Fact]
    public void PlayAgainAndEscapeReloadTheSceneAndEscapeQuitsFromTheMenu()
    {
        GUI_Manager first = GUI_Manager.instance;
        StartRun();
        Assert.Equal(new[] { "Main menu" }, Showing(Do("key Escape")));
        // Escape during a run reloads the scene, which makes a new GUI_Manager.
        Assert.NotSame(first, GUI_Manager.instance);
        first = GUI_Manager.instance;
        StartRun();
        Assert.Equal(new[] { "Main menu" }, Showing(Do("playAgain")));
        Assert.NotSame(first, GUI_Manager.instance);
        first = GUI_Manager.instance;
        Do("gameOverBtnPress");
        Assert.NotSame(first, GUI_Manager.instance);
        // On the main menu, Escape quits instead of reloading.
        Do("key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void NextLevelLiveLevelScoreSoundAndShare()
    {
        StartRun();
        Assert.Contains("-> Moon stage", Do("GetLiveLevelObject"));
        Assert.Contains("Score 5", Do("AddScore 5"));
        Assert.Contains("(sound: green shot sound)", Do("playAudio green shot sound"));
        Do("soundOnOff");
        Assert.DoesNotContain("(sound:", Do("playAudio green shot sound"));
        Assert.Contains("Lava stage", Showing(Do("nextLevelButton")));
        // At this point the shared text reports a distance of 0.
        Assert.Contains("\"I travelled 0 meters", Do("ShareOnFacebook"));
    }

    // Rules those rest on

    [Fact]
    public void BestDistanceIsRaisedOnlyWhenBeaten()
    {
        // A short run does not beat 1000, so the best stays at 1000.
        PlayerPrefs.SetInt("HighestDistanceCovered", 1000);
        Session.Start();
        StartRun();
        LoseAllLives();
        Assert.Equal(1000, PlayerPrefs.GetInt("HighestDistanceCovered"));
        // The best is lowered to 10 before the second run, which playAgain starts from a fresh
        // scene.
        PlayerPrefs.SetInt("HighestDistanceCovered", 10);
        Do("playAgain");
        StartRun();
        LoseAllLives();
        // This run covers between 11 and 999 m, so it beats 10 and becomes the new best.
        Assert.InRange(PlayerPrefs.GetInt("DistanceCovered"), 11, 999);
        Assert.Equal(PlayerPrefs.GetInt("DistanceCovered"), PlayerPrefs.GetInt("HighestDistanceCovered"));
    }

    [Fact]
    public void NoLifeIsLostWhileInvisibleAndHitsCountAgainAfterTenSeconds()
    {
        StartRun();
        // While invisible, a hit keeps all three lives; after 10 seconds a hit costs one again.
        string seen = Do("screen_invisibilityBoosterButton", "hit");
        Assert.Contains("The obstacle passes through the ship.", seen);
        Assert.Contains("Lives 3", seen);
        Assert.Contains("Lives 2", Do("wait 10", "hit"));
    }

    [Fact]
    public void TheStageFadesIntoTheNextAt1500Metres()
    {
        StartRun();
        string seen = string.Empty;
        while (Controls._total_meter < 1500) seen = Do("wait 0.1");
        // The fade overlay shows while the moon stage is still up.
        Assert.Contains("Fade", Showing(seen));
        Assert.Contains("Moon stage", Showing(seen));
        seen = Do("wait 0.3");
        // After 0.3 seconds the lava stage has replaced the moon, and the fade is gone 0.5 seconds
        // after that.
        Assert.Contains("Lava stage", Showing(seen));
        Assert.DoesNotContain("Moon stage", Showing(seen));
        Assert.DoesNotContain("Fade", Showing(Do("wait 0.5")));
    }

    [Fact]
    public void ATimedBoosterResetsWhenItsCountRunsOut()
    {
        StartRun();
        // The count starts at 19, so 20 seconds is enough to run it out. That resets the flag,
        // removes the icon and the time, and prints the speed message.
        Assert.Contains("Booster time 19", Do("screen_doubleCoinBooster"));
        string seen = Do("wait 20");
        Assert.DoesNotContain("Double coins icon", Showing(seen));
        Assert.DoesNotContain("Booster time", seen);
        Assert.Contains("New Speed Set", seen);
        Assert.False(BoostersManager.doubleCoinBoosterActivated);
    }

    [Fact]
    public void The500MetreDashEndsOnDistance()
    {
        StartRun();
        float start = Controls._total_meter;
        // During the dash the ship's Rigidbody is kinematic.
        string seen = Do("screen_500_Meter_Booster", "wait 1.5");
        Assert.Contains("500 m dash", Showing(seen));
        Assert.True(Ship().GetComponent<Rigidbody>().isKinematic);
        seen = Do("wait 1");
        Assert.Contains("500 meter stopped", seen);
        Assert.DoesNotContain("500 m dash", Showing(seen));
        // The dash stops once it has covered 500 m, overshooting by at most 20. After that the
        // Rigidbody is no longer kinematic.
        Assert.InRange(Controls._total_meter - start, 500, 520);
        Assert.False(Ship().GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void AShipCostsItsCoinsAndTooFewCoinsGoToTheStore()
    {
        // 7000 coins cover ship 2 but not ship 3, so ship 3 goes to the store and fails unpaid.
        PlayerPrefs.SetInt("Coins", 7000);
        Session.Start();
        Do("shopPanleActiveButton");
        string seen = Do("shop_button_spaceship_3");
        Assert.Contains("(store: SpaceShip3 not paid, purchase failed)", seen);
        Assert.Contains("Buy ship 3", Showing(seen));
        seen = Do("shop_button_spaceship_2");
        Assert.Contains("Select ship 2", Showing(seen));
        Assert.DoesNotContain("Buy ship 2", Showing(seen));
        // Buying ship 2 spends all 7000 coins and makes it the chosen ship.
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(2, PlayerPrefs.GetInt("LastSelectedShip"));
    }

    [Fact]
    public void PaidPurchasesGrantTheShipAndThreeLivesAndRestoreGrantsOwnedShips()
    {
        // SpaceShip4 and ThreeLife are marked paid, so both purchases grant their items.
        Store.paidProducts.Add("SpaceShip4");
        Store.paidProducts.Add("ThreeLife");
        Do("shopPanleActiveButton");
        Assert.Contains("Select ship 4", Showing(Do("shop_button_spaceship_4")));
        Assert.Equal(4, PlayerPrefs.GetInt("LastSelectedShip"));
        Do("Shop_backBtn");
        StartRun();
        LoseAllLives();
        string seen = Do("wait 1", "BuyLifeAfterDeathInapp");
        // Buying lives after death restores 3 lives and flies ship 4, which the earlier purchase
        // made the chosen ship.
        Assert.Contains("Lives 3", seen);
        Assert.Contains("Ship 4", Showing(seen));
        // The restore grants ship 1 by setting its pref to 1.
        Store.ownedProducts.Add("SpaceShip1");
        Do("RestorePurchases");
        Assert.Equal(1, PlayerPrefs.GetInt("Spaceship_1"));
    }

    [Fact]
    public void ReviveOnAFinishedAdButNotOnASkippedOne()
    {
        StartRun();
        LoseAllLives();
        Do("wait 1");
        // A skipped ad leaves the game-over screen up; a finished ad revives with one life.
        Assert.Contains("Game over", Showing(Do("ReviveCallBack Skipped")));
        Assert.Contains("Lives 1", Do("ReviveCallBack Finished"));
    }

    [Fact]
    public void ShipPriceLabelsShowTheCoinPriceOnlyWhenTheCoinsAreEnough()
    {
        PlayerPrefs.SetInt("Coins", 7000);
        Session.Start();
        string seen = Do("shopPanleActiveButton");
        // Ship 2's price fits within 7000 coins, so its label shows the coin price. Ship 3's label
        // shows the store price instead.
        Assert.Contains("Ship 2 price 7000", seen);
        Assert.Contains("Ship 3 price $ 1.00", seen);
    }
}
