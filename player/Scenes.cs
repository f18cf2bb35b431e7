// The start: builds in code what the Unity editor would hold in scenes and prefabs. Art is left
// out: each object has just the components, colliders and fields the scripts use.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The layer that projectiles hit.</summary>
    public const int ObstacleLayer = 8;

    /// <summary>
    /// The change events wired on the Settings prefab's sliders: each method, and the name of the
    /// child whose slider hands itself to it.
    /// </summary>
    public static readonly Dictionary<string, string> SliderEvents = new Dictionary<string, string>
    {
        ["SettingsUI.OnMusicValueChange"] = "Music",
        ["SettingsUI.OnSoundValueChange"] = "Sound",
    };

    /// <summary>
    /// Prefab assets made once by Register and read by BuildGamePlay, so Register must run before
    /// GamePlay loads, and every load of the level reuses these same assets.
    /// </summary>
    static GameObject rock, barrel, barrel1, trees, woodenLog, bridge, mountain, crocodile;
    static GameObject shark, iceberg, seaBomb, blueWhale, octopus, lightTower;
    static GameObject coin, coinSet, magnet, multiplier, shield, ammo, health, bullet, cannon;

    /// <summary>Registers the levels, the prefabs and the UI resources with the engine.</summary>
    public static void Register()
    {
        rock = Obstacle("Rock");
        barrel = Obstacle("Barrel", true);
        barrel1 = Obstacle("Barrel1", true);
        trees = Obstacle("Trees");
        woodenLog = Obstacle("WoodenLog", true);
        bridge = Obstacle("Bridge");
        bridge.AddComponent<BridgePos>().tutorial = Child(bridge, "Tutorial");
        var piece = Child(bridge, "Piece");
        // Without gravity and not kinematic, the piece is moved by PhysicsStep only through its
        // velocity, which starts at zero; its ConstantForce starts disabled.
        piece.AddComponent<Rigidbody>().useGravity = false;
        piece.AddComponent<ConstantForce>().enabled = false;
        mountain = Obstacle("Mountain");
        crocodile = Obstacle("Crocodile");
        crocodile.AddComponent<Animator>();
        crocodile.AddComponent<AudioSource>();
        crocodile.AddComponent<CrocAnimation>().tutorial = Child(crocodile, "Tutorial");
        shark = Obstacle("Shark", true);
        iceberg = Obstacle("Iceberg");
        seaBomb = Obstacle("SeaBomb", true);
        blueWhale = Obstacle("BlueWhale");
        // AddComponent returns the new Animator, so WhaleMovement is wired to an Animator on its
        // own object.
        blueWhale.AddComponent<WhaleMovement>().animator = blueWhale.AddComponent<Animator>();
        octopus = Obstacle("Octopus");
        lightTower = Obstacle("LightTower");

        coin = Pickup("Coin", "Coin");
        coinSet = Engine.Prefab("CoinSet");
        // CoinSet holds three trigger coins at local z 0, 2 and 4, so one prefab lays a short line
        // of coins.
        for (int i = 0; i < 3; i++)
            Pickup("Coin", "Coin", coinSet).transform.localPosition = new Vector3(0, 0, i * 2);
        magnet = Pickup("Magnet", "Magnet");
        multiplier = Pickup("Multiplier", "Multiplier");
        shield = Pickup("Shield", "Shield");
        ammo = Pickup("Ammo", "Ammo");
        health = Pickup("Health", "Health");
        // Bullet is type 0 at speed 100 and Cannon type 1 at speed 40; only the cannon gets a
        // CannonProjectile.
        bullet = Projectile("Bullet", 0, 100);
        cannon = Projectile("Cannon", 1, 40);
        cannon.AddComponent<CannonProjectile>();

        // Each screen prefab is also stored under "Prefabs/" plus its name, the path that ShowUI
        // passes to Global.OpenScreen, as in "Prefabs/PopUp".
        var revive = Screen<ReviveUI>("Revive");
        revive.slider = Child(revive.gameObject, "Timer").AddComponent<Slider>();
        revive.availableCoins = Child(revive.gameObject, "Coins").AddComponent<Text>();
        var settings = Screen<SettingsUI>("Settings");
        // The children are named Music and Sound, the names SliderEvents maps the two change
        // methods to, so Program.Run finds these sliders by name.
        settings.musicSlider = Child(settings.gameObject, "Music").AddComponent<Slider>();
        settings.soundSlider = Child(settings.gameObject, "Sound").AddComponent<Slider>();
        var popUp = Screen<PopUpUI>("PopUp");
        popUp.message = Child(popUp.gameObject, "Message").AddComponent<Text>();
        Screen<InAppPurchaseUI>("InAppPurchase");
        Screen<TutorialAgain>("TutorialAgain");

        // Levels are only stored here. Application.LoadLevel marks one pending, and Engine builds
        // it at the end of the next frame.
        Engine.AddLevel("GamePlay", BuildGamePlay);
        Engine.AddLevel("MainMenu", BuildMainMenu);
    }

    /// <summary>
    /// With a null parent the child is a root object. SetParent with false keeps it at local
    /// position zero under its parent, and an inactive child stays off until something activates
    /// it.
    /// </summary>
    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        var child = new GameObject(name);
        if (parent != null)
            child.transform.SetParent(parent.transform, false);
        child.SetActive(active);
        return child;
    }

    /// <summary>
    /// The box is in world units, centred on the object. At least one side of a pair must be a
    /// trigger for Engine to report it, since solid pairs are skipped.
    /// </summary>
    static Collider Box(GameObject go, Vector3 size, bool trigger)
    {
        var box = go.AddComponent<Collider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// PhysicsStep never moves a kinematic body, but the body still counts as the Rigidbody that a
    /// trigger pair needs.
    /// </summary>
    static Rigidbody Kinematic(GameObject go)
    {
        var body = go.AddComponent<Rigidbody>();
        body.isKinematic = true;
        return body;
    }

    /// <summary>Tall enough to meet the ship at every height the spawners use.</summary>
    static GameObject Obstacle(string tag, bool damageable = false)
    {
        var go = Engine.Prefab(tag);
        go.tag = tag;
        go.layer = ObstacleLayer;
        // A solid 3x10x3 box: it reports only against trigger colliders with a body, such as the
        // ship's or a projectile's.
        Box(go, new Vector3(3, 10, 3), false);
        go.AddComponent<Unit>();
        if (damageable)
        {
            // Damageable obstacles start with 1 health and a kinematic body of their own, so they
            // stay where they are placed.
            go.AddComponent<ObstacleDamageReceiver>().health = 1;
            Kinematic(go);
        }
        return go;
    }

    static GameObject Pickup(string name, string tag, GameObject parent = null)
    {
        // With no parent the pickup is a new prefab asset; with one it becomes a child of that
        // asset, as the CoinSet coins do.
        var go = parent == null ? Engine.Prefab(name) : Child(parent, name);
        go.tag = tag;
        // A 1x2x1 trigger. Pickups have no Rigidbody, so they pair only with objects that have
        // one, such as the ship or its magnet zone.
        Box(go, new Vector3(1, 2, 1), true);
        return go;
    }

    static GameObject Projectile(string name, int type, float speed)
    {
        var go = Engine.Prefab(name);
        // A non-kinematic body without gravity, so PhysicsStep carries the projectile in a
        // straight line along its velocity.
        var body = go.AddComponent<Rigidbody>();
        body.useGravity = false;
        Box(go, Vector3.one, true);
        go.AddComponent<TrailRenderer>().enabled = false;
        var weapon = go.AddComponent<WeaponFireObject>();
        weapon.type = type;
        weapon.speed = speed;
        weapon.rigid = body;
        // A layer mask: 1 << 8 is 256, the bit for ObstacleLayer.
        weapon.hitLayer = 1 << ObstacleLayer;
        // The inactive Explosion child is part of the prefab tree, so each instantiated projectile
        // gets its own copy.
        weapon.part = Child(go, "Explosion", false);
        return go;
    }

    static T Screen<T>(string name) where T : Component
    {
        var go = Engine.Prefab(name);
        Engine.AddResource("Prefabs/" + name, go);
        return go.AddComponent<T>();
    }

    static GameObject Camera()
    {
        // The MainCamera tag is what Camera.main looks for, and mouse clicks cast their ray from
        // this camera.
        var cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 8, -15);
        return cam;
    }

    /// <summary>Global and SoundController come along from an earlier scene where they were kept.</summary>
    static void Persistent()
    {
        // Each persistent object is made only when its instance is null, so loading a level again
        // does not duplicate it. When a SoundController already exists, none of its parts are
        // rebuilt.
        if (Global.instance == null)
            new GameObject("Global").AddComponent<Global>();
        if (SoundController.instance != null)
            return;
        var sound = new GameObject("SoundController").AddComponent<SoundController>();
        sound.sounds = Links("River", "Sea", "Thunder", "Rain", "CrocAttack", "SuperNoah", "SpPower", "Coin", "Button");
        sound.musics = Links("Background");
        // Three child AudioSources named Button, Collectable and SpecialSounds, besides the two
        // sources on the SoundController object itself.
        foreach (var name in new[] { "Button", "Collectable", "SpecialSounds" })
            Child(sound.gameObject, name).AddComponent<AudioSource>();
        sound.soundSource = sound.gameObject.AddComponent<AudioSource>();
        sound.musicSource = sound.gameObject.AddComponent<AudioSource>();
    }

    static SoundController.SoundLink[] Links(params string[] names)
    {
        var links = new SoundController.SoundLink[names.Length];
        // One link per name, in order, each with a clip of the same name.
        for (int i = 0; i < names.Length; i++)
            links[i] = new SoundController.SoundLink { name = names[i], sound = new AudioClip { name = names[i] } };
        return links;
    }

    static Slider SliderChild(GameObject parent, string name) => Child(parent, name).AddComponent<Slider>();

    /// <summary>
    /// Runs inside LoadPendingLevel with Engine.building set. Awake and OnEnable of everything made
    /// here wait until the whole scene is built and every field below is assigned.
    /// </summary>
    static void BuildGamePlay()
    {
        var cam = Camera();
        Persistent();

        var canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        var hud = Child(canvas, "HUD").AddComponent<HudUI>();
        hud.spPowerBg = Child(canvas, "SpPowerBg");
        hud.weaponBg = Child(canvas, "WeaponBg");
        hud.powerBg = Child(canvas, "PowerBg");
        // The power icons start inactive, in the order shield, magnet, multiplier.
        hud.powerIcons = new[] { Child(canvas, "ShieldIcon", false), Child(canvas, "MagnetIcon", false), Child(canvas, "MultiplierIcon", false) };
        hud.scoreText = Child(canvas, "Score").AddComponent<Text>();
        hud.coinsText = Child(canvas, "Coins").AddComponent<Text>();
        hud.powerSlider = SliderChild(canvas, "PowerBar");
        hud.selectedPowerSlider = SliderChild(canvas, "SelectedPowerBar");
        // One shared message object: ShipMovement and both projectile prefabs get it.
        var message = Child(canvas, "Message", false);
        var gameOver = Child(canvas, "GameOver", false);
        gameOver.AddComponent<GameOver>();

        var ship = new GameObject("Ship") { tag = "Ship" };
        ship.transform.rotation = Quaternion.Euler(0, 180, 0);
        // A kinematic body with a 2x2x6 trigger box. The ship pairs with solid obstacles and with
        // pickups, while PhysicsStep leaves its position to the scripts.
        Kinematic(ship);
        Box(ship, new Vector3(2, 2, 6), true);
        ship.AddComponent<AudioSource>();
        ship.AddComponent<ShipMovement>().message = message;
        var controller = ship.AddComponent<GameController>();
        controller.Cam = cam;
        controller.ship = ship;
        controller._myPrefabs = new[] { barrel, barrel1, shark, seaBomb, iceberg, lightTower };
        controller._myPowerUps = new[] { magnet, multiplier, shield, ammo };
        controller.coinset1 = controller.coinset2 = controller.coinset3 = coinSet;
        var power = ship.AddComponent<PowerupandCoins>();
        power.Shield = Child(ship, "Shield", false);
        power.shieldAnim = power.Shield.AddComponent<Animator>();
        var weather = ship.AddComponent<RandomObs>();
        // A null parent makes these weather objects roots of the scene rather than children of the
        // ship.
        weather.Thunder = Child(null, "Thunder", false);
        weather.Thunder.AddComponent<AudioSource>();
        weather.Storm = Child(null, "Storm", false);
        weather.Storm.AddComponent<AudioSource>();
        weather.sun = Child(null, "Sun");
        weather.sun.AddComponent<Light>();
        weather.waterSplash = Child(null, "WaterSplash", false);
        weather.branch = Child(null, "Branch", false);
        weather.branch.AddComponent<Rigidbody>();
        ship.AddComponent<Dolphin>();
        ship.AddComponent<Attack>().weapons = new[] { bullet, cannon };
        // Set on the prefab assets themselves. When a public field holds this scene object,
        // Instantiate's MapValue finds it outside the copied tree, so every copy points at the
        // same message.
        foreach (var shot in new[] { bullet, cannon })
            shot.GetComponent<WeaponFireObject>().message = message;
        var healthBar = ship.AddComponent<HealthBar>();
        healthBar.slider = SliderChild(canvas, "HealthBar");
        healthBar.gameOverPanel = gameOver;
        var explosion = ship.AddComponent<ExplosionPlay>();
        explosion.rockParticle = Child(null, "RockParticle", false);
        explosion.iceParticle = Child(null, "IceParticle", false);
        explosion.woodParticle = Child(null, "WoodParticle", false);
        explosion.whaleBlood = Child(null, "WhaleBlood", false);
        explosion.sharkBlood = Child(null, "SharkBlood", false);
        explosion.octopusBlood = Child(null, "OctopusBlood", false);
        explosion.redBlood = Child(null, "RedBlood", false);

        // A child with its own kinematic body, so GetComponentInParent gives its pairs this body
        // instead of the ship's; its 20x10x12 trigger covers far more than the ship's box.
        var magnetZone = Child(ship, "Magnet");
        Kinematic(magnetZone);
        Box(magnetZone, new Vector3(20, 10, 12), true);
        magnetZone.AddComponent<CoinCollection>().power = power;
        var cleanup = Child(ship, "Cleanup");
        // Placed at world z -30 as a wide 60x40x2 trigger wall; DestroyObs on it receives the
        // trigger messages.
        cleanup.transform.position = new Vector3(0, 0, -30);
        Kinematic(cleanup);
        Box(cleanup, new Vector3(60, 40, 2), true);
        cleanup.AddComponent<DestroyObs>();

        var track = new GameObject("EnvironmentGenerator").AddComponent<EnvironmentGenerator>();
        track.target = ship.transform;
        track.isRiver = true;
        // Five patches, three of them visible at a time; the river start and end patches are
        // separate.
        track.visiblePatchCount = 3;
        track.patches = new EnvironmentPatch[5];
        for (int i = 0; i < track.patches.Length; i++)
            track.patches[i] = Patch("Patch" + i);
        track.riverStartPatch = Patch("RiverStart");
        track.riverEndPatch = Patch("RiverEnd");
        track.islands = Child(null, "Islands", false);
        // Both island scripts sit on the inactive Islands object and share the ship; each gets
        // four inactive islands of its own.
        var right = track.islands.AddComponent<IslandGenerateRight>();
        var left = track.islands.AddComponent<IslandLeftEnd>();
        right.Ship = left.Ship = ship;
        right.islands = new GameObject[4];
        left.islands = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            right.islands[i] = Child(track.islands, "RightIsland" + i, false);
            left.islands[i] = Child(track.islands, "LeftIsland" + i, false);
        }
        var river = new GameObject("ForestSpawner").AddComponent<GenerateRiverObs>();
        river._myPrefabs = new[] { rock, barrel, barrel1, trees, woodenLog, bridge, mountain, crocodile };
        var rapid = new GameObject("RockSpawner").AddComponent<Rapid>();
        rapid._myPrefabs = new[] { rock };
        // Rapid is stored in a GenerateRiverObs array, so it derives from GenerateRiverObs and
        // takes the same power-up and coin setup.
        foreach (var spawner in new GenerateRiverObs[] { river, rapid })
        {
            spawner._myPowerUps = new[] { magnet, multiplier, shield, ammo };
            // The second power-up list holds only ammo and health.
            spawner._myPowerUps1 = new[] { ammo, health };
            spawner.coinset1 = spawner.coinset2 = spawner.coinset3 = coinSet;
            spawner.coins = coin;
        }
        var sea = new GameObject("SeaSpawner").AddComponent<SeaObstacle>();
        sea.obs = new[] { shark, seaBomb };
        sea.powerups = new[] { magnet, multiplier, shield };
        sea.sppowerups = ammo;
        sea.coins = coinSet;
        sea.sppower = health;
        sea.whale = blueWhale;
        sea.octopus = octopus;
        sea.iceBergs = new[] { iceberg };
        sea.lightTower = lightTower;
        // The generator keeps all three spawners: river, rapid and sea.
        track.forestSpawner = river;
        track.rockSpawner = rapid;
        track.seaSpawner = sea;

        var curved = new GameObject("CurvedWorld").AddComponent<CurvedShaderScript>();
        curved.Mats = new[] { new Material(), new Material() };
        curved.boat = ship;
        var tornado = new GameObject("Tornado").AddComponent<Tornado>();
        tornado.tornado = Child(tornado.gameObject, "Funnel", false);
    }

    /// <summary>A stretch of track 200 long, with the scenery children the generators switch.</summary>
    static EnvironmentPatch Patch(string name)
    {
        var patch = new GameObject(name).AddComponent<EnvironmentPatch>();
        // Four active scenery children per patch: base, Alpha_tree, Rocks and Cave.
        foreach (var part in new[] { "base", "Alpha_tree", "Rocks", "Cave" })
            Child(patch.gameObject, part);
        patch.exit = Child(patch.gameObject, "Exit").transform;
        // The Exit child at local z 200 is what makes each patch 200 long.
        patch.exit.localPosition = new Vector3(0, 0, 200);
        return patch;
    }

    static void BuildMainMenu()
    {
        // The menu scene has just a camera, the persistent objects and an empty canvas.
        Camera();
        Persistent();
        new GameObject("Canvas").AddComponent<Canvas>();
    }
}
