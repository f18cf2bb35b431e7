/*
 * Xunit tests for the effect scripts, each built in a fresh small scene through the SmallScene
 * helpers and driven by the simulated Engine's frames, timed runs and key presses. Every test
 * calls New() first, adds the script under test with Make, whose lambda sets fields before any
 * frame runs, and then checks transforms, materials, lights or whether an object still exists.
 * Time is advanced in measured steps, so each assertion's numbers depend on how long was run
 * before it.
 */
using UnityEngine;
using Xunit;
using static SmallScene;

/// <summary>Jobs 15 and 16: the curved world's drift and the effect scripts, each in a small scene.</summary>
public class EffectTests
{
    /// <summary>
    /// The bend is read from the x part of the "_QOffset" vector that the curved-world script
    /// writes into each material.
    /// </summary>
    static float Offset(Material m) => m.GetVector("_QOffset").x;

    [Fact]
    public void CurvedWorldStartsBentDriftsAndIsStraightenedByCheck()
    {
        New();
        var mats = new[] { new Material(), new Material() };
        var curved = Make<CurvedShaderScript>("Curved", Vector3.zero, c => c.Mats = mats);
        // The bend is already at magnitude 30 right after Make, with no frame run. Its sign may be
        // either way, so only the absolute value is checked, and both materials must hold the same
        // value.
        Assert.Equal(30, System.Math.Abs(Offset(mats[0])));
        Assert.Equal(Offset(mats[0]), Offset(mats[1]));

        Engine.Run(5.5f);
        // After 5.5 s the bend has drifted away from 30 but stays above 20. The upper bound of
        // 29.95 shows it really moved.
        Assert.InRange(System.Math.Abs(Offset(mats[1])), 20, 29.95f);

        // "Check" straightens the world. The first material is checked after 2 s, and the second
        // after a further 10 s.
        curved.SendMessage("Check");
        Engine.Run(2);
        Assert.Equal(0, Offset(mats[0]));
        Engine.Run(10);
        Assert.Equal(0, Offset(mats[1]));

        // Each ramp runs to its end before the next starts, so the bend eases to 0, then reaches 40.
        New();
        Make<CurvedShaderScript>("Curved", Vector3.zero, c => c.Mats = mats);
        float most = 0;
        // The for-increment calls Frame after each sample, so the bend is read before every one of
        // the 2400 frames and the largest magnitude seen is kept.
        for (int i = 0; i < 40 * 60; i++, Engine.Frame()) most = System.Math.Max(most, System.Math.Abs(Offset(mats[0])));
        Assert.Equal(40, most);
    }

    [Fact]
    public void EffectsRemoveThemselvesWhenDone()
    {
        New();
        var shuriken = Make<CFX_AutoDestructShuriken>("Burst", Vector3.zero);
        var reused = Make<CFX_AutoDestructShuriken>("Reused", Vector3.zero, c => c.OnlyDeactivate = true);
        var delayed = Make<WFX_Demo_DeleteAfterDelay>("Delayed", Vector3.zero, d => d.delay = 0.3f);
        Engine.Run(0.6f);
        // Unity's overloaded == makes a destroyed object compare equal to null, so this asserts
        // that the delayed effect removed itself within 0.6 s of its 0.3 s delay.
        Assert.True(delayed == null);
        Assert.True(shuriken != null);
        Engine.Run(1);
        // The plain shuriken survives 0.6 s and is gone by 1.6 s. The one with OnlyDeactivate is
        // kept and only switched off.
        Assert.True(shuriken == null);
        Assert.True(reused != null);
        Assert.False(reused.gameObject.activeSelf);
    }

