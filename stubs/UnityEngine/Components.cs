// Stand-in for Unity's engine: the built-in components and assets the scripts use. Physics lives in
// Engine; the rest keep the values they are given and draw or play nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A box of `size` (world units, scale ignored) centred on its transform.</summary>
    public class Collider : Behaviour
    {
        public bool isTrigger;
        public Vector3 size = Vector3.one;

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 centre = transform.position, half = size / 2;
            float near = 0, far = maxDistance;
            int axis = -1;
            float sign = 0;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i], lo = centre[i] - half[i], hi = centre[i] + half[i];
                if (Math.Abs(d) < 1e-8f)
                {
                    if (o < lo || o > hi) return false;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                if (t1 > t2) (t1, t2) = (t2, t1);
                if (t1 > near)
                {
                    near = t1;
                    axis = i;
                    sign = d > 0 ? -1 : 1;
                }
                far = Math.Min(far, t2);
                if (near > far) return false;
            }
            hitInfo.distance = near;
            hitInfo.point = ray.origin + ray.direction * near;
            var normal = Vector3.zero;
            if (axis >= 0) normal[axis] = sign;
            else normal = -ray.direction;
            hitInfo.normal = normal;
            return true;
        }
    }

    public enum RigidbodyConstraints { None = 0 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true, isKinematic;
        public RigidbodyConstraints constraints;

        public Vector3 position { get => transform.position; set => transform.position = value; }

        /// <summary>Mass 1: the force goes straight into the velocity.</summary>
        public void AddForce(Vector3 force) => velocity += force;
    }

    /// <summary>
    /// Applies no force in this stub, whereas Unity's ConstantForce pushes its Rigidbody every
    /// physics step.
    /// </summary>
    public class ConstantForce : Behaviour { }

    public class Camera : Behaviour
    {
        public static Camera current;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main => Engine.cameras.Find(c => Engine.Live(c) && c.tag == "MainCamera");

        /// <summary>
        /// Takes the screen point as world x and y at the camera's z and casts along its forward,
        /// without Unity's perspective projection.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(new Vector3(position.x, position.y, transform.position.z), transform.forward);
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Renderer : Behaviour
    {
        public Material sharedMaterial;

        public Material material
        {
            // Returns the shared material itself, whereas Unity's material getter hands out a copy
            // for this renderer.
            get => sharedMaterial ?? (sharedMaterial = new Material());
            set => sharedMaterial = value;
        }
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer { }

    public class ParticleSystemRenderer : Renderer
    {
        public Mesh mesh;
    }

    public class Material : Object
    {
        public Color color = Color.white;
        Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetVector(string name, Vector4 value) => vectors[name] = value;
        public Vector4 GetVector(string name) => vectors.TryGetValue(name, out var v) ? v : default;
        public void SetTexture(string name, Texture value) => textures[name] = value;
        public Texture GetTexture(string name) => textures.TryGetValue(name, out var t) ? t : null;
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    public class Mesh : Object
    {
        Vector3[] points = new Vector3[0];

        public Vector3[] vertices
        {
            get => (Vector3[])points.Clone();
            set => points = (Vector3[])value.Clone();
        }

        internal override Object Clone() => new Mesh { name = name, points = points };
    }

    /// <summary>Alive for `duration` seconds after its object is enabled.</summary>
    public class ParticleSystem : Behaviour
    {
        public float duration = 1;
        double enabledAt = double.MinValue;

        internal override void Enabled() => enabledAt = Engine.time;

        public bool IsAlive(bool withChildren = true)
        {
            foreach (var ps in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this })
                if (ps.awake && ps.isEnabled && Engine.time - ps.enabledAt < ps.duration) return true;
            return false;
        }
    }

    public class Animator : Behaviour
    {
        readonly HashSet<string> triggers = new HashSet<string>();

        /// <summary>
        /// Triggers are never cleared here; Unity resets one when a transition consumes it.
        /// </summary>
        public void SetTrigger(string name) => triggers.Add(name);

        /// <summary>A trigger reads as a bool that is set.</summary>
        public bool GetBool(string name) => triggers.Contains(name);
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute;
        bool playing;

        public bool isPlaying => playing;
        /// <summary>
        /// Stays playing until Stop, whereas Unity's stops when a non-looping clip ends.
        /// </summary>
        public void Play() => playing = true;
        public void Stop() => playing = false;
    }

    public class Canvas : Behaviour { }
}
