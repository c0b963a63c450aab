// The scenes, built in code as their scene files would be: objects, components and inspector values, with
// blank placeholders for art and sound. Prefabs stay out of the running scene.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register gives the engine one builder per scene name. Each builder creates objects, adds
/// components and fills their fields, and the added behaviours read those fields later.
/// </summary>
static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Main", MainScene);
        Engine.RegisterScene("lvlselect", LevelSelect);
        // Registers lvl1 to lvl50, matching the 50 level buttons LevelSelect makes and the door
        // targets that Level sets.
        for (int i = 1; i <= 50; i++)
        {
            // The for-loop variable is a single variable that every lambda would share, so without
            // this copy every level builder would see 51, its value after the loop.
            int n = i;
            Engine.RegisterScene("lvl" + n, () => Level(n));
        }
        Engine.RegisterScene("wheel", Wheel);
    }

    /// <summary>
    /// The x and y arguments are offsets from the parent's world position at the moment of
    /// creation, and z is always 0. For example, Hand at (0.5, 0.5) under Player at the origin
    /// lands at (0.5, 0.5, 0).
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f, string tag = "Untagged", bool ui = false, bool active = true)
    {
        // A UI object gets its RectTransform at construction, which is what lets LevelSelect cast
        // a Content transform to RectTransform.
        var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        go.tag = tag;
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = (parent == null ? Vector3.zero : parent.transform.position) + new Vector3(x, y, 0f);
        // Activation comes last, after the tag and parent are set. Components that callers add
        // after Make returns are added to an object that may already be inactive.
        go.SetActive(active);
        return go;
    }

    static GameObject Ui(string name, GameObject parent, bool active = true) => Make(name, parent, ui: true, active: active);

    static Text Label(string name, GameObject parent) => Ui(name, parent).AddComponent<Text>();

    static Button Btn(string name, GameObject parent) => Ui(name, parent).AddComponent<Button>();

    /// <summary>
    /// A clip that carries only a name, so sounds can be told apart in Show output.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static AudioSource Audio(string name, GameObject parent) => Make(name, parent).AddComponent<AudioSource>();

    /// <summary>
    /// The duration defaults to 0; only LifeEffect, DoorEffect's siblings and Flow's systems set
    /// other values here.
    /// </summary>
    static ParticleSystem Particles(string name, GameObject parent, float duration = 0f)
    {
        var p = Make(name, parent).AddComponent<ParticleSystem>();
        p.duration = duration;
        return p;
    }

    /// <summary>
    /// The type must derive from Collider2D, or the cast throws InvalidCastException. Pickups, keys
    /// and helpers pass trigger true; walls, hazards and the hero pass false.
    /// </summary>
    static Collider2D Collider(GameObject go, Type type, bool trigger)
    {
        var c = (Collider2D)go.AddComponent(type);
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>
    /// Returns the same object, so a call can wrap Make or a helper. Several callers still add
    /// components after this call, as with FireShot and IceBlade.
    /// </summary>
    static GameObject Prefab(GameObject go)
    {
        Engine.MakePrefab(go);
        return go;
    }

    // Every game scene holds the GameController prefab; its Awake keeps the first and removes the others.
    static void GameControllerPrefab()
    {
        // Every scene builder calls this first, so each scene starts with its own copy.
        var root = Make("GameController");
        var gc = root.AddComponent<GameController>();
        var shop = root.AddComponent<InAppManager>();
        root.AddComponent<FBInitScript>();
        // These two product ids are the sku names that the shop side works with.
        shop.inAppPack1 = "coins_1000";
        shop.inAppPack2 = "coins_5000";
        gc.publicKeyAndroid = "";
        gc.timevalue = 300f;
        gc.AllowRewardAfter = 300f;
        gc.btn = Clip("button");
        gc.coin = Clip("coins");
        // Each of the four audio sources sits on its own child object of the root.
        gc.sound = Audio("Sound", root);
        gc.music = Audio("Music", root);
        gc.music2 = Audio("Music2", root);
        gc.music3 = Audio("Music3", root);
        var canvas = Ui("GameCanvas", root);
        gc.startup = Ui("Startup", canvas);
        gc.msg = Label("StartupMessage", gc.startup);
        gc.rewardScreen = Ui("RewardScreen", canvas);
        gc.rewardtxt = Label("RewardText", gc.rewardScreen);
        gc.reward = Btn("WatchVideo", gc.rewardScreen);
        gc.skip = Btn("SkipVideo", gc.rewardScreen);
        gc.popup = Ui("Popup", canvas);
        gc.popuptext = Label("PopupText", gc.popup);
        // Store starts inactive. While it stays hidden, Game's Active cannot find these buttons
        // and Clickable refuses them.
        gc.store = Ui("Store", canvas, false);
        // These eight buttons are given only names and no field or listener here, so a command
        // reaches them by name.
        foreach (var n in new[] { "BuyIce", "BuyFire", "BuyCross", "BuyStick", "BuyWizard", "BuyWitch", "CoinPack1", "CoinPack2" }) Btn(n, gc.store);
        gc.IceCount = Label("IceCount", gc.store);
        gc.FireCount = Label("FireCount", gc.store);
        gc.CrossCount = Label("CrossCount", gc.store);
        gc.StickCount = Label("StickCount", gc.store);
        gc.WizardCount = Label("WizardCount", gc.store);
        gc.WitchCount = Label("WitchCount", gc.store);
    }

    static void MainScene()
    {
        GameControllerPrefab();
        var menu = Make("MainMenu").AddComponent<MainMenu>();
        // lvl1 is one of the level scene names that Register adds.
        menu.Startinglvl = "lvl1";
        menu.mainadd = Clip("menu_music");
        menu.btn = Clip("button");
        menu.tick = Clip("tick");
        // The menu canvas is a root object, not a child of MainMenu.
        var canvas = Ui("MenuCanvas", null);
        menu.mainscreen = Ui("MainScreen", canvas);
        menu.txtcoins = Label("Coins", menu.mainscreen);
        menu.wtime = Label("RewardTime", menu.mainscreen);
        menu.settingscreen = Ui("SettingScreen", canvas);
        menu.soundon = Ui("SoundToggle", menu.settingscreen).AddComponent<Toggle>();
        menu.musicon = Ui("MusicToggle", menu.settingscreen).AddComponent<Toggle>();
        menu.rewardcanvas = Ui("RewardCanvas", canvas);
        menu.store = Ui("MenuStore", canvas);
    }

    static void LevelSelect()
    {
        GameControllerPrefab();
        var manager = Make("LevelManager");
        manager.AddComponent<ScrollRect>();
        var m = manager.AddComponent<lvlmanger>();
        m.btn = Clip("button");
        m.backclip = Clip("select_music");
        var canvas = Ui("SelectCanvas", null);
        m.chapselect = Ui("Chapters", canvas);
        // There are four chapters and 50 levels. Each level's tag, lock, button and unlock flag
        // share the index of the level number minus one, so lvl21 is at index 20. isunlocked is
        // left all false here.
        m.chapters = new Button[4];
        m.unlock = new GameObject[4];
        m.levelselect = new GameObject[4];
        m.scrobble = new RectTransform[4];
        m.lvltag = new string[50];
        m.locks = new GameObject[50];
        m.lvlbtn = new Button[50];
        m.isunlocked = new bool[50];
        // Chapter c covers first[c] up to first[c + 1] minus one. That gives chapter 1 levels 1 to
        // 20, chapter 2 levels 21 to 30, and chapters 3 and 4 ten levels each; the final 51 only
        // closes chapter 4.
        int[] first = { 1, 21, 31, 41, 51 };
        for (int c = 0; c < 4; c++)
        {
            m.chapters[c] = Btn("Chapter_" + (c + 1), m.chapselect);
            // Each chapter's lock image is a child of its chapter button.
            m.unlock[c] = Ui("ChapterLock_" + (c + 1), m.chapters[c].gameObject);
            // Each chapter's level panel starts hidden, and its Content child holds that chapter's
            // buttons.
            m.levelselect[c] = Ui("Levels_" + (c + 1), canvas, false);
            var content = Ui("Content_" + (c + 1), m.levelselect[c]);
            // The cast succeeds because Ui made Content with a RectTransform.
            m.scrobble[c] = (RectTransform)content.transform;
            for (int n = first[c]; n < first[c + 1]; n++)
            {
                m.lvltag[n - 1] = "lvl" + n;
                m.lvlbtn[n - 1] = Btn("lvl" + n, content);
                m.locks[n - 1] = Ui("Lock_lvl" + n, m.lvlbtn[n - 1].gameObject);
            }
        }
        // The loading screen starts hidden.
        m.loadingSCR = Ui("Loading", canvas, false);
    }

    // One layout for every level; its door leads to the next level, the last one's back to Main.
    static void Level(int n)
    {
        GameControllerPrefab();
        // The coin prefab is made first because Ball and Ghost take it as their coin object. It
        // sits at x 0 with the pickups' y of 1.
        var coin = Prefab(Pickup("Coin", "coin", typeof(CircleCollider2D), 0f));
        // The frezzing tag and the trigger collider are set on the ice blade prefab; the Blade
        // killer refers to it below.
        var iceBlade = Make("IceBlade", tag: "frezzing");
        iceBlade.AddComponent<SpriteRenderer>();
        Collider(Prefab(iceBlade), typeof(BoxCollider2D), true);
        var ghostIce = Prefab(Make("GhostIce"));
        ghostIce.AddComponent<SpriteRenderer>();
        var fireShot = Prefab(Make("FireShot", tag: "fireshot"));
        fireShot.AddComponent<Rigidbody2D>();
        Collider(fireShot, typeof(CircleCollider2D), false);
        // FireShot carries a solid circle collider and a firedirection speed of 6, and FireGhost
        // fires it below.
        fireShot.AddComponent<firedirection>().speed = 6f;

        // The hero starts at the origin with a solid box collider.
        var hero = Make("Player", tag: "Player");
        hero.AddComponent<Rigidbody2D>();
        hero.AddComponent<Animator>();
        Collider(hero, typeof(BoxCollider2D), false);
        hero.AddComponent<ZeroVelocity>();
        var p = hero.AddComponent<player>();
        // Hand is at (0.5, 0.5) and Foot at (0, -1) from the hero. Foot carries Ground and a
        // trigger box.
        p.playerhand = Make("Hand", hero, 0.5f, 0.5f);
        p.playerfoot = Make("Foot", hero, 0f, -1f);
        p.playerfoot.AddComponent<Ground>();
        Collider(p.playerfoot, typeof(BoxCollider2D), true);
        p.deth = Particles("DeathEffect", hero);
        // LifeEffect runs for 1, while DeathEffect keeps the default 0.
        p.life = Particles("LifeEffect", hero, 1f);
        // Makes 19 clips, hero_0 to hero_18, in index order.
        p.ad = Enumerable.Range(0, 19).Select(i => Clip("hero_" + i)).ToArray();
        p.speed = 5f;
        p.jmpheight = 8f;
        p.timeleft = 300f;
        p.health = 100;
        p.onstictimer = 20f;
        p.hascrosstimer = 20f;
        // The two balls are prefabs tagged Ticeball and Tfireball, and both carry the shared coin
        // prefab.
        p.iceball = Ball("IceBall", "Ticeball", coin);
        p.fireball = Ball("FireBall", "Tfireball", coin);
        // The two witches share the tag wwkiller, and the two wizards share ghostkiller.
        p.witch = Helper("Witch", "wwkiller");
        p.witchleft = Helper("WitchLeft", "wwkiller");
        p.Wizard = Helper("Wizard", "ghostkiller");
        p.Wizardleft = Helper("WizardLeft", "ghostkiller");
        p.holycross = Prefab(Make("HolyCross"));
        p.shield = Prefab(Make("Shield"));

        // The HUD is a root canvas object holding controls, display, cards and the game-over and
        // pause screens.
        var hud = Ui("HUD", null);
        p.Controlls = Ui("Controls", hud);
        Ui("JumpButton", p.Controlls).AddComponent<jumpEvent>();
        Btn("SelectButton", p.Controlls);
        p.DisplyStuff = Ui("Display", hud);
        // This label is named but stored in no field here.
        Label("TotalCoinD", p.DisplyStuff);
        p.txtcoins = Label("LevelCoins", p.DisplyStuff);
        p.lifetime = Label("TimeLeft", p.DisplyStuff);
        p.hbar = Ui("HealthBar", p.DisplyStuff).AddComponent<Slider>();
        p.healthper = Label("HealthText", p.DisplyStuff);
        p.countdowntCross = Label("CrossTimer", p.DisplyStuff);
        p.countdownStick = Label("StickTimer", p.DisplyStuff);
        p.iceballno = Label("IceBallNo", p.DisplyStuff);
        p.fireballno = Label("FireBallNo", p.DisplyStuff);
        p.crossRemain = Label("CrossNo", p.DisplyStuff);
        p.Stickremain = Label("StickNo", p.DisplyStuff);
        p.witchtext = Label("WitchNo", p.DisplyStuff);
        p.wizardtext = Label("WizardNo", p.DisplyStuff);
        // key_pos lands at (10, 10) and coinpos at (12, 10), offset from Display, which sits at
        // the origin.
        Make("key_pos", p.DisplyStuff, 10f, 10f, ui: true);
        Make("coinpos", p.DisplyStuff, 12f, 10f, ui: true);
        p.cards = Ui("Cards", hud);
        p.gameoverscreen = Ui("GameOver", hud);
        p.pausemenu = Ui("PauseMenu", hud);
        var banner = Ui("Banner", hud).AddComponent<uianimation>();
        banner.AxisToMove = "x";
        banner.MoveDistence = 5f;
        banner.time = 1f;
        // The banner moves along x by 5 over 1, with a punch of 0.1 on x and y.
        banner.buttonStart = banner.buttonStay = true;
        banner.punchX = banner.punchY = 0.1f;
        banner.PunchTime = 1f;

        // The door and its collider are two separate objects, both at x 120. Only the collider
        // carries levelDoor and appears in doorcol.
        p.door = Make("Door", x: 120f);
        var doorCollider = Make("DoorCollider", x: 120f);
        Collider(doorCollider, typeof(BoxCollider2D), false);
        p.doorcol = new[] { doorCollider };
        var door = doorCollider.AddComponent<levelDoor>();
        door.lvlcomp = Clip("level_complete");
        // Level 7 leads to lvl8, and level 50 leads to Main.
        door.lvltag = n < 50 ? "lvl" + (n + 1) : "Main";
        door.lvlcmp = Particles("DoorEffect", doorCollider);
        // The level-complete panel starts hidden, with its coin, bonus and Next controls inside
        // it.
        door.nextlvl = Ui("LevelComplete", hud, false);
        door.coins = Label("TotalCoins", door.nextlvl);
        door.c_coin = Label("NewTotal", door.nextlvl);
        door.b_time = Label("TimeBonus", door.nextlvl);
        door.Nextbtn = Btn("Next", door.nextlvl);

        // Keys sit at x 10, 20 and 30 with y 1, and each has its own image in Display.
        for (int k = 1; k <= 3; k++)
        {
            var key = Make("Key" + k, x: 10f * k, y: 1f);
            Collider(key, typeof(BoxCollider2D), true);
            var collect = key.AddComponent<keyCollect>();
            collect.keysound = Clip("key");
            collect.keysm = Ui("KeyImage" + k, p.DisplyStuff);
            collect.keysm.AddComponent<Image>();
        }
        // The pickups sit at x 5 to 13 with y 1, leaving x 10 to Key1. The tag names the kind, and
        // the collider type varies by kind.
        Pickup("PickIce", "iceball", typeof(CircleCollider2D), 5f);
        Pickup("PickFire", "fireball", typeof(PolygonCollider2D), 6f);
        Pickup("PickCross", "cross", typeof(BoxCollider2D), 7f);
        Pickup("PickStick", "stick", typeof(CircleCollider2D), 8f);
        Pickup("PickCoin", "coin", typeof(CircleCollider2D), 9f);
        Pickup("PickWizard", "wizard", typeof(BoxCollider2D), 11f);
        Pickup("PickWitch", "witch", typeof(BoxCollider2D), 12f);
        Pickup("PickShield", "shield", typeof(CircleCollider2D), 13f);

        // Damages are 10 for Blade at x 15, 35 for Spikes at x 25 and 20 for Thorns at x 35. Only
        // Blade gets the ice blade prefab, the audio flag and an AudioSource.
        var blade = Killer("Blade", "Blade", 10, 15f);
        blade.iceblade = iceBlade;
        blade.audio = true;
        blade.gameObject.AddComponent<AudioSource>();
        Killer("Spikes", "spikes", 35, 25f);
        Killer("Thorns", "thorns", 20, 35f);
        // Vent at x 45 keeps airflow's own damage; Lava at x 50 gets 20.
        Flow("Vent", "airflow", typeof(BoxCollider2D), 45f);
        Flow("Lava", "lawa", typeof(PolygonCollider2D), 50f).damage = 20;
        // Fire at x 55 is a trigger that does 10 damage.
        var fire = Make("Fire", x: 55f).AddComponent<fire>();
        Collider(fire.gameObject, typeof(BoxCollider2D), true);
        fire.damage = 10;
        fire.herts = Clip("hurt");
        fire.firead = Clip("fire");
        // Puncher at x 60 is solid, with damage 10, time 1 and move 0.5.
        var punch = Make("Puncher", x: 60f).AddComponent<puch>();
        Collider(punch.gameObject, typeof(BoxCollider2D), false);
        punch.damge = 10;
        punch.time = 1f;
        punch.move = 0.5f;
        punch.puchad = Clip("punch");
        var water = Make("Water", x: 65f).AddComponent<water>();
        Collider(water.gameObject, typeof(BoxCollider2D), true);
        // The fire wall at x 67 is a solid object apart from the Water trigger at x 65. Its
        // particles start playing at build time.
        water.colliderroffire = Make("FireWall", x: 67f);
        Collider(water.colliderroffire, typeof(BoxCollider2D), false);
        water.fire = Particles("WallFire", water.colliderroffire);
        water.fire.Play();
        water.waterflow = Particles("WaterFlow", water.gameObject);
        water.watersound = Clip("water");
        // PowerJump sits at x 70 with jumpPower 4, followed by PushBox (tag box) at 75 and Ladder
        // at 80, all three triggers.
        var power = Make("PowerJump", x: 70f).AddComponent<powerjump>();
        Collider(power.gameObject, typeof(CircleCollider2D), true);
        power.jumpPower = 4f;
        power.powerup = Clip("power_up");
        var pushBox = Make("PushBox", x: 75f, tag: "box");
        Collider(pushBox, typeof(BoxCollider2D), true);
        pushBox.AddComponent<push>();
        var ladder = Make("Ladder", x: 80f);
        Collider(ladder, typeof(BoxCollider2D), true);
        ladder.AddComponent<ladders>();
        // Ground1 is the only object tagged ground, at x 0 and y -2.
        Collider(Make("Ground1", y: -2f, tag: "ground"), typeof(BoxCollider2D), false);
        // The moving platform at x 85 moves horizontally with hspeed 1 and aptitude 3.
        var platform = Make("Platform", x: 85f, tag: "movingplatforme");
        Collider(platform, typeof(BoxCollider2D), false);
        var ride = platform.AddComponent<Movement>();
        ride.ismoving = ride.horizontal = true;
        ride.hspeed = 1f;
        ride.aptitude = 3f;
        // FireBoom at x 90 and Joint at x 95 are solid colliders known only by their tags.
        var boom = Make("FireBoom", x: 90f, tag: "fireboom");
        boom.AddComponent<SpriteRenderer>();
        Collider(boom, typeof(BoxCollider2D), false);
        Collider(Make("Joint", x: 95f, tag: "joints"), typeof(BoxCollider2D), false);

        // The ghosts sit beyond the door at x 140, 160, 180 and 200, and each sets one kind flag.
        Ghost("FlyingGhost", "ghost", 140f, coin).flyingghost = true;
        Ghost("WhiteWalker", "whitewallkers", 160f, coin).whitewallker = true;
        // FireGhost fires the FireShot prefab with timeBTWfire 2, from a fire point 1 to its left
        // at x 179, and holds the ghost-ice prefab.
        var fireGhost = Ghost("FireGhost", "ghost", 180f, coin);
        fireGhost.fireghost = fireGhost.isfire = true;
        fireGhost.timeBTWfire = 2f;
        fireGhost.fireELE = fireShot;
        fireGhost.firepoint = Make("FirePoint", fireGhost.gameObject, -1f);
        fireGhost.fire = Particles("GhostFire", fireGhost.gameObject);
        fireGhost.ice = ghostIce;
        fireGhost.gameObject.AddComponent<AudioSource>();
        Ghost("HeadBone", "headbone", 200f, coin).headbone = true;

        // Both camera bounds keep z at -10. x is limited to -10 to 200 and y to -5 to 50, which
        // covers the ghosts at 200.
        var follow = Make("MainCamera").AddComponent<CamearaFollw>();
        follow.smoothTimeX = follow.smoothTimeY = 0.2f;
        follow.bounds = true;
        follow.minCameraPos = new Vector3(-10f, -5f, -10f);
        follow.maxCameraPos = new Vector3(200f, 50f, -10f);
        var background = Make("Background");
        background.AddComponent<SpriteRenderer>();
        background.AddComponent<Parallax>();
        // The decor at (30, 5) rotates, moves and punches at once, with z 2, vspeed 2 and aptitude
        // 0.5.
        var decor = Make("Decor", x: 30f, y: 5f).AddComponent<Movement>();
        decor.isrotate = decor.ismoving = decor.ispunching = true;
        decor.z = 2f;
        decor.vspeed = 2f;
        decor.aptitude = 0.5f;
        decor.punchX = decor.punchY = 0.1f;
        decor.time = 1f;
        var crossAudio = Make("CrossAudio");
        crossAudio.AddComponent<AudioSource>();
        crossAudio.AddComponent<crossaudio>();
    }

    /// <summary>
    /// Every pickup gets the same five clips and a trigger collider, and sits at y 1.
    /// </summary>
    static GameObject Pickup(string name, string tag, Type collider, float x)
    {
        var go = Make(name, x: x, y: 1f, tag: tag);
        go.AddComponent<SpriteRenderer>();
        Collider(go, collider, true);
        var c = go.AddComponent<CollectObjects>();
        c.coin = Clip("coin");
        c.hat = Clip("hat");
        c.ball = Clip("ball");
        c.cross = Clip("cross");
        c.stick = Clip("stick");
        return go;
    }

    /// <summary>
    /// The ball is built at the origin with its trail and blast particles as children. It is marked
    /// as a prefab last and returned.
    /// </summary>
    static GameObject Ball(string name, string tag, GameObject coin)
    {
        var go = Make(name, tag: tag);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Rigidbody2D>();
        Collider(go, typeof(CircleCollider2D), true);
        var ball = go.AddComponent<Ball>();
        ball.moving = Particles(name + "Trail", go);
        ball.blastpar = Particles(name + "Blast", go);
        ball.hspeed = 0.2f;
        ball.vspeed = 10f;
        ball.aptitude = 0.1f;
        ball.coin = coin;
        ball.blast = Clip("blast");
        ball.exfire = Clip("fire_out");
        return Prefab(go);
    }

    /// <summary>
    /// A helper is a sprite with a trigger box, marked as a prefab and known by its tag.
    /// </summary>
    static GameObject Helper(string name, string tag)
    {
        var go = Make(name, tag: tag);
        go.AddComponent<SpriteRenderer>();
        Collider(go, typeof(BoxCollider2D), true);
        return Prefab(go);
    }

    /// <summary>
    /// Killers use a solid box collider, unlike pickups, and each gets the hurt clip.
    /// </summary>
    static killers Killer(string name, string tag, int damage, float x)
    {
        var go = Make(name, x: x, tag: tag);
        go.AddComponent<SpriteRenderer>();
        Collider(go, typeof(BoxCollider2D), false);
        var k = go.AddComponent<killers>();
        k.damage = damage;
        k.herts = Clip("hurt");
        return k;
    }

    /// <summary>
    /// The flow's trigger, AudioSource and one-second particle system all sit on the same object,
    /// and timer is 2.
    /// </summary>
    static airflow Flow(string name, string tag, Type collider, float x)
    {
        var go = Make(name, x: x, tag: tag);
        Collider(go, collider, true);
        go.AddComponent<AudioSource>();
        go.AddComponent<ParticleSystem>().duration = 1f;
        var a = go.AddComponent<airflow>();
        a.timer = 2f;
        a.hert = Clip("burn");
        return a;
    }

    /// <summary>
    /// Ghosts sit at y 1 with a trigger box. MovingScript moves the ghost itself at speed 2 with
    /// arearage 6.
    /// </summary>
    static Ghost Ghost(string name, string tag, float x, GameObject coin)
    {
        var go = Make(name, x: x, y: 1f, tag: tag);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<SpriteRenderer>();
        Collider(go, typeof(BoxCollider2D), true);
        go.AddComponent<AudioSource>();
        var g = go.AddComponent<Ghost>();
        g.deth = Particles(name + "Death", go);
        g.ghostdie = Clip("ghost_die");
        g.coin = coin;
        var mover = go.AddComponent<MovingScript>();
        mover.me = go;
        mover.speed = 2f;
        mover.arearage = 6f;
        return g;
    }

    // The post-processing example: a wheel the arrow keys spin, its spin drawn as motion vectors.
    static void Wheel()
    {
        // The wheel uses a 3D Rigidbody, unlike the level objects, with acceleration 50.
        var wheel = Make("Wheel");
        wheel.AddComponent<Rigidbody>();
        var controller = wheel.AddComponent<ExampleWheelController>();
        controller.acceleration = 50f;
        // The motion-vector Renderer sits on a child object and gets a new material built from the
        // Standard shader.
        controller.motionVectorRenderer = Make("MotionVectors", wheel).AddComponent<Renderer>();
        controller.motionVectorRenderer.material = new Material(Shader.Find("Standard"));
    }
}