    [Fact]
    public void WallClickSpawnsTheDemoParticleAtTheHitFacingOut()
    {
        New();
        var cam = Thing("Main Camera", new Vector3(0, 0, -10), "MainCamera");
        cam.AddComponent<Camera>();
        var particle = Engine.Prefab("Particle");
        var demo = Make<WFX_Demo>("Demo", Vector3.zero, d => d.particle = particle);
        var wall = Thing("Wall", new Vector3(0, 0, 5));
        wall.Box(false, 2);
        wall.AddComponent<WFX_Demo_Wall>().demo = demo;
        Input.mousePosition = new Vector3(0.5f, 0.2f, 0);
        Engine.Press(KeyCode.Mouse0);
        Engine.Frame();
        var spawned = Named("Particle(Clone)");
        // The wall's centre is at z 5, so the expected z of 4 puts the spawn one unit in front of
        // it. The vectors are compared as formatted text rather than as exact floats.
        Assert.Equal(new Vector3(0.5f, 0.2f, 4).ToString(), spawned.transform.position.ToString());
        // A yaw of 180 degrees, to one decimal place, turns the particle back toward the camera at
        // z -10.
        Assert.Equal(180, spawned.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void LightsAndSpinnersMoveOnTheirTimers()
    {
        New();
        var flicker = Make<WFX_LightFlicker>("Flicker", Vector3.zero);
        var spin = Make<Rotate>("Spin", Vector3.zero);
        var light = Make<RotateLight>("Light", Vector3.zero);
        var dir = Make<WFX_Demo_RandomDir>("Dir", Vector3.zero);
        // One frame runs before the Light is fetched and its first state is recorded.
        Engine.Frame();
        var lamp = flicker.GetComponent<Light>();
        bool first = lamp.enabled;
        Engine.Run(0.05f);
        // Within 0.05 s the flicker has toggled the light at least once, so its state now differs.
        Assert.NotEqual(first, lamp.enabled);
        Engine.Run(0.95f);
        // After 1 s in total, the spinner's yaw is about 57 degrees and the light's about 190. The
        // random direction may have any yaw but no pitch.
        Assert.InRange(spin.transform.eulerAngles.y, 53, 61);
        Assert.InRange(light.transform.eulerAngles.y, 179, 201);
        Assert.InRange(dir.transform.eulerAngles.y, 0, 360);
        Assert.Equal(0, dir.transform.eulerAngles.x, 3);
    }

    [Fact]
    public void MaterialAndTextureSequencesPlayOnceThenHide()
    {
        New();
        var mats = new[] { new Material(), new Material(), new Material() };
        var fade = Make<ChangeMaterial>("Fade", Vector3.zero, c =>
        {
            c.materials = mats;
            c.gameObject.AddComponent<MeshRenderer>();
        });
        var tex = new[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) };
        var frames = Make<ChangeTexture>("Frames", Vector3.zero, c =>
        {
            c.tex = tex;
            c.gameObject.AddComponent<MeshRenderer>();
        });
        Engine.Run(0.55f);
        // The expected material comes from the clock. For example, at Time.time 0.55, 0.55 / 0.15
        // = 3.67, which floors to 3, and 3 % 3 = 0 selects mats[0].
        Assert.Same(mats[Mathf.FloorToInt(Time.time / 0.15f) % 3], fade.GetComponent<Renderer>().sharedMaterial);
        Assert.Same(tex[2], frames.GetComponent<MeshRenderer>().material.GetTexture("_MainTex"));
        // A further 0.6 s runs both sequences past their last entry, and each then deactivates its
        // own object instead of looping.
        Engine.Run(0.6f);
        Assert.False(fade.gameObject.activeSelf);
        Assert.False(frames.gameObject.activeSelf);
    }

    [Fact]
    public void ParticleMeshBillboardTurnsACopyOfTheMeshToTheCamera()
    {
        New();
        Thing("Main Camera", Vector3.zero, "MainCamera").AddComponent<Camera>();
        var shared = new Mesh { vertices = new[] { new Vector3(1, 0, 0) } };
        var board = Make<WFX_ParticleMeshBillboard>("Board", Vector3.zero, b =>
        {
            b.GetComponent<ParticleSystemRenderer>().mesh = shared;
            b.transform.rotation = Quaternion.Euler(0, 90, 0);
        });
        Engine.Frame();
        var turned = board.GetComponent<ParticleSystemRenderer>().mesh;
        // The billboard must give the renderer a new mesh and leave the shared one untouched. The
        // turned copy's vertex differs from the original (1,0,0), which keeps its value.
        Assert.NotSame(shared, turned);
        Assert.Equal(new Vector3(0, 0, 1).ToString(), turned.vertices[0].ToString());
        Assert.Equal(new Vector3(1, 0, 0).ToString(), shared.vertices[0].ToString());
    }

    [Fact]
    public void DummyWhaleKeepsPaceWithTheShip()
    {
        New();
        var whale = Make<WhaleDummyMovement>("Dummy", Vector3.zero);
        Engine.Run(1);
        // In one second the dummy whale travels about 15 units forward, within 14.5 to 15.1.
        Assert.InRange(whale.transform.position.z, 14.5f, 15.1f);
    }
}
