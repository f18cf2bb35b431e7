/*
 * Xunit tests for the older track and spawn generators, each in a small SmallScene scene. The
 * tests build tiles, ships and trigger markers by hand, run frames, and check where the generators
 * move tiles, islands and copies. Rock gives every spawner a prefab carrying Unit, so spawns can
 * be counted with FindObjectsOfType<Unit>.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static SmallScene;

/// <summary>Job 5: the older generators, each in a small scene.</summary>
public class GeneratorTests
{
    /// <summary>
    /// The Unit component is added so that every spawned copy can be found and counted as a Unit.
    /// </summary>
    static GameObject Rock() => Engine.Prefab("Rock").AddComponent<Unit>().gameObject;

    /// <summary>A river spawner whose every list holds one plain obstacle.</summary>
    static GenerateRiverObs River() => Make<GenerateRiverObs>("River", Vector3.zero, g =>
    {
        var rock = Rock();
        // The chained assignments make all three lists share the same one-element array.
        g._myPrefabs = g._myPowerUps = g._myPowerUps1 = new[] { rock };
        g.coinset1 = g.coinset2 = g.coinset3 = rock;
    });

    static GameObject[] Tiles(int count, float length)
    {
        var tiles = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            tiles[i] = Thing("Tile" + i, Vector3.zero);
            var exit = Thing("Exit", Vector3.zero);
            // Parenting with worldPositionStays false keeps the local values as set, so each Exit
            // sits at local z equal to the tile length.
            exit.transform.SetParent(tiles[i].transform, false);
            exit.transform.localPosition = new Vector3(0, 0, length);
            foreach (var part in new[] { "base", "Alpha_tree", "Rocks", "Cave" })
                Thing(part, Vector3.zero).transform.SetParent(tiles[i].transform, false);
        }
        return tiles;
    }

    static Transform[] Exits(GameObject[] tiles) => tiles.Select(t => t.transform.FindChild("Exit")).ToArray();

    [Fact]
    public void GamePrefabSpawnsEverySecondInTwoLanesThirtyBehind()
    {
        New();
        var rock = Rock();
        Make<GamePrefab>("Spawner", new Vector3(0, 0, 100), g => g._myPrefabs = new[] { rock });
        Engine.Run(1.05f);
        var rocks = Object.FindObjectsOfType<Unit>();
        Assert.True(rocks.Length >= 2);
        // The spawner at z 100 puts its rocks 30 behind itself, at z 70, in the lanes at x -1.5
        // and 1.5.
        Assert.All(rocks, r => Assert.Equal(70, r.transform.position.z));
        Assert.All(rocks, r => Assert.Contains(r.transform.position.x, new[] { -1.5f, 1.5f }));
    }

    [Fact]
    public void GeneratorFillsSeaTilesAndMovesTheOldestToTheLastExit()
    {
        New();
        Make<Tornado>("Tornado", Vector3.zero, t => t.tornado = Thing("Funnel", Vector3.zero, active: false));
        var sea = River();
        var ship = Thing("Ship", Vector3.zero);
        var tiles = Tiles(3, 468);
        var generator = Make<Generator>("Generator", Vector3.zero, g =>
        {
            g.water = tiles;
            g.exit = Exits(tiles);
            g.Ship = ship;
            g.spawner = sea;
            g.gameObject.Box(true, 10);
            g.gameObject.Body();
        });
        // The tornado is enabled right after Make, before any frame has run.
        Assert.True(Tornado.instance.enableTornadoes);
        Engine.Frame();
        // The tiles are laid end to end, so with a length of 468 the third one starts at 2 × 468 =
        // 936.
        Assert.Equal(936, tiles[2].transform.position.z);
        int spawned = Object.FindObjectsOfType<Unit>().Length;
        Assert.True(spawned > 0);

        var exit = Thing("ExitMarker", Vector3.zero, "Exit");
        exit.Box(false);
        Engine.Frame();
        exit.transform.position = new Vector3(0, 0, 50);
        Engine.Frame();
        // When the Exit marker passes, the oldest tile moves to the end of the last one, at 3 ×
        // 468 = 1404, and more units are spawned on it.
        Assert.Equal(1404, tiles[0].transform.position.z);
        Assert.True(Object.FindObjectsOfType<Unit>().Length > spawned);
    }

    [Fact]
    public void PatchesGenerateRecyclesSectionsAndEndsTheRiverAfter180Seconds()
    {
        New();
        var mats = new[] { new Material() };
        var curved = Make<CurvedShaderScript>("Curved", Vector3.zero, c => c.Mats = mats);
        var river = River();
        var tiles = Tiles(3, 200);
        // The tiles are placed at z 0, 200 and 400.
        for (int i = 0; i < tiles.Length; i++) tiles[i].transform.position = new Vector3(0, 0, i * 200);
        var end = Thing("End", Vector3.zero, active: false);
        // The HUD is given one shared panel for all its bars and is disabled.
        Make<HudUI>("HUD", Vector3.zero, h => { h.spPowerBg = h.weaponBg = h.powerBg = Thing("Panel", Vector3.zero); h.enabled = false; });
        var patches = Make<PatchesGenerate>("Ship", Vector3.zero, p =>
        {
            p.water = tiles;
            p.exit = Exits(tiles);
            p.end = end;
            p.shader = curved;
            p.spawner = river;
            p.gameObject.AddComponent<ShipMovement>();
            p.gameObject.AddComponent<Rapid>();
            p.gameObject.Box(true);
            p.gameObject.Body();
        });
        Engine.Frame();
        Assert.Contains(Object.FindObjectsOfType<Unit>(), u => u.transform.position.z > 200);

        Thing("Marker", new Vector3(0, 0, 20), "Generate").Box(false);
        Engine.Run(2);
        Assert.False(end.activeSelf);
        // A Generate marker 20 ahead sends the first tile to (4, 0, 720) and keeps the river
        // going.
        Assert.Equal(new Vector3(4, 0, 720).ToString(), tiles[0].transform.position.ToString());

        Engine.Run(180);
        Thing("Marker", patches.transform.position + new Vector3(0, 0, 5), "Generate").Box(false);
        Engine.Run(2);
        Assert.True(end.activeSelf);
        // After more than 180 s, the next Generate marker shows the end piece at (4, 0, 1040) and
        // disables the generator.
        Assert.Equal(new Vector3(4, 0, 1040).ToString(), end.transform.position.ToString());
        Assert.False(patches.enabled);
    }

    [Fact]
    public void IslandSpawnersPlaceTheFirstIdleIslandFarAhead()
    {
        New();
        var ship = Thing("Ship", Vector3.zero);
        // Each spawner receives four islands, all of them inactive.
        GameObject[] Islands() => Enumerable.Range(0, 4).Select(i => Thing("Island", Vector3.zero, active: false)).ToArray();
        var right = Make<IslandGenerateRight>("Right", Vector3.zero, g => { g.islands = Islands(); g.Ship = ship; });
        var left = Make<IslandLeftEnd>("Left", Vector3.zero, g => { g.islands = Islands(); g.Ship = ship; });
        var single = Make<IslandNew>("New", Vector3.zero, g => { g.islands = Islands(); g.Ship = ship; });

        Engine.Run(2.05f);
        Assert.True(right.islands[1].activeSelf);
        // Within 2.05 s the right spawner has raised an island to y 11.49 and placed its first
        // island at one of three x positions, while the left spawner has not yet started.
        Assert.Equal(11.49f, right.islands[1].transform.position.y);
        Assert.Contains(right.islands[0].transform.position.x, new[] { -35f, -45f, -55f });
        Assert.False(left.islands[0].activeSelf);

        Engine.Run(8);
        Assert.Contains(left.islands[0].transform.position.x, new[] { -45f, -65f });
        Assert.Contains(single.islands[0].transform.position.x, new[] { 35f, 45f });
        Assert.Contains(single.islands[0].transform.position.z, new[] { 1000f, 800f });
        // The single spawner places its first island far ahead, at z 800 or 1000, and leaves its
        // second idle.
        Assert.False(single.islands[1].activeSelf);
    }

    [Fact]
    public void ObjectPoolReusesIdleObjectsAndGrowsOnlyWhenAllowed()
    {
        New();
        var pool = Make<ObjectPoolScript>("Pool", Vector3.zero, p => p.platformPrefabs = new[] { Engine.Prefab("Platform") });
        Engine.Frame();
        var first = pool.GetPooledObject();
        var second = pool.GetPooledObject();
        Assert.NotSame(first, second);
        first.SetActive(false);
        // An inactive object is handed out again before any new one is made.
        Assert.Same(first, pool.GetPooledObject());
        first.SetActive(true);
        pool.willGrow = false;
        // With every object active and growth turned off, the pool gives null.
        Assert.Null(pool.GetPooledObject());
    }

    [Fact]
    public void CreateCopiesItselfBehindEveryFrameWhileAheadOfTheShip()
    {
        New();
        var ship = Thing("Ship", Vector3.zero);
        Make<create>("Spawner", new Vector3(0, 0, 10), c => c.Ship = ship);
        Engine.Run(0.05f);
        var copies = Object.FindObjectsOfType<create>().Where(c => c.gameObject.name == "Spawner(Clone)").ToArray();
        // After 0.05 s the filter, which matches only the exact name "Spawner(Clone)", finds three
        // copies, all at z -10, behind the ship at 0.
        Assert.Equal(3, copies.Length);
        Assert.All(copies, c => Assert.Equal(-10, c.transform.position.z));

        // A copy that lands ahead of the ship spawns no copies of its own.
        New();
        ship = Thing("Ship", new Vector3(0, 0, -30));
        Make<create>("Spawner", new Vector3(0, 0, -10), c => c.Ship = ship);
        Engine.Run(0.05f);
        // With the ship at -30, the copies are ahead of it, and the total of 4, the original plus
        // three copies, shows that none of them copied itself.
        Assert.Equal(4, Object.FindObjectsOfType<create>().Length);
    }
}
