/*
 * Checks hit effects and cleanup scripts one at a time. Each test builds a fresh small scene with
 * SmallScene, places tagged colliders so they overlap, advances time with Engine.Run, then asserts
 * on activity, position, enabled state or destruction. Every test starts with New so no objects or
 * random state carry over from an earlier test.
 */
using UnityEngine;
using Xunit;
using static SmallScene;

/// <summary>Job 13: hits and cleanup, each in a small scene.</summary>
public class HitTests
{
    [Fact]
    public void ExplosionPlayShowsDebrisBesideTheHitForHalfASecond()
    {
        New();
        // The particles start inactive and are assigned before the component wakes. The ship's
        // size-4 trigger reaches both the rock and the log, and nothing that would call for ice is
        // placed.
        var effects = Make<ExplosionPlay>("Ship", Vector3.zero, e =>
        {
            e.rockParticle = Thing("RockParticle", Vector3.zero, active: false);
            e.woodParticle = Thing("WoodParticle", Vector3.zero, active: false);
            e.iceParticle = Thing("IceParticle", Vector3.zero, active: false);
            e.gameObject.Box(true, 4);
            e.gameObject.Body();
        });
        Thing("Rock", new Vector3(0.5f, 0, 1), "Rock").Box(false);
        Thing("Log", new Vector3(-0.5f, 0, -1), "WoodenLog").Box(false);
        Engine.Run(0.05f);
        Assert.True(effects.rockParticle.activeSelf);
        // Positions are compared as rounded text rather than exact floats. Both expected points
        // use x 1.5, while z follows the rock (1) and the log (-1).
        Assert.Equal(new Vector3(1.5f, 0, 1).ToString(), effects.rockParticle.transform.position.ToString());
        Assert.Equal(new Vector3(1.5f, 0, -1).ToString(), effects.woodParticle.transform.position.ToString());
        Assert.False(effects.iceParticle.activeSelf);
        // The extra 0.6 s takes total time past the half second the debris may stay visible.
        Engine.Run(0.6f);
        Assert.False(effects.rockParticle.activeSelf);
        Assert.False(effects.woodParticle.activeSelf);
    }

    [Fact]
    public void ObscollideHoldsTheShipWhileABarrelOverlapsIt()
    {
        New();
        Application.targetFrameRate = 30;
        var ship = Make<ShipMovement>("Ship", Vector3.zero, s =>
        {
            s.gameObject.AddComponent<obscollide>().ship = s;
            s.gameObject.Box(true);
            s.gameObject.Body();
        });
        var barrel = Thing("Barrel", new Vector3(0, 0, 10), "Barrel");
        barrel.Box(false);
        // In one second the ship moves from z 0 toward the barrel at z 10, so it must stop within
        // one unit of it.
        Engine.Run(1);
        Assert.False(ship.enabled);
        float held = ship.transform.position.z;
        Assert.InRange(held, 9, 11);
        Engine.Run(1);
        // A second run proves the position stays frozen, not merely slowed.
        Assert.Equal(held, ship.transform.position.z);

        Object.Destroy(barrel);
        // A little over a second after the barrel is destroyed, the ship must be enabled again and
        // moving forward.
        Engine.Run(1.1f);
        Assert.True(ship.enabled);
        Assert.True(ship.transform.position.z > held);
    }

    [Fact]
    public void CleanupZonesRemoveOnlyWhatTheyAreFor()
    {
        New();
        var zone = Thing("Cleanup", Vector3.zero);
        zone.Box(true, 10);
        zone.Body();
        zone.AddComponent<DestroyObs>();
        var rock = Thing("Rock", Vector3.zero, "Rock");
        rock.Box(false);
        var coin = Thing("Coin", Vector3.zero, "Coin");
        coin.Box(false);

        var extra = Thing("Extra", new Vector3(0, 0, 50));
        extra.Box(true);
        extra.AddComponent<DestroyExtraUnit>();
        var plain = Thing("Plain", new Vector3(0, 0, 50));
        plain.Box(false);
        plain.Body();
        Engine.Run(0.05f);
        // Destroyed objects compare equal to null through Unity's overloaded equality. The zone
        // removes the Rock-tagged object but keeps the Coin.
        Assert.True(rock == null);
        Assert.True(coin != null);
        // The extra survives the plain body because that body carries no Unit.
        Assert.True(extra != null);

        var obstacle = Thing("Obstacle", new Vector3(0, 0, 50));
        obstacle.Box(false);
        obstacle.Body();
        obstacle.AddComponent<Unit>();
        Engine.Run(0.05f);
        // Only an overlapping object that carries a Unit triggers removal of the extra.
        Assert.True(extra == null);
    }

    [Fact]
    public void DestroyOtherObsClearsOverlappingObstaclesUntilDestroyFalseTurnsItOff()
    {
        New();
        var spawn = Thing("Spawn", Vector3.zero);
        spawn.Box(true, 4);
        spawn.Body();
        spawn.AddComponent<DestroyOtherObs>();
        spawn.AddComponent<DestroyFalse>();
        var overlapping = Thing("Overlapping", Vector3.zero);
        overlapping.Box(false);
        overlapping.AddComponent<Unit>();
        Engine.Run(0.05f);
        // The Unit already overlapping the spawn zone is gone after the first short run.
        Assert.True(overlapping == null);

        Engine.Run(0.2f);
        // By 0.25 s in total the zone's destroying component has been switched off, so a Unit
        // placed there afterwards survives.
        Assert.False(spawn.GetComponent<DestroyOtherObs>().enabled);
        var later = Thing("Later", Vector3.zero);
        later.Box(false);
        later.AddComponent<Unit>();
        Engine.Run(0.1f);
        Assert.True(later != null);
    }
}
