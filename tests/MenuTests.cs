/*
 * Checks the main menu and store from first launch: saved defaults, the sound and music toggles,
 * settings and back, and the five-minute daily reward with its carry-over across restarts. It also
 * covers coin purchases of items, OpenIAB pack purchases, rewarded videos and the level startup
 * message. Some tests call Game.Start again on the same prefs file to see what persisted.
 */
using System;
using System.Linq;
using OnePF;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// First launch saves 5 ice and fire balls, 2 of each helper, 500 coins, and sound and music
    /// on. The GameController outlives scene loads. After a store buy and a quit, the restart keeps
    /// 6 ice and 450 coins rather than writing the defaults again.
    /// </summary>
    [Fact]
    public void FirstLaunchSetsDefaultsOnceAndKeepsOneGameController()
    {
        Assert.Equal(new[] { 5, 5, 2, 2, 2, 2, 500, 1, 1 },
            new[] { "iceball", "fireball", "witch", "wizard", "cross", "stick", "totalcoins", "sound", "music" }.Select(Pref));
        var first = Gc;
        Do("load lvlselect", "frames 1", "load lvl1", "frames 1");
        Assert.Same(first, Gc);
        Assert.True(first);
        Do("call Player store_open Display", "call GameController buy BuyIce", "quit");
        Game.Start(prefs);
        Assert.Equal(6, Pref("iceball"));
        Assert.Equal(450, Pref("totalcoins"));
    }

    [Fact]
    public void MainMenuShowsCoinsPlaysMusicShowsSettingsAndLogsTheScreen()
    {
        Assert.Equal("500", Get<Text>("Coins").text);
        Assert.Equal("menu_music", Get<AudioSource>("Music").clip.name);
        Assert.True(Get<AudioSource>("Music").isPlaying);
        Assert.True(Get<Toggle>("SoundToggle").isOn && Get<Toggle>("MusicToggle").isOn);
        Assert.Contains("Screen: MainMenu", log.ToString());
        PlayerPrefs.SetInt("music", 0);
        Do("load Main", "frames 2");
        Assert.False(Get<Toggle>("MusicToggle").isOn);
        Assert.True(Get<Toggle>("SoundToggle").isOn);
    }

    /// <summary>
    /// Pressing a toggle flips it as a touch would. Two frames later the prefs hold 0 and the sound
    /// and music sources are muted.
    /// </summary>
    [Fact]
    public void TogglesSaveAndMuteTheSources()
    {
        Do("call MainMenu onsettings MainScreen", "press SoundToggle", "press MusicToggle", "frames 2");
        Assert.Equal(0, Pref("sound"));
        Assert.Equal(0, Pref("music"));
        Assert.True(Get<AudioSource>("Sound").mute && Get<AudioSource>("Music").mute && Get<AudioSource>("Music3").mute);
        Do("press MusicToggle", "frames 1", "call MainMenu ticktoggle");
        Assert.Equal(1, Pref("music"));
        Assert.False(Get<AudioSource>("Music").mute);
        Assert.Equal("tick", Get<AudioSource>("Sound").lastOneShot.name);
        Do("call MainMenu sound");
        Assert.Equal("button", Get<AudioSource>("Sound").lastOneShot.name);
    }

    [Fact]
    public void SettingsOpenAndBackReturnsThenQuits()
    {
        Do("call MainMenu onsettings MainScreen");
        Assert.True(Active("SettingScreen"));
        Assert.False(Active("MainScreen"));
        Do("call MainMenu back");
        Assert.False(Active("SettingScreen"));
        Assert.True(Active("MainScreen"));
        Assert.False(Engine.quit);
        Do("key Escape");
        Assert.True(Engine.quit);
    }

    /// <summary>
    /// The countdown starts at five minutes: after 30 frames the label reads 04:59, and after 18000
    /// more it reads Get Reward. Claiming twice pays 20 only once, 500 to 520, and the countdown
    /// restarts.
    /// </summary>
    [Fact]
    public void DailyRewardCountsDownThenPaysTwentyOnce()
    {
        Do("frames 30");
        Assert.Equal("04:59", Get<Text>("RewardTime").text);
        Do("frames 18000");
        Assert.Equal("Get Reward", Get<Text>("RewardTime").text);
        Do("call MainMenu onclickrewad MainScreen", "call MainMenu onrewar", "call MainMenu onrewar", "frames 1");
        Assert.Equal(520, Pref("totalcoins"));
        Assert.Equal("04:59", Get<Text>("RewardTime").text);
    }

    /// <summary>
    /// A reward that came due in the level select or a level still shows as due back in Main until
    /// it is claimed.
    /// </summary>
    [Fact]
    public void ARewardDueOutsideTheMenuStaysDueUntilClaimed()
    {
        Do("call MainMenu onclikplay", "frames 18000", "call LevelManager onback", "frames 2");
        Assert.Equal("Get Reward", Get<Text>("RewardTime").text);
        Do("call MainMenu onclikplay", "frames 2", "load lvl1", "frames 60", "load Main", "frames 2");
        Assert.Equal("Get Reward", Get<Text>("RewardTime").text);
        Do("call MainMenu onrewar", "call MainMenu onrewar", "frames 1");
        Assert.Equal(520, Pref("totalcoins"));
        Assert.Equal("04:59", Get<Text>("RewardTime").text);
    }

    /// <summary>
    /// Quitting saves the remainder as rewardtime. With LastTime moved 125 seconds back, the
    /// restarted timevalue is 124.5 to 126.5 seconds less than that remainder. Two hours away makes
    /// the reward ready.
    /// </summary>
    [Fact]
    public void DailyRewardCarriesOverARestartLessTheTimeAway()
    {
        Do("frames 600", "quit");
        float left = PlayerPrefs.GetFloat("rewardtime");
        PlayerPrefs.SetString("LastTime", DateTime.Now.AddSeconds(-125).ToString());
        PlayerPrefs.Save();
        Game.Start(prefs);
        Assert.InRange(Gc.timevalue, left - 126.5f, left - 124.5f);
        PlayerPrefs.SetString("LastTime", DateTime.Now.AddHours(-2).ToString());
        PlayerPrefs.Save();
        Game.Start(prefs);
        Do("frames 1");
        Assert.True(MainMenu.insm.reward);
    }

    /// <summary>
    /// Ice, cross and witch cost 50, 80 and 150, so 500 falls to 220. Both back calls return to the
    /// screen the store replaced.
    /// </summary>
    [Fact]
    public void StoreBuysWithCoinsAndBackReshowsTheScreenLeft()
    {
        Do("call MainMenu onStore MainScreen");
        Assert.True(Active("Store"));
        Assert.False(Active("MainScreen"));
        Do("call GameController buy BuyIce", "call GameController buy BuyCross", "call GameController buy BuyWitch");
        Assert.Equal(500 - 50 - 80 - 150, Pref("totalcoins"));
        Assert.Equal(new[] { 6, 3, 3 }, new[] { Pref("iceball"), Pref("cross"), Pref("witch") });
        Do("call GameController back");
        Assert.False(Active("Store"));
        Assert.True(Active("MainScreen"));
        Do("call MainMenu onStore MainScreen", "call MainMenu back");
        Assert.False(Active("Store"));
        Assert.True(Active("MainScreen"));
    }

    /// <summary>
    /// At 79 coins neither cross (80) nor wizard can be bought, and at 49 neither can fire; a buy
    /// below its price changes nothing.
    /// </summary>
    [Fact]
    public void StoreBuysNothingUnderThePrice()
    {
        PlayerPrefs.SetInt("totalcoins", 79);
        Do("call MainMenu onStore MainScreen", "call GameController buy BuyCross", "call GameController buy BuyWizard");
        Assert.Equal(79, Pref("totalcoins"));
        Assert.Equal(2, Pref("cross"));
        PlayerPrefs.SetInt("totalcoins", 49);
        Do("call GameController buy BuyFire");
        Assert.Equal(5, Pref("fireball"));
    }

    /// <summary>
    /// Back restores time scale 1 and shows the Display panel that was passed in.
    /// </summary>
    [Fact]
    public void StoreOpensFromALevelWithTimeStopped()
    {
        InLevel();
        Do("call Player store_open Display");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Active("Store"));
        Do("call GameController back");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Active("Display"));
    }

    [Fact]
    public void UnpaidPackPurchaseFailsAndPaysNothing()
    {
        Do("call MainMenu onStore MainScreen", "call GameController coinbuy 1");
        Assert.Equal("Transaction Failed Try Again Later !!", Get<Text>("PopupText").text);
        Assert.True(Active("Popup"));
        Assert.Equal(500, Pref("totalcoins"));
        Do("call GameController msgexit");
        Assert.False(Active("Popup"));
        Assert.True(Active("Store"));
    }

    /// <summary>
    /// Pack 1 adds 1000, and 1500 opens world1 and lvl21. Pack 2 adds 5000, and 6500 opens the
    /// rest, matching the 1000, 2500 and 5000 chapter thresholds.
    /// </summary>
    [Fact]
    public void PaidPackAddsCoinsAndOpensTheWorlds()
    {
        OpenIAB.answersPaid = true;
        Do("call GameController coinbuy 1");
        Assert.Equal(1500, Pref("totalcoins"));
        Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { Pref("world1"), Pref("lvl21"), Pref("world2"), Pref("world3") });
        Do("call GameController coinbuy 2");
        Assert.Equal(6500, Pref("totalcoins"));
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Pref("world2"), Pref("lvl31"), Pref("world3"), Pref("lvl41") });
        Assert.Equal("Pack purchase Successed !!", Get<Text>("PopupText").text);
        Assert.Contains("consumePurchaseSucceededEvent: Purchase coins_5000", log.ToString());
    }

    /// <summary>
    /// Prices are saved as product_1 and product_2 only once the store lists coins_1000 and
    /// coins_5000.
    /// </summary>
    [Fact]
    public void InventoryQuerySavesThePricesOnlyWhenTheStoreListsThePacks()
    {
        Do("call GameController loadQuery");
        Assert.Equal("", PlayerPrefs.GetString("product_1"));
        OpenIAB.storeProducts["coins_1000"] = "$0.99";
        OpenIAB.storeProducts["coins_5000"] = "$3.99";
        Do("call GameController loadQuery");
        Assert.Equal("$0.99", PlayerPrefs.GetString("product_1"));
        Assert.Equal("$3.99", PlayerPrefs.GetString("product_2"));
    }

    [Fact]
    public void VideoForCoinsAddsAHundredWithAPopup()
    {
        Do("call MainMenu onclickrewad MainScreen", "call MainMenu rewardclick RewardCanvas");
        Assert.Equal(600, Pref("totalcoins"));
        Assert.Equal("You Get 100 Coins !!", Get<Text>("PopupText").text);
        Do("call GameController msgexit");
        Assert.False(Active("Popup"));
        Assert.True(Active("RewardCanvas"));
    }

    /// <summary>
    /// Each rewardclick pays 100, so two reach 700; the Skipped and Failed results add nothing.
    /// </summary>
    [Fact]
    public void SkippedOrFailedVideoPaysNothingAndResumes()
    {
        Do("call MainMenu onclickrewad MainScreen", "call MainMenu rewardclick RewardCanvas", "call GameController msgexit",
            "call MainMenu rewardclick RewardCanvas", "call GameController HandleShowResult Skipped");
        Assert.True(Active("RewardCanvas"));
        Do("call GameController HandleShowResult Failed");
        Assert.Equal("opps !! Reward failed. ", Get<Text>("PopupText").text);
        Assert.Equal(700, Pref("totalcoins"));
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>
    /// Exitpopup saves msgshow as 1, and a newly loaded level then skips the startup message.
    /// </summary>
    [Fact]
    public void StartupMessageCanBeTurnedOff()
    {
        InLevel();
        Assert.True(Active("Startup"));
        Do("call GameController exitpopup Startup", "frames 1", "load lvl2", "frames 2");
        Assert.Equal(1, Pref("msgshow"));
        Assert.False(Active("Startup"));
    }

    [Fact]
    public void PlayUnlocksLevelOneAndOpensTheLevelSelect()
    {
        Do("call MainMenu onclikplay", "frames 2");
        Assert.Equal("lvlselect", Application.loadedLevelName);
        Assert.Equal(1, Pref("lvl1"));
        Assert.True(Get<Button>("lvl1").interactable);
    }
}
