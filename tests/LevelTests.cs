/*
 * Drives level one with trigger enters, stays and exits, axis values, presses and frame steps,
 * then checks the hero's body, animator parameters, prefs counts, HUD and spawned clones. The
 * constructor loads lvl1 on first-launch prefs before each test, and 1200 frames count as twenty
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    public LevelTests() => InLevel();

    static Rigidbody2D Body => Hero.rd;

    static bool Exists(string name) => Obj(name) != null;

    /// <summary>
    /// The HUD shows the defaults 500 and 5. The startup message lasts through 239 frames and is
    /// gone by 241, and pausing logs an interstitial.
    /// </summary>
    [Fact]
    public void LevelStartShowsTheHudMessageAndMusic()
    {
        Assert.Equal("500", Get<Text>("TotalCoinD").text);
        Assert.Equal("5", Get<Text>("IceBallNo").text);
        Assert.True(Active("Startup"));
        Assert.StartsWith("Collect Three (3) Key", Get<Text>("StartupMessage").text);
        Assert.Equal("hero_6", Gc.music.clip.name);
        Assert.True(Gc.music.isPlaying && Gc.music2.isPlaying && Gc.music3.isPlaying);
        Do("frames 239");
        Assert.True(Active("Startup"));
        Do("frames 2");
        Assert.False(Active("Startup"));
        Assert.Contains("Interstitial shown", Do("call Player onpause") + log);
    }

    /// <summary>
    /// With the foot on ground, axis 1 gives x velocity 5 and speed 1. Axis -1 gives -5 and flips
    /// localScale.x, and push follows staying in or leaving a PushBox.
    /// </summary>
    [Fact]
    public void JoystickRunsTheHeroAndTurnsIt()
    {
        Do("stay Foot Ground1", "axis Horizontal 1", "frames 1");
        Assert.Equal(5f, Body.velocity.x);
        Assert.Equal(1f, Get<Animator>("Player").parameters["speed"]);
        Do("axis Horizontal -1", "stay Player PushBox", "frames 1");
        Assert.Equal(-5f, Body.velocity.x);
        Assert.Equal(-1f, Hero.transform.localScale.x);
        Assert.Equal(true, Get<Animator>("Player").parameters["push"]);
        Do("axis Horizontal 0", "exit Player PushBox", "frames 1");
        Assert.Equal(0f, Get<Animator>("Player").parameters["speed"]);
        Assert.Equal(false, Get<Animator>("Player").parameters["push"]);
    }

    /// <summary>
    /// A grounded jump gives y velocity 8; zeroing the velocity shows that a second press before
    /// landing does nothing. After the power jump pickup, 31 frames and a fresh landing, a jump
    /// gives 12.
    /// </summary>
    [Fact]
    public void JumpOncePerLandingAndHigherAfterAPowerJump()
    {
        Do("stay Foot Ground1", "press JumpButton");
        Assert.Equal(8f, Body.velocity.y);
        Body.velocity = Vector2.zero;
        Do("press JumpButton");
        Assert.Equal(0f, Body.velocity.y);
        Do("enter Player PowerJump", "frames 31", "stay Foot Ground1", "press JumpButton");
        Assert.Equal(12f, Body.velocity.y);
        Assert.False(Exists("PowerJump"));
    }

    /// <summary>
    /// Climbing runs with gravity 0 at one unit per 15 frames: 30 frames up reach y 2, and 15
    /// frames down return to y 1.
    /// </summary>
    [Fact]
    public void LadderTurnsGravityOffAndClimbs()
    {
        Do("enter Player Ladder", "axis Vertical 1", "frames 30");
        Assert.Equal(0f, Body.gravityScale);
        Assert.Equal(2f, Hero.transform.position.y, 2);
        Assert.Equal(true, Get<Animator>("Player").parameters["onclimb"]);
        Do("axis Vertical -1", "frames 15");
        Assert.Equal(1f, Hero.transform.position.y, 2);
        Do("exit Player Ladder", "frames 1");
        Assert.Equal(1f, Body.gravityScale);
    }

    /// <summary>
    /// One call spends a stick, 2 to 1, and a second call mid-flight spends none. Flight still
    /// holds at 1199 frames and has ended by 1201, with jump height 8 and gravity 1 restored.
    /// </summary>
    [Fact]
    public void BroomFliesTwentySecondsThenLands()
    {
        Do("call Player flyingstick", "axis Vertical -1", "frames 1");
        Assert.Equal(1, Pref("stick"));
        Assert.Equal(-5f, Body.velocity.y);
        Assert.Equal(0.1f, Body.gravityScale);
        Do("call Player flyingstick", "frames 1198");
        Assert.Equal(1, Pref("stick"));
        Assert.True(Hero.playeronstick);
        Do("frames 2");
        Assert.False(Hero.playeronstick);
        Assert.Equal(8f, Hero.jmpheight);
        Assert.Equal(1f, Body.gravityScale);
    }

    /// <summary>
    /// Two calls spend one cross, placed half a unit right of the hero standing at x 3. It is
    /// dropped after 1201 frames, its clone is gone 10 frames later, and the next call spends the
    /// last cross.
    /// </summary>
    [Fact]
    public void HolyCrossIsHeldTwentySecondsOneAtATime()
    {
        Do("call Player oncross", "call Player oncross", "move Player 3 4", "frames 1");
        Assert.Equal(1, Pref("cross"));
        Assert.Equal(3.5f, Obj("HolyCross(Clone)").transform.position.x);
        Do("frames 1200");
        Assert.False(Hero.crossinhand);
        Do("frames 10");
        Assert.False(Exists("HolyCross(Clone)"));
        Do("call Player oncross");
        Assert.Equal(0, Pref("cross"));
    }

    /// <summary>
    /// The ball flies the way the hero faces, and a blade it hits becomes an IceBlade. After axis
    /// -1 the ball spawns left of the hero and moves further left, and with the count at 0 a cast
    /// spawns nothing.
    /// </summary>
    [Fact]
    public void IceBallFliesTheWayTheHeroFacesAndFreezesABlade()
    {
        Do("call Player iball", "frames 5");
        Assert.Equal(4, Pref("iceball"));
        Assert.True(Obj("IceBall(Clone)").transform.position.x > 0.5f);
        Do("enter IceBall(Clone) Blade", "frames 2");
        Assert.False(Exists("Blade"));
        Assert.True(Exists("IceBlade(Clone)"));
        Do("frames 90", "axis Horizontal -1", "stay Foot Ground1", "frames 1", "call Player iball");
        float start = Obj("IceBall(Clone)").transform.position.x;
        Assert.True(start < Hero.transform.position.x);
        Do("frames 5");
        Assert.True(Obj("IceBall(Clone)").transform.position.x < start);
        PlayerPrefs.SetInt("iceball", 0);
        Do("frames 120", "call Player iball");
        Assert.False(Exists("IceBall(Clone)"));
    }

    /// <summary>
    /// A FireBoom the ball touches is removed and leaves a coin. One hit leaves the HeadBone at 50
    /// health and a second removes it, while a touched Joint is gone 61 frames later.
    /// </summary>
    [Fact]
    public void FireBallBurnsBoomsSpikesJointsAndHurtsAHeadbone()
    {
        Do("call Player fball", "enter FireBall(Clone) FireBoom", "frames 1");
        Assert.Equal(4, Pref("fireball"));
        Assert.False(Exists("FireBoom"));
        Assert.True(Exists("Coin(Clone)"));
        Do("frames 120", "call Player fball", "enter FireBall(Clone) HeadBone", "frames 1");
        Assert.Equal(50f, Get<Ghost>("HeadBone").health);
        Do("frames 120", "call Player fball", "enter FireBall(Clone) HeadBone", "frames 1", "frames 1");
        Assert.False(Exists("HeadBone"));
        Do("frames 120", "call Player fball", "enter FireBall(Clone) Joint", "frames 61");
        Assert.False(Exists("Joint"));
    }

    /// <summary>
    /// Each helper spends one, 2 to 1, and removes the ghost it touches within 61 frames. The witch
    /// is gone 180 frames later, and a hero facing left gets the wizard as WizardLeft.
    /// </summary>
    [Fact]
    public void WitchAndWizardKillTheirGhostsForCoins()
    {
        Do("call Player witchcomming", "enter Witch(Clone) WhiteWalker", "frames 61");
        Assert.Equal(1, Pref("witch"));
        Assert.False(Exists("WhiteWalker"));
        Assert.True(Exists("Coin(Clone)"));
        Do("frames 180");
        Assert.False(Exists("Witch(Clone)"));
        Do("axis Horizontal -1", "stay Foot Ground1", "frames 1", "call Player wizardcomming", "enter WizardLeft(Clone) FlyingGhost", "frames 61");
        Assert.Equal(1, Pref("wizard"));
        Assert.False(Exists("FlyingGhost"));
        Do("frames 60");
        Assert.False(Exists("WizardLeft(Clone)"));
    }

    /// <summary>
    /// Each pickup is entered twice without leaving but counts once: ice and fire go from 5 to 6,
    /// the other four from 2 to 3, and coins to 1. The shield holds at 1199 frames and is off by
    /// 1202.
    /// </summary>
    [Fact]
    public void PickupsAddToTheCountsAndTheShieldLastsTwentySeconds()
    {
        foreach (var pick in new[] { "PickIce", "PickFire", "PickCross", "PickStick", "PickWizard", "PickWitch", "PickCoin", "PickShield" })
            Do("enter Player " + pick, "enter Player " + pick);
        Assert.Equal(new[] { 6, 6, 3, 3, 3, 3 }, new[] { Pref("iceball"), Pref("fireball"), Pref("cross"), Pref("stick"), Pref("wizard"), Pref("witch") });
        Assert.Equal(1, Hero.coins);
        Assert.Equal(3, Hero.wizardno);
        Assert.True(Hero.shieldon);
        Do("frames 1199");
        Assert.True(Hero.shieldon);
        Do("frames 3");
        Assert.False(Hero.shieldon);
    }

    /// <summary>
    /// Key images go from alpha 0.4 to 1. Taking Key1 twice counts as one key, so two keys keep the
    /// door shut. The third key hides the door and makes its collider a trigger, and taken keys
    /// rise and then vanish.
    /// </summary>
    [Fact]
    public void ThreeKeysLightTheHudAndOpenTheDoor()
    {
        Assert.Equal(0.4f, Get<Image>("KeyImage1").color.a);
        Do("enter Player Key1", "enter Player Key1", "enter Player Key2", "frames 1");
        Assert.Equal(1f, Get<Image>("KeyImage1").color.a);
        Assert.Equal(2, Hero.key);
        Assert.True(Active("Door"));
        Do("frames 30");
        Assert.True(Obj("Key1").transform.position.y > 5f);
        Do("enter Player Key3", "frames 1");
        Assert.False(Active("Door"));
        Assert.True(Get<Collider2D>("DoorCollider").isTrigger);
        Do("frames 40");
        Assert.False(Exists("Key3"));
    }

    /// <summary>
    /// Takes all three keys, enters the opened door and steps the 19 frames the tests wait for the
    /// completion screen.
    /// </summary>
    void CompleteTheLevel() => Do("enter Player Key1", "enter Player Key2", "enter Player Key3", "frames 1", "enter Player DoorCollider", "frames 19");

    /// <summary>
    /// The bonus is the whole seconds left divided by 4, read before completion: with 181.7 seconds
    /// left, (int) gives 181 and 181 / 4 = 45, so 500 + 1 + 45 is saved. Completion unlocks lvl2,
    /// stops time and ignores Escape. Next loads lvl2 at time scale 1, and retry reloads it.
    /// </summary>
    [Fact]
    public void CompletingALevelAddsTheBonusUnlocksTheNextAndStopsTime()
    {
        Do("enter Player PickCoin", "frames 1");
        int bonus = (int)Hero.timeleft / 4;
        CompleteTheLevel();
        Assert.Equal(500 + 1 + bonus, Pref("totalcoins"));
        Assert.Equal(" " + bonus, Get<Text>("TimeBonus").text);
        Assert.Equal(1, Pref("lvl2"));
        Assert.True(Active("LevelComplete"));
        Assert.False(Active("Controls"));
        Assert.Equal(0f, Time.timeScale);
        Do("key Escape");
        Assert.False(Active("PauseMenu"));
        Do("call DoorCollider onnext", "frames 1");
        Assert.Equal("lvl2", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
        CompleteTheLevel();
        Do("call DoorCollider onretry LevelComplete", "frames 1");
        Assert.Equal("lvl2", Application.loadedLevelName);
    }

    /// <summary>
    /// With 2500 coins, completing lvl1 opens worlds 1 and 2 and lvl21 and lvl31, but not world3.
    /// With the coins reset to 0, completing lvl30 leaves world3 shut, while completing lvl40 opens
    /// world3 and lvl41.
    /// </summary>
    [Fact]
    public void TheDoorOpensWorldsByCoinsOrByItsChaptersFirstLevel()
    {
        PlayerPrefs.SetInt("totalcoins", 2500);
        CompleteTheLevel();
        Assert.Equal(new[] { 1, 1, 1, 1, 0 }, new[] { Pref("world1"), Pref("lvl21"), Pref("world2"), Pref("lvl31"), Pref("world3") });
        PlayerPrefs.SetInt("totalcoins", 0);
        Do("load lvl30", "frames 1");
        CompleteTheLevel();
        Assert.Equal(0, Pref("world3"));
        Do("load lvl40", "frames 1");
        CompleteTheLevel();
        Assert.Equal(new[] { 1, 1 }, new[] { Pref("world3"), Pref("lvl41") });
    }

    /// <summary>
    /// Two Blade enters and a Puncher leave 80, and a fresh Blade touch after exiting leaves 70, so
    /// a touch hurts once. Fire takes 10 on its 45th frame, and with the shield on none of these
    /// lower health.
    /// </summary>
    [Fact]
    public void HazardsHurtOnceATouchAndNotThroughAShield()
    {
        Do("enter Player Blade", "enter Player Blade", "enter Player Puncher");
        Assert.Equal(80, Hero.health);
        Do("exit Player Blade", "enter Player Blade", "enter Player Fire", "frames 44");
        Assert.Equal(70, Hero.health);
        Do("frames 1");
        Assert.Equal(60, Hero.health);
        Do("enter Player PickShield", "exit Player Blade", "enter Player Blade", "exit Player Puncher", "enter Player Puncher", "enter Player Fire", "frames 45");
        Assert.Equal(60, Hero.health);
    }

    /// <summary>
    /// A vent gives no lift at first. After 121 frames it sets y velocity 12 and gravity 0, and it
    /// is still lifting 45 frames later while lava has left health at 80. Twenty frames after that
    /// the lift stops, gravity is back at 1 and the vent collider is off.
    /// </summary>
    [Fact]
    public void VentsLiftWhileTheyBlowLavaBurnsAndWaterPutsOutTheFire()
    {
        Do("enter Player Vent", "enter Player Lava");
        Assert.Equal(0f, Body.velocity.y);
        Do("frames 121", "enter Player Vent", "enter Player Lava");
        Assert.Equal(12f, Body.velocity.y);
        Assert.Equal(0f, Body.gravityScale);
        Do("frames 45");
        Assert.Equal(80, Hero.health);
        Assert.Equal(12f, Body.velocity.y);
        Do("frames 20");
        Assert.Equal(0f, Body.velocity.y);
        Assert.Equal(1f, Body.gravityScale);
        Assert.False(Get<Collider2D>("Vent").enabled);
        Do("enter Player Water", "frames 1");
        Assert.False(Exists("FireWall"));
        Assert.False(Get<ParticleSystem>("WaterFlow").isStopped);
    }

    /// <summary>
    /// The flying ghost patrols at x velocity 2 and reverses on touching ground. With the hero at
    /// (185, 1), the fire ghost chases at 2 and after 120 frames shoots at (6, -15); moving the
    /// hero to y 20 takes it out of the area.
    /// </summary>
    [Fact]
    public void GhostsPatrolTurnChaseShootAndKill()
    {
        Do("frames 1");
        Assert.Equal(2f, Get<Rigidbody2D>("FlyingGhost").velocity.x);
        Do("enter FlyingGhost Ground1", "frames 1");
        Assert.Equal(-2f, Get<Rigidbody2D>("FlyingGhost").velocity.x);
        Do("move Player 185 1", "frames 1");
        Assert.True(Get<Ghost>("FireGhost").playerinarea);
        Assert.Equal(2f, Get<Rigidbody2D>("FireGhost").velocity.x);
        Do("frames 120");
        Assert.Equal(new Vector2(6f, -15f), Get<Rigidbody2D>("FireShot(Clone)").velocity);
        Do("move Player 185 20", "frames 1");
        Assert.False(Get<Ghost>("FireGhost").playerinarea);
        Do("enter Player FlyingGhost");
        Assert.Equal(0, Hero.health);
    }

    /// <summary>
    /// A fire ghost touching an IceBlade becomes a GhostIce clone and leaves a coin within 55
    /// frames.
    /// </summary>
    [Fact]
    public void FreezingTurnsAFireGhostToIce()
    {
        Do("call Player iball", "enter IceBall(Clone) Blade", "frames 2", "enter FireGhost IceBlade(Clone)", "frames 55");
        Assert.False(Exists("FireGhost"));
        Assert.True(Exists("GhostIce(Clone)"));
        Assert.True(Exists("Coin(Clone)"));
    }

    /// <summary>
    /// Spikes take 35. The first hit leaves 65 and play goes on; the second lands on exactly 30,
    /// stops time and offers health. Watching the video gives 30 + 50 = 80 and resumes the level
    /// music.
    /// </summary>
    [Fact]
    public void AtExactlyThirtyHealthAVideoOffersFiftyMore()
    {
        Do("enter Player Spikes", "exit Player Spikes", "frames 1");
        Assert.Equal(1f, Time.timeScale);
        Do("enter Player Spikes", "frames 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Active("RewardScreen"));
        Assert.Equal("Get 50+ Health !!!!", Get<Text>("RewardText").text);
        Do("call GameController ShowRewardedAd", "frames 1");
        Assert.Equal(80, Hero.health);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("RewardScreen"));
        Assert.Equal("hero_6", Gc.music.clip.name);
        Assert.True(Gc.music3.isPlaying);
    }

    /// <summary>
    /// Thorns take 20, so 30 becomes 10 and no offer appears, because only exactly 30 brings one. A
    /// Skipped result for the offer at 30 resumes play.
    /// </summary>
    [Fact]
    public void SkippingTheHealthVideoResumesAndAHitPastThirtyOffersNothing()
    {
        Do("enter Player Spikes", "exit Player Spikes", "enter Player Spikes", "frames 1", "call GameController skipad", "frames 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("RewardScreen"));
        Do("exit Player Spikes", "enter Player Thorns", "frames 1");
        Assert.Equal(10, Hero.health);
        Assert.Equal(1f, Time.timeScale);
        Hero.health = 65;
        Do("exit Player Thorns", "enter Player Spikes", "frames 1", "call GameController HandleShowResult Skipped", "frames 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("RewardScreen"));
    }

    /// <summary>
    /// GameOver appears on the 61st frame after the touch, stops time and blocks pause, and retry
    /// restores 100 health. When 1.5 seconds run out, restarting offers a video whose result clears
    /// GameOver.
    /// </summary>
    [Fact]
    public void AtZeroHealthTheGameIsOverAndRetryReloads()
    {
        Do("enter Player FlyingGhost", "frames 1");
        Assert.Equal(1, Hero.health);
        Assert.False(Get<ParticleSystem>("DeathEffect").isStopped);
        Do("frames 59");
        Assert.False(Active("GameOver"));
        Do("frames 1");
        Assert.True(Active("GameOver"));
        Assert.Equal(0f, Time.timeScale);
        Do("key Escape");
        Assert.True(Active("GameOver") && !Active("PauseMenu"));
        Do("call Player onretry GameOver", "frames 1");
        Assert.Equal(100, Hero.health);
        Assert.Equal(1f, Time.timeScale);
        Hero.timeleft = 1.5f;
        Do("frames 100", "call GameController restartLvl GameOver", "frames 1");
        Assert.True(Active("GameOver") && Active("RewardScreen"));
        Assert.Equal("Retry Level By Watching Video", Get<Text>("RewardText").text);
        Do("call GameController ShowRewardedAd", "frames 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("GameOver"));
        Assert.Equal(100, Hero.health);
    }

    /// <summary>
    /// Pause hides the controls and sets time scale 0. Showcard toggles the cards panel, and
    /// choosing the main menu from pause loads Main with time restored.
    /// </summary>
    [Fact]
    public void PauseResumeCardsAndMainMenu()
    {
        Do("key Escape");
        Assert.True(Active("PauseMenu"));
        Assert.False(Active("Controls"));
        Assert.Equal(0f, Time.timeScale);
        Do("call Player onresume");
        Assert.False(Active("PauseMenu"));
        Assert.Equal(1f, Time.timeScale);
        Do("call Player showcard");
        Assert.True(Active("Cards"));
        Do("call Player showcard");
        Assert.False(Active("Cards"));
        Do("call Player onpause", "call Player mainmenu", "frames 1");
        Assert.Equal("Main", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>
    /// Running right for 120 frames from x 10 puts the camera near (14, 3, -10) and moves the
    /// background offset 0.005 a frame, reaching 0.6. With music saved as 0, CrossAudio is muted
    /// when the level reloads.
    /// </summary>
    [Fact]
    public void CameraFollowsAndSceneryMoves()
    {
        var camera = Obj("MainCamera").transform;
        Do("move Player 10 0", "axis Horizontal 1", "frames 120");
        Assert.Equal(14f, camera.position.x, 1);
        Assert.Equal(3f, camera.position.y, 1);
        Assert.Equal(-10f, camera.position.z);
        Assert.Equal(0.005f * 120, Get<SpriteRenderer>("Background").material.mainTextureOffset.x, 3);
        Assert.NotEqual(Quaternion.identity, Obj("Decor").transform.rotation);
        Assert.Equal(0f, Obj("Banner").transform.position.x, 3);
        Do("call Player selecteffect SelectButton", "frames 10");
        Assert.NotEqual(0f, Obj("SelectButton").transform.position.y);
        Do("stay Foot Ground1", "call Player footstep");
        Assert.Equal("hero_16", Gc.sound.lastOneShot.name);
        Assert.True(Get<AudioSource>("CrossAudio").isPlaying);
        PlayerPrefs.SetInt("music", 0);
        Do("load lvl1", "frames 1");
        Assert.True(Get<AudioSource>("CrossAudio").mute);
    }

    /// <summary>
    /// Standing on the platform sets velocity (0, -5). The hero keeps its x offset from the moving
    /// platform and stays still after leaving it.
    /// </summary>
    [Fact]
    public void TheHeroRidesAMovingPlatform()
    {
        Do("move Player 85 1", "stay Player Platform");
        Assert.Equal(new Vector2(0f, -5f), Body.velocity);
        Do("frames 30");
        var offset = Hero.transform.position.x - Obj("Platform").transform.position.x;
        Do("frames 30");
        Assert.NotEqual(85f, Obj("Platform").transform.position.x, 1);
        Assert.Equal(offset, Hero.transform.position.x - Obj("Platform").transform.position.x, 3);
        Do("exit Player Platform", "frames 1");
        var x = Hero.transform.position.x;
        Do("frames 30");
        Assert.Equal(x, Hero.transform.position.x);
    }
}
