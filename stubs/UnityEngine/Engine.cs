// Stand-in for Unity's engine: the frame loop, scene, assets, levels, messages, coroutines, Invoke,
// deferred Destroy and trigger physics. Engine itself is the stand-in's own class, for the player
// program and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        const double Eps = 1e-6;
        internal static double time, realtime, deltaTime, fixedAccum;
        internal static int frameCount;
        internal static bool building;
        static string pendingLevel;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Collider> colliders = new List<Collider>();
        static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        static readonly List<Renderer> renderers = new List<Renderer>();
        internal static readonly List<Camera> cameras = new List<Camera>();
        static readonly List<Component> wakeQueue = new List<Component>();
        static readonly List<Object> pendingDestroys = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static Dictionary<long, (Collider, Collider)> overlaps = new Dictionary<long, (Collider, Collider)>();
        static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        class Invocation
        {
            public MonoBehaviour owner;
            public string name;
            public double due;
            public float rate;
        }

        // ---- The stand-in's own calls ----

        /// <summary>A GameObject kept out of the scene, as a prefab asset.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { asset = true };

        public static void AddResource(string path, Object asset) => resources[path] = asset;

        public static void AddLevel(string name, Action build) => levels[name] = build;

        /// <summary>Makes Input.GetKeyDown(key) true during the next frame.</summary>
        public static void Press(KeyCode key) => keysPressed.Add(key);

        /// <summary>Runs frames until the given seconds of unscaled time have passed.</summary>
        public static void Run(float seconds)
        {
            double end = realtime + seconds - Eps;
            while (realtime < end) Frame();
        }

        /// <summary>Empties scene, assets, levels, time, input and prefs.</summary>
        public static void Reset()
        {
            foreach (var go in objects)
            {
                go.destroyed = true;
                foreach (var c in go.components) c.destroyed = true;
            }
            foreach (var list in new IList[] { objects, behaviours, colliders, bodies, renderers, cameras, wakeQueue,
                pendingDestroys, coroutines, invocations })
                list.Clear();
            overlaps.Clear();
            levels.Clear();
            resources.Clear();
            prefs.Clear();
            keysDown.Clear();
            keysPressed.Clear();
            time = realtime = deltaTime = fixedAccum = 0;
            frameCount = 0;
            building = false;
            pendingLevel = null;
            Time.timeScale = 1;
            Application.targetFrameRate = -1;
            Input.mousePosition = Vector3.zero;
            Camera.current = null;
            ChartboostSDK.Chartboost.Reset();
            Advertisements.Advertisement.ready = false;
            Advertisements.Advertisement.result = Advertisements.ShowResult.Finished;
        }

        public static void Frame()
        {
            frameCount++;
            // Each frame lasts a fixed 1/60 second, or one over targetFrameRate when that is set,
            // rather than the measured time Unity uses; 60 frames make one second of unscaled
            // time.
            double frame = 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            realtime += frame;
            deltaTime = frame * Time.timeScale;
            time += deltaTime;
            keysDown = keysPressed;
            keysPressed = new HashSet<KeyCode>();

            foreach (var mb in behaviours.ToArray())
                if (!mb.started && mb.awake && Live(mb))
                {
                    mb.started = true;
                    Call(mb, "Start");
                }

            double frameDelta = deltaTime;
            fixedAccum += deltaTime;
            while (fixedAccum >= Time.fixedDeltaTime - Eps)
            {
                fixedAccum -= Time.fixedDeltaTime;
                deltaTime = Time.fixedDeltaTime;
                foreach (var mb in behaviours.ToArray())
                    if (mb.started && Live(mb)) Call(mb, "FixedUpdate");
                PhysicsStep();
            }
            deltaTime = frameDelta;

            if (keysDown.Contains(KeyCode.Mouse0)) MouseDown();

            foreach (var mb in behaviours.ToArray())
                if (mb.started && Live(mb)) Call(mb, "Update");

            foreach (var c in coroutines.ToArray())
                if (!c.done && (c.owner.destroyed || c.owner.go.destroyed)) c.done = true;
                else if (!c.done && frameCount >= c.frame && time + Eps >= c.until && (c.waitFor == null || c.waitFor.done)) Step(c);
            coroutines.RemoveAll(c => c.done);

            foreach (var inv in invocations.ToArray())
            {
                if (!invocations.Contains(inv)) continue;
                if (inv.owner.destroyed) invocations.Remove(inv);
                else if (time + Eps >= inv.due)
                {
                    if (inv.rate < 0) invocations.Remove(inv);
                    else inv.due += inv.rate;
                    Call(inv.owner, inv.name);
                }
            }

            Camera.current = Camera.main;
            foreach (var r in renderers.ToArray())
                if (Live(r)) Send(r.go, "OnWillRenderObject");
            Camera.current = null;

            DestroyDue();
            if (pendingLevel != null) LoadPendingLevel();
        }

        // ---- Scene ----

        internal static bool Live(Behaviour b) => !b.destroyed && b.isEnabled && b.go.activeInHierarchy && b.go.InScene;

        internal static void Register(GameObject go) => objects.Add(go);

        internal static IEnumerable<GameObject> SceneObjects() => objects.Where(o => o.InScene).ToList();

        internal static void Track(Component c)
        {
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            else if (c is Collider col) colliders.Add(col);
            else if (c is Rigidbody rb) bodies.Add(rb);
            else if (c is Renderer r) renderers.Add(r);
            else if (c is Camera cam) cameras.Add(cam);
        }

        /// <summary>Awake once, then OnEnable; held back while a level build runs.</summary>
        internal static void Wake(Component c)
        {
            if (building)
            {
                if (!wakeQueue.Contains(c)) wakeQueue.Add(c);
                return;
            }
            if (!(c is Behaviour b)) return;
            if (!b.awake)
            {
                b.awake = true;
                if (b is MonoBehaviour mb) Call(mb, "Awake");
            }
            if (b.isEnabled && !b.destroyed) b.Enabled();
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now || !go.InScene) return;
            Walk(go, now);
        }

        static void Walk(GameObject go, bool on)
        {
            foreach (var c in go.components.ToArray())
            {
                if (on) Wake(c);
                else if (c is Behaviour b && b.awake)
                {
                    if (b is MonoBehaviour mb) StopCoroutines(mb, null);
                    if (b.isEnabled) b.Disabled();
                }
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Walk(child.gameObject, on);
        }

        internal static void Keep(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        // ---- Instantiate ----

        internal static Object Instantiate(Object original, Action<Transform> place)
        {
            if (!(original is GameObject source)) return original.Clone();
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            place?.Invoke(copy.transform);
            if (copy.activeInHierarchy) Walk(copy, true);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.components)
            {
                if (c is Transform) continue;
                var made = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(made);
                map[c] = made;
            }
            foreach (var child in source.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            copy.active = source.active;
            return copy;
        }

        /// <summary>Copies what Unity serializes: public fields and the enabled flag.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Transform ft)
            {
                var tt = (Transform)to;
                tt.localPosition = ft.localPosition;
                tt.localRotation = ft.localRotation;
                tt.localScale = ft.localScale;
                return;
            }
            if (from is Behaviour fb) ((Behaviour)to).isEnabled = fb.isEnabled;
            // Unlike Unity, private fields marked SerializeField are not copied. A List field is
            // shared with the original, since MapValue copies only arrays.
            for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly) f.SetValue(to, MapValue(f.GetValue(from), map));
        }

        static object MapValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return !ReferenceEquals(o, null) && map.TryGetValue(o, out var mapped) ? mapped : o;
            if (!(value is Array array)) return value;
            var copy = (Array)array.Clone();
            for (int i = 0; i < copy.Length; i++) copy.SetValue(MapValue(copy.GetValue(i), map), i);
            return copy;
        }

        // ---- Destroy and levels ----

        internal static void Destroy(Object obj, float delay)
        {
            if (obj == null) return;
            obj.dueAt = Math.Min(obj.dueAt, time + delay);
            if (!pendingDestroys.Contains(obj)) pendingDestroys.Add(obj);
        }

        static bool Due(GameObject go)
        {
            for (var t = go.transform; t != null; t = t.parent)
                if (t.gameObject.dueAt <= time + Eps) return true;
            return false;
        }

        static void DestroyDue()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (var o in pendingDestroys.ToArray())
                    if (o.dueAt <= time + Eps)
                    {
                        pendingDestroys.Remove(o);
                        DestroyNow(o);
                        any = true;
                    }
            }
            Compact();
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                Teardown(go);
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (o is Component c)
            {
                TeardownComponent(c);
                c.go.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void Teardown(GameObject go)
        {
            foreach (var child in go.transform.children.ToArray()) Teardown(child.gameObject);
            foreach (var c in go.components.ToArray()) TeardownComponent(c);
            go.destroyed = true;
        }

        static void TeardownComponent(Component c)
        {
            if (c is Behaviour b && b.awake && c.go.InScene)
            {
                if (b.isEnabled && c.go.activeInHierarchy) b.Disabled();
                if (b is MonoBehaviour mb) Call(mb, "OnDestroy");
            }
            c.destroyed = true;
        }

        static void Compact()
        {
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(o => o.destroyed);
            colliders.RemoveAll(o => o.destroyed);
            bodies.RemoveAll(o => o.destroyed);
            renderers.RemoveAll(o => o.destroyed);
            cameras.RemoveAll(o => o.destroyed);
        }

        internal static void LoadLevel(string name) => pendingLevel = name;

        static void LoadPendingLevel()
        {
            var build = levels[pendingLevel];
            pendingLevel = null;
            foreach (var go in SceneObjects())
                if (go.transform.parent == null && !go.keep) DestroyNow(go);
            Compact();
            overlaps.Clear();
            building = true;
            try { build(); }
            finally { building = false; }
            var queued = wakeQueue.ToArray();
            wakeQueue.Clear();
            foreach (var c in queued)
                if (!c.destroyed && c.go.InScene && c.go.activeInHierarchy) Wake(c);
        }

        // ---- Messages, coroutines and Invoke ----

        static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            if (methods.TryGetValue((type, name, argCount), out var found)) return found;
            for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount);
            if (found == null && argCount > 0) found = FindMethod(type, name, 0);
            return methods[(type, name, argCount)] = found;
        }

        /// <summary>Calls a method by name, private ones too; nothing happens where there is none.</summary>
        internal static object Call(MonoBehaviour target, string name, params object[] args)
        {
            var m = FindMethod(target.GetType(), name, args.Length);
            if (m == null) return null;
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Sends a message to every MonoBehaviour of the object, disabled ones too.</summary>
        static void Send(GameObject go, string name, params object[] args)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Call(mb, name, args);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            var c = new Coroutine { owner = owner, routine = routine, name = name };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        /// <summary>Runs a coroutine to its next yield: a WaitForSeconds waits scaled time, anything else a frame.</summary>
        static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                c.done = true;
                return;
            }
            c.frame = frameCount + 1;
            c.until = c.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
            c.waitFor = c.routine.Current as Coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (var c in coroutines)
                if (c.owner == owner && (name == null || c.name == name)) c.done = true;
        }

        internal static void Invoke(MonoBehaviour owner, string name, float delay, float rate) =>
            invocations.Add(new Invocation { owner = owner, name = name, due = time + delay, rate = rate });

        internal static void CancelInvoke(MonoBehaviour owner, string name) =>
            invocations.RemoveAll(i => i.owner == owner && i.name == name);

        // ---- Physics and mouse ----

        static bool Live(Collider c) => Live((Behaviour)c) && !Due(c.go);

        static void PhysicsStep()
        {
            float dt = Time.fixedDeltaTime;
            foreach (var rb in bodies.ToArray())
            {
                if (rb.destroyed || rb.isKinematic || !rb.go.activeInHierarchy || !rb.go.InScene) continue;
                // Bodies only fall and move by velocity. There is no drag, no constraint and no
                // contact response, as Unity would have.
                if (rb.useGravity) rb.velocity.y -= 9.81f * dt;
                rb.transform.position += rb.velocity * dt;
            }

            // Boxes are axis-aligned at position plus or minus half size, ignoring rotation as
            // well as scale, unlike Unity's box colliders.
            var live = colliders.Where(Live).Select(c => (c, min: c.transform.position - c.size / 2, max: c.transform.position + c.size / 2))
                .OrderBy(b => b.min.z).ToList();
            var now = new Dictionary<long, (Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count && live[j].min.z < live[i].max.z; j++)
                {
                    var (a, b) = (live[i], live[j]);
                    if (a.min.x >= b.max.x || b.min.x >= a.max.x || a.min.y >= b.max.y || b.min.y >= a.max.y) continue;
                    // A pair of solid colliders is skipped, so no OnCollision messages or contact
                    // pushes ever happen, unlike Unity.
                    if (!a.c.isTrigger && !b.c.isTrigger) continue;
                    var ra = a.c.go.GetComponentInParent<Rigidbody>();
                    var rb = b.c.go.GetComponentInParent<Rigidbody>();
                    if ((ra == null && rb == null) || ra == rb) continue;
                    var pair = a.c.id < b.c.id ? (a.c, b.c) : (b.c, a.c);
                    now[((long)pair.Item1.id << 32) | (uint)pair.Item2.id] = pair;
                }
            var before = overlaps;
            overlaps = now;
            foreach (var kv in now)
            {
                string message = before.ContainsKey(kv.Key) ? "OnTriggerStay" : "OnTriggerEnter";
                Send(kv.Value.Item1.go, message, kv.Value.Item2);
                Send(kv.Value.Item2.go, message, kv.Value.Item1);
            }
            foreach (var kv in before)
                if (!now.ContainsKey(kv.Key) && Live(kv.Value.Item1) && Live(kv.Value.Item2))
                {
                    Send(kv.Value.Item1.go, "OnTriggerExit", kv.Value.Item2);
                    Send(kv.Value.Item2.go, "OnTriggerExit", kv.Value.Item1);
                }
        }

        /// <summary>OnMouseDown to the collider that the ray from the main camera through the mouse hits first.</summary>
        static void MouseDown()
        {
            var cam = Camera.main;
            if (cam == null) return;
            var ray = cam.ScreenPointToRay(Input.mousePosition);
            Collider best = null;
            float nearest = float.MaxValue;
            foreach (var c in colliders.Where(Live).ToArray())
                if (c.Raycast(ray, out var hit, float.MaxValue) && hit.distance < nearest)
                {
                    nearest = hit.distance;
                    best = c;
                }
            if (best != null) Send(best.go, "OnMouseDown");
        }
    }

    public static class Time
    {
        public static float deltaTime => (float)Engine.deltaTime;
        public static float time => (float)Engine.time;
        /// <summary>
        /// Fixed at 0.02 and read-only here, whereas Unity lets it be set.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        public static float timeScale = 1;
        /// <summary>
        /// Advances by the simulated frame length, not the wall clock.
        /// </summary>
        public static float realtimeSinceStartup => (float)Engine.realtime;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static void LoadLevel(string name) => Engine.LoadLevel(name);
        /// <summary>
        /// Loads at the end of the current frame, as LoadLevel does, with no asynchronous progress.
        /// </summary>
        public static void LoadLevelAsync(string name) => Engine.LoadLevel(name);
    }

    /// <summary>
    /// Only five keys exist, and their numeric values are not Unity's.
    /// </summary>
    public enum KeyCode { None, LeftArrow, RightArrow, Escape, Mouse0 }

    public static class Input
    {
        public static Vector3 mousePosition;

        /// <summary>
        /// Keys come only from Engine.Press, which makes them down for exactly one frame.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Prefs live in memory only and are emptied by Engine.Reset; nothing is saved as Unity
        /// does.
        /// </summary>
        public static void SetInt(string key, int value) => Engine.prefs[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => Engine.prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetFloat(string key, float value) => Engine.prefs[key] = value;
        public static float GetFloat(string key, float defaultValue = 0) => Engine.prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
    }

    public static class Resources
    {
        /// <summary>
        /// Only assets added through Engine.AddResource load; any other path gives null.
        /// </summary>
        public static Object Load(string path) => Engine.resources.TryGetValue(path, out var asset) ? asset : null;
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to the console rather than to Unity's log.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
    }
}
