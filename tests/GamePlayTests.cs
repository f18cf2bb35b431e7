/*
 * Xunit tests that load the player's real GamePlay scene, seed Random and then drive the ship with
 * key presses, placed prefabs and timed runs, checking the HUD's static counters, the singletons
 * and the saved prefs. The assembly attribute turns off xUnit parallelization, because every test
 * shares the one Engine and the static state in HudUI, Global, ShipMovement and the UI instances.
 * Play resets and loads the scene, Put places a prefab a given distance ahead of the ship,
 * RunShielded keeps long runs alive, and Crash takes the ship to the revive offer that the later
 * tests work through.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The jobs that play in the player's own GamePlay scene.</summary>
public class GamePlayTests
{
    /// <summary>
    /// The ship is looked up by tag on every use, so it is null whenever the loaded scene has no
    /// ship, as on the main menu.
    /// </summary>
    static GameObject Ship => GameObject.FindGameObjectWithTag("Ship");
    static EnvironmentGenerator Track => EnvironmentGenerator.instance;
    static PowerupandCoins Power => Ship.GetComponent<PowerupandCoins>();

    /// <summary>Loads the player's GamePlay scene, as the program does, with Random seeded, and starts it.</summary>
    public static void Play(int seed = 1, System.Action before = null)
    {
        // The engine is reset before Random is seeded, and the callback runs before the scene
        // loads. Prefs set in the callback, such as the music volume, are therefore already in
        // place when the scene's scripts read them.
        Engine.Reset();
        Random.InitState(seed);
        before?.Invoke();
        Scenes.Register();
        Application.LoadLevel("GamePlay");
        Engine.Frame();
        // Two frames run after the load so that the scene has started before the test acts.
        Engine.Frame();
    }

    /// <summary>Keeps the ship shielded, so a long run is not cut short by hits.</summary>
    static void RunShielded(float seconds)
    {
        for (float t = 0; t < seconds; t += 1)
        {
            // The shield is set again every second because it wears off on its own, as the
            // power-up test shows after about ten seconds.
            Power.shield = true;
            Engine.Run(1);
        }
    }

    /// <summary>One of the scene's prefabs, by tag.</summary>
    static GameObject Prefab(string tag)
    {
        // The spawners are cast to their concrete types to reach their prefab lists. First throws
        // InvalidOperationException if no listed prefab has the tag.
        var river = (GenerateRiverObs)Track.forestSpawner;
        var sea = (SeaObstacle)Track.seaSpawner;
        return river._myPrefabs.Concat(river._myPowerUps).Concat(river._myPowerUps1).Concat(sea.obs).Concat(sea.iceBergs)
            .Concat(new[] { sea.whale, sea.octopus, sea.lightTower, river.coins }).First(p => p.tag == tag);
    }

    /// <summary>
    /// The new object is placed relative to the ship's z at call time, with x selecting the lane
    /// and y the height.
    /// </summary>
    static GameObject Put(string tag, float ahead, float x = 0, float y = 0) =>
        Object.Instantiate(Prefab(tag), new Vector3(x, y, Ship.transform.position.z + ahead), Quaternion.identity) as GameObject;

    /// <summary>The ship takes its last hit and the revive offer opens.</summary>
    static ReviveUI Crash()
    {
        // Each unshielded hit takes 0.25 of health, as four rocks take it from 1 to 0. Starting at
        // 0.25, the single rock placed 15 ahead is therefore the last hit.
        HudUI.health = 0.25f;
        Put("Rock", 15);
        Engine.Run(1);
        Assert.False(ShipMovement.isPlay);
        return ReviveUI.instance;
    }

    [Fact]
    public void PlayerStartsTheShipOnDownTheRiver()
    {
        Engine.Reset();
        var output = new System.IO.StringWriter();
        var console = System.Console.Out;
        // Console output is captured, and the finally block restores the real writer even if Main
        // throws, so later tests still print normally.
        System.Console.SetOut(output);
        try { Program.Main(new[] { "12", "4:LeftArrow" }); }
        finally { System.Console.SetOut(console); }
        var line = output.ToString().Split('\n').First(l => l.StartsWith("t=10 "));
        // At t=10 the ship must be between z 290 and 309.99, one lane to the left at x -6, still
        // in the Forest, and with a positive score.
        Assert.Matches(@"^t=10 z=(29\d|30\d)(\.\d+)? x=-6 score=[1-9]\d* coins=\d+ health=[\d.]+ env=Forest rapid=False mountains=False objects=\d+", line);
        Assert.Equal(0.283f, Ship.transform.position.y);
        Assert.InRange(Camera.main.transform.position.x, -6, -5);
        Assert.True(SoundController.instance.musicSource.isPlaying);
        Assert.Equal("Background", SoundController.instance.musicSource.clip.name);
    }

    [Fact]
    public void ArrowKeysStepTheShipOneLane()
    {
        Play();
        Engine.Press(KeyCode.LeftArrow);
        Engine.Run(0.1f);
        Assert.Equal(-6, Ship.transform.position.x);
        Engine.Press(KeyCode.LeftArrow);
        Engine.Run(0.1f);
        // The lanes are -6, 0 and 6. A second left press at the edge leaves the ship at -6, and
        // three right presses from there stop at 6.
        Assert.Equal(-6, Ship.transform.position.x);
        for (int i = 0; i < 3; i++)
        {
            Engine.Press(KeyCode.RightArrow);
            Engine.Run(0.1f);
        }
        Assert.Equal(6, Ship.transform.position.x);
    }

    [Fact]
    public void TrackRunsRapidsThenSeaThenRiverAgainWithMountainsAndCaves()
    {
        Play();
        // After 90 shielded seconds the rapids are running, the power bar is hidden, and the track
        // is built more than 400 units ahead of the ship.
        RunShielded(90);
        Assert.True(Track.isRapidCurrent);
        Assert.False(HudUI.instance.powerBg.activeSelf);
        Assert.True(Track.patches.Max(p => p.exit.position.z) > Ship.transform.position.z + 400);

        // By 220 s in total the track has reached the sea. The islands and tornado are shown, and
        // the curved-world bend is flat.
        RunShielded(130);
        Assert.Equal(Environment.Sea, Track.currentEnvironment);
        Assert.Equal("Sea", SoundController.instance.soundSource.clip.name);
        Assert.True(Track.islands.activeSelf);
        Assert.True(Tornado.instance.tornado.activeSelf);
        Assert.All(CurvedShaderScript.instance.Mats, m => Assert.Equal(0, m.GetVector("_QOffset").x));

        RunShielded(180);
        Assert.Equal(Environment.Forest, Track.currentEnvironment);
        Assert.Equal("River", SoundController.instance.soundSource.clip.name);
        Assert.False(Track.islands.activeSelf);
        Assert.False(Tornado.instance.tornado.activeSelf);

        // Setting these counters moves the track close to its mountain stretch, so the next 30 s
        // reach it. One patch must then show its Cave child with its base hidden.
        Track.setCounter = 2;
        Track.mountainCounter = 31;
        RunShielded(30);
        Assert.True(Track.isMountainsCurrent);
        Assert.Contains(Track.patches, p => p.transform.FindChild("Cave").gameObject.activeSelf && !p.transform.FindChild("base").gameObject.activeSelf);
    }

    [Fact]
    public void SpawnersFillTheirStretchThroughSpawnController()
    {
        Play();
        // Units are counted in a z window, and the callers allow 30 past the range's end for
        // objects that reach slightly beyond it.
        Unit[] Units(float from, float to) => Object.FindObjectsOfType<Unit>().Where(u => u.transform.position.z >= from && u.transform.position.z <= to).ToArray();

        Track.forestSpawner.SpawnUnit(2000, 2200, Environment.Forest);
        Assert.NotEmpty(Units(2000, 2230));
        Track.rockSpawner.SpawnUnit(3000, 3200, Environment.Forest);
        Assert.All(Units(3000, 3230), u => Assert.Equal("Rock", u.tag));
        Object.FindObjectOfType<GameController>().SpawnUnit(5000, 5200, Environment.Sea);
        Assert.NotEmpty(Units(5000, 5230));

        bool HealthSpawned() => Units(4000, 4720).Length > 0 && Object.FindObjectsOfType<Collider>().Any(c => c.tag == "Health" && c.transform.position.z >= 4000);
        for (int i = 0; i < 40; i++) Track.seaSpawner.SpawnUnit(4000, 4700, Environment.Sea);
        Assert.NotEmpty(Units(4000, 4720));
        // At full health, 40 sea spawns give no Health pickup. At half health, one appears within
        // 40 more tries, and the seed set by Play makes this repeatable.
        Assert.False(HealthSpawned());
        HudUI.health = 0.5f;
        for (int i = 0; i < 40 && !HealthSpawned(); i++) Track.seaSpawner.SpawnUnit(4000, 4700, Environment.Sea);
        Assert.True(HealthSpawned());
    }

    [Fact]
    public void RiverRowsTestEachObstacleOfAPairForItsOwnType()
    {
        Play();
        var river = (GenerateRiverObs)Track.forestSpawner;
        var bridgeAndRock = new[] { Prefab("Bridge"), Prefab("Rock") };
        river._myPrefabs = new[] { Prefab("Mountain") };
        for (int i = 0; i < 20; i++)
            river.SpawnUnit(3000 + i * 200, 3200 + i * 200, Environment.Forest);
        Engine.Frame();
        var kept = Object.FindObjectsOfType<Unit>().Where(u => u.tag == "Mountain" && u.transform.position.z >= 3000).ToArray();
        Assert.NotEmpty(kept);
        // With only the mountain prefab listed, no mountain kept after a frame stands at the
        // lowered height of -2.
        Assert.DoesNotContain(kept, u => u.transform.position.y == -2);

        // A rock beside a bridge is never taken for the bridge and removed.
        river._myPrefabs = bridgeAndRock;
        int Rocks() => Object.FindObjectsOfType<Unit>().Count(u => u.tag == "Rock" && u.transform.position.z >= 8000);
        for (int i = 0; i < 20; i++)
            river.SpawnUnit(8000 + i * 200, 8200 + i * 200, Environment.Forest);
        int spawned = Rocks();
        Engine.Frame();
        // The rock count is taken before a frame and again after it. An equal count shows that no
        // rock next to a bridge was removed.
        Assert.Equal(spawned, Rocks());
    }

    [Fact]
    public void CoinsCountAndFiftyPowerSetsOffTheSuperPower()
    {
        Play();
        Put("Coin", 20);
        Engine.Run(1);
        Assert.Equal(1, HudUI.coins);
        // A single coin adds 1 to coins and at least 50 to the score.
        Assert.True(HudUI.score >= 50);

        for (int i = 0; i < 50; i++) Put("Coin", 20 + i);
        Engine.Run(3);
        Assert.Equal(51, HudUI.coins);
        // Fifty more coins, reaching 51, set off the super power, shown by its SuperNoah clip and
        // a power slider between 0 and 5.
        Assert.Equal("SuperNoah", Ship.GetComponent<AudioSource>().clip.name);
        Assert.InRange(HudUI.powerSliderValue, 0, 5);
    }

    [Fact]
    public void PowerUpsTakeEffectAndShowInTheSelectedPowerBar()
    {
        Play();
        Put("Multiplier", 15);
        Put("Coin", 30);
        Engine.Run(1.5f);
        // Under the multiplier one coin counts as two, and its icon at index 2 shows a bar that
        // has started to drain, within 0.8 to 0.99.
        Assert.Equal(2, HudUI.coins);
        Assert.True(HudUI.instance.powerIcons[2].activeSelf);
        Assert.InRange(HudUI.selectedPowerBarValue, 0.8f, 0.99f);

        Put("Shield", 15);
        var ammo = Put("Ammo", 20);
        Engine.Run(1);
        Assert.True(Power.shield && Power.Shield.activeSelf && HudUI.instance.powerIcons[0].activeSelf);
        // Taking the shield shows icon 0 and hides the multiplier's icon 2, and the ammo pickup is
        // removed on collection.
        Assert.False(HudUI.instance.powerIcons[2].activeSelf);
        Assert.True(ammo == null);
        Put("Rock", 15);
        Engine.Run(1);
        // A rock hit while shielded leaves health at 1.
        Assert.Equal(1, HudUI.health);

        HudUI.health = 0.5f;
        Put("Health", 15);
        Engine.Run(1);
        Assert.Equal(1, HudUI.health);
        // After 8 more seconds the shield has run out, and its visual is off as well.
        Engine.Run(8);
        Assert.False(Power.shield);
        Assert.False(Power.Shield.activeSelf);
    }

    [Fact]
    public void MagnetPullsCoinsFromOtherLanesOnlyWhileItLasts()
    {
        Play();
        Put("Coin", 20, 6);
        Engine.Run(1);
        // A coin in the lane at x 6 is missed without a magnet. Once the magnet is active, the
        // same kind of coin is pulled in, counted and destroyed.
        Assert.Equal(0, HudUI.coins);

        Put("Magnet", 15);
        Engine.Run(0.6f);
        Assert.True(Power.magnet1);
        var pulled = Put("Coin", 20, 6);
        Engine.Run(1);
        Assert.Equal(1, HudUI.coins);
        Assert.True(pulled == null);
    }

    [Fact]
    public void FourUnshieldedHitsOpenTheReviveOfferThatRunsOutIntoGameOver()
    {
        Play();
        // Four rocks are placed 15 apart, at 20, 35, 50 and 65 ahead, so 2.5 s is enough for all
        // four hits.
        for (int i = 0; i < 4; i++) Put("Rock", 20 + 15 * i);
        Engine.Run(2.5f);
        Assert.Equal(0, HudUI.health);
        Assert.False(ShipMovement.isPlay);
        Assert.NotNull(ReviveUI.instance);
        float stopped = Ship.transform.position.z;

        Engine.Run(3.2f);
        Assert.True(ReviveUI.instance == null);
        Assert.True(Object.FindObjectOfType<HealthBar>().gameOverPanel.activeSelf);
        // The revive offer times out into game over within 3.2 s, and the ship has not moved since
        // it stopped.
        Assert.Equal(stopped, Ship.transform.position.z);
    }

    [Fact]
    public void CoinsReviveAndTooFewOpenThePurchaseScreen()
    {
        Play();
        Global.coins = 99;
        var revive = Crash();
        revive.OnButtonPressed(1);
        Engine.Run(4);
        Assert.NotNull(PopUpUI.instance);
        // With 99 coins the coin revive is refused with a popup. The test expects that even 4 s
        // later the game has not ended while the popup is open.
        Assert.False(Object.FindObjectOfType<HealthBar>().gameOverPanel.activeSelf);
        PopUpUI.instance.OnOkPressed();
        Engine.Frame();
        Assert.True(PopUpUI.instance == null);
        Assert.NotNull(InAppPurchaseUI.instance);
        InAppPurchaseUI.instance.OnBackPressed();

        Global.coins = 100;
        revive.OnButtonPressed(1);
        Engine.Run(1);
        Assert.True(ReviveUI.instance == null);
        // With exactly 100 coins the revive spends all of them, restarts play and restores full
        // health.
        Assert.Equal(0, Global.coins);
        Assert.True(ShipMovement.isPlay);
        Assert.Equal(1, HudUI.health);
    }

    [Fact]
    public void RewardedVideosReviveOnlyWhenWatchedToTheEnd()
    {
        Play();
        Crash().OnButtonPressed(0);
        Engine.Frame();
        // With no rewarded video ready, pressing the video button shows this message.
        Assert.Equal("Video not available at the moment. Please try again later!", PopUpUI.instance.message.text);
        PopUpUI.instance.OnOkPressed();

        Advertisement.ready = true;
        ReviveUI.instance.OnButtonPressed(0);
        Engine.Run(1);
        Assert.True(ShipMovement.isPlay);
        // A video watched to the end revives the ship and pays 20 coins.
        Assert.Equal(20, Global.coins);

        Advertisement.result = ShowResult.Skipped;
        Crash().OnButtonPressed(0);
        // A skipped video does not revive, so the offer runs out into game over.
        Engine.Run(3.5f);
        Assert.True(Object.FindObjectOfType<HealthBar>().gameOverPanel.activeSelf);
    }

    [Fact]
    public void ChartboostVideoPaysAndRevivesAndBackIsIgnoredMeanwhile()
    {
        Play();
        ChartboostSDK.Chartboost.rewardedVideoReady = true;
        var revive = Crash();
        revive.OnButtonPressed(0);
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
        // Escape during the video is ignored and the offer stays open. The 20 coins are already
        // paid one frame after the button press.
        Assert.NotNull(ReviveUI.instance);
        Assert.Equal(20, Global.coins);
        Engine.Run(1);
        Assert.True(ReviveUI.instance == null);
        Assert.True(ShipMovement.isPlay);
        Assert.Equal(1, HudUI.health);
    }

    [Fact]
    public void BackOnTheOfferEndsTheGameAndItsButtonsLoadTheScenes()
    {
        Play();
        Put("Coin", 5);
        Crash();
        Engine.Press(KeyCode.Escape);
        Engine.Run(0.1f);
        var gameOver = Object.FindObjectOfType<GameOver>();
        Assert.True(gameOver.gameObject.activeSelf);
        // The coin collected before the crash is added to the saved total when the game ends.
        Assert.Equal(1, Global.coins);
        var global = Global.instance;

        gameOver.OnClickReplay();
        Engine.Run(0.2f);
        Assert.InRange(Ship.transform.position.z, 0, 10);
        // Replay reloads the scene with the ship near the start, and the Global object survives
        // the reload.
        Assert.Same(global, Global.instance);
        var second = new GameObject("Global").AddComponent<Global>();
        Engine.Frame();
        // A second Global is destroyed within a frame, leaving the first one as the instance.
        Assert.True(second == null);
        Assert.Same(global, Global.instance);

        Object.FindObjectOfType<GameOver>().OnClickMainMenu();
        Engine.Frame();
        Assert.Null(Ship);
        Assert.NotNull(Object.FindObjectOfType<Canvas>());
        // The main menu has no ship but a Canvas, and Global and SoundController carry over from
        // the game.
        Assert.Same(global, Global.instance);
        Assert.NotNull(SoundController.instance);

        var loader = new GameObject("Loader").AddComponent<SceneLoader>();
        loader.scene = "GamePlay";
        // A SceneLoader loads the scene named in its field within 0.1 s.
        Engine.Run(0.1f);
        Assert.NotNull(Ship);
    }

    [Fact]
    public void SettingsSlidersChangeVolumesLiveAndSaveOnBack()
    {
        Play(before: () => PlayerPrefs.SetFloat("musicvalue", 0.4f));
        Program.Run("SettingsUI.ShowUI");
        Engine.Frame();
        var settings = SettingsUI.instance;
        Assert.Equal(0.4f, settings.musicSlider.value);
        // The music slider starts from the saved 0.4, while the sound slider shows 1 because no
        // sound value was saved.
        Assert.Equal(1, settings.soundSlider.value);

        Program.Run("SettingsUI.OnMusicValueChange=0.2");
        Program.Run("SettingsUI.OnSoundValueChange=0.3");
        // An unknown command and a command with no argument are given to check that the game keeps
        // playing afterwards.
        Program.Run("Foo");
        Program.Run("Attack.Fire");
        Engine.Frame();
        Assert.Equal(0.2f, settings.musicSlider.value);
        Assert.Equal(0.3f, settings.soundSlider.value);
        Assert.Equal((0.2f, 0.3f), (Global.musicValue, Global.soundValue));
        Assert.Equal(0.2f, SoundController.instance.musicSource.volume);
        // Slider changes update Global and the live music volume at once, but the saved pref keeps
        // its old 0.4 until the settings screen closes.
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("musicvalue"));
        Assert.True(ShipMovement.isPlay);

        Program.Run("Escape");
        Engine.Run(0.1f);
        Assert.True(SettingsUI.instance == null);
        // Escape closes the settings screen and only then writes both volumes to the prefs.
        Assert.Equal((0.2f, 0.3f), (PlayerPrefs.GetFloat("musicvalue"), PlayerPrefs.GetFloat("soundvalue")));
    }

    [Fact]
    public void SoundsPlayByNameAtTheirVolumeAndMuteAllButTheButton()
    {
        Play();
        var sound = SoundController.instance;
        AudioSource Source(string child) => sound.transform.FindChild(child).GetComponent<AudioSource>();
        SoundController.PlaySound("Thunder");
        SoundController.PlayCollectable("Coin");
        SoundController.ButtonClick();
        SoundController.PlayGameMusic();
        SoundController.PlaySound("NoSuchSound");
        // An unknown sound name leaves the previous clip, Thunder, in place.
        Assert.Equal("Thunder", sound.soundSource.clip.name);
        Assert.True(Source("Collectable").isPlaying);
        Assert.Equal("Background", sound.musicSource.clip.name);

        // A scene's own controller, loaded again, gives way to the kept one.
        var copy = new GameObject("SoundController").AddComponent<SoundController>();
        Global.soundValue = 0.5f;
        Engine.Frame();
        // The duplicate controller is destroyed. The kept one applies the new 0.5 sound volume to
        // the button and sound sources and leaves the music at 1.
        Assert.True(copy == null);
        Assert.Same(sound, SoundController.instance);
        Assert.Equal(0.5f, Source("Button").volume);
        Assert.Equal(0.5f, sound.soundSource.volume);
        Assert.Equal(1, sound.musicSource.volume);

        SoundController.StopGameSounds();
        // Stopping game sounds mutes the sound and collectable sources but never the button
        // source.
        Assert.True(sound.soundSource.mute && Source("Collectable").mute);
        Assert.False(Source("Button").mute);
        SoundController.PlayGameSounds();
        Assert.False(sound.soundSource.mute);
    }

    [Fact]
    public void ShotsSinkBarrelsWarnOnProtectedObstaclesAndCannonsArc()
    {
        Play();
        var attack = Object.FindObjectOfType<Attack>();
        var barrel = Put("Barrel", 60, 0, -2);
        attack.Fire(0);
        Engine.Run(1.5f);
        Assert.False(barrel.GetComponent<Collider>().enabled);
        Assert.True(barrel.transform.position.y < -2);
        // A shot at the barrel disables its collider and sinks it below -2, and no fire objects
        // are left over.
        Assert.Empty(Object.FindObjectsOfType<WeaponFireObject>());

        var message = Ship.GetComponent<ShipMovement>().message;
        Put("Rock", 80);
        attack.Fire(0);
        Engine.Run(1);
        Assert.True(message.activeSelf);
        Engine.Run(2);
        // Firing at a rock shows the ship's warning message, which is hidden again within 2 s.
        Assert.False(message.activeSelf);

        Engine.Press(KeyCode.LeftArrow);
        Engine.Run(0.1f);
        float from = Ship.transform.position.z;
        attack.Fire(1);
        Engine.Frame();
        var cannon = Object.FindObjectOfType<CannonProjectile>();
        var explosion = cannon.GetComponent<WeaponFireObject>().part;
        // Frames are stepped one at a time, up to 120, until the cannonball's explosion appears,
        // and then the landing point is checked.
        for (int i = 0; i < 120 && !explosion.activeSelf; i++) Engine.Frame();
        Assert.True(cannon.transform.position.y < 0.5f);
        // The cannonball comes down below 0.5 in height, 35 to 55 ahead of where it was fired.
        Assert.InRange(cannon.transform.position.z - from, 35, 55);
        Engine.Run(0.6f);
        Assert.False(explosion.activeSelf);
    }

    [Fact]
    public void SharkHitShowsItsBloodForHalfASecond()
    {
        Play();
        var shark = Put("Shark", 20, 0, 0.7f);
        var explosion = Ship.GetComponent<ExplosionPlay>();
        Engine.Run(0.7f);
        Assert.True(explosion.sharkBlood.activeSelf);
        // The blood effect is moved to the shark's position and is hidden again 0.5 s later.
        Assert.Equal(shark.transform.position.ToString(), explosion.sharkBlood.transform.position.ToString());
        Engine.Run(0.5f);
        Assert.False(explosion.sharkBlood.activeSelf);
    }

    [Fact]
    public void BridgeCollapsesWhenTheShipHitsItAfterItsHint()
    {
        Play();
        // Clearing bridgeTut makes the next bridge show its hint and open the hints screen.
        PlayerPrefs.SetInt("bridgeTut", 0);
        var bridge = Put("Bridge", 60);
        var hint = bridge.GetComponent<BridgePos>().tutorial;
        Engine.Run(0.1f);
        Assert.NotNull(TutorialAgain.instance);
        Engine.Run(2.1f);
        Assert.True(hint == null);
        var piece = bridge.GetComponentInChildren<Rigidbody>();
        Assert.True(piece.useGravity);
        Assert.True(bridge.GetComponentInChildren<ConstantForce>().enabled);
        // After the hint, the bridge collapses: a piece has gravity, its ConstantForce is on, and
        // it has fallen below 0.
        Assert.True(piece.transform.position.y < 0);

        Engine.Press(KeyCode.Escape);
        Engine.Run(0.1f);
        Assert.True(TutorialAgain.instance == null);

        // The hints were seen and saved: a later bridge keeps its hint and opens no hints screen.
        bridge = Put("Bridge", 150);
        Engine.Run(3);
        Assert.True(TutorialAgain.instance == null);
        // Because the hints were saved as seen, the later bridge keeps its own hint object.
        Assert.True(bridge.GetComponent<BridgePos>().tutorial != null);
    }

    [Fact]
    public void CrocodileAndWhaleAttackWhenTheShipComesNear()
    {
        Play();
        PlayerPrefs.SetInt("crocTut", 0);
        var croc = Put("Crocodile", 100, 6, -2);
        var whale = Put("BlueWhale", 150, 8.9f, -1);
        var hint = croc.GetComponent<CrocAnimation>().tutorial;
        Engine.Run(0.5f);
        Assert.False(croc.GetComponent<Animator>().GetBool("animate"));
        // After 0.5 s the crocodile is not yet attacking, but crocTut is already saved as seen.
        Assert.Equal(1, PlayerPrefs.GetInt("crocTut"));
        Engine.Run(1);
        Assert.True(croc.GetComponent<Animator>().GetBool("animate"));
        Assert.Equal("CrocAttack", croc.GetComponent<AudioSource>().clip.name);
        Engine.Run(2);
        Assert.True(hint == null);
        // By 3.5 s the whale has attacked to the left and its own movement script is disabled.
        Assert.True(whale.GetComponent<Animator>().GetBool("AttackLeft"));
        Assert.False(whale.GetComponent<WhaleMovement>().enabled);
    }

    [Fact]
    public void WeatherBringsLightningAndRainThenClears()
    {
        Play();
        var weather = Ship.GetComponent<RandomObs>();
        RunShielded(15);
        Assert.True(weather.Thunder.activeSelf);
        Assert.True(weather.waterSplash.activeSelf);
        // After 15 s of weather, lightning and the water splash are shown at the same z.
        Assert.Equal(weather.Thunder.transform.position.z, weather.waterSplash.transform.position.z);
        RunShielded(6);
        Assert.True(weather.Storm.activeSelf);
        Assert.Equal("Rain", weather.Storm.GetComponent<AudioSource>().clip.name);
        RunShielded(4);
        Assert.False(weather.Thunder.activeSelf);
        // By 25 s in total the lightning has cleared and the sun's intensity is 1.29.
        Assert.Equal(1.29f, weather.sun.GetComponent<Light>().intensity);
    }
}
