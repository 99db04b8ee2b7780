// Stand-in for the Unity player loop (UnityEngine). HOST: the test or example drives it with Step, Run and Reset,
// builds scenes in code and registers a builder per scene name. Messages, coroutines, physics, navigation,
// animation clocks, destroys and scene loads follow shared/engine.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<double, Object>> destroys = new List<KeyValuePair<double, Object>>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Action> callbacks = new List<Action>();
        internal static double now;
        internal static long stepIndex;
        internal static string pendingScene;
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

        /// <summary>HOST: the name of the scene loaded last ("" before any load).</summary>
        public static string ActiveScene { get; private set; } = "";
        /// <summary>HOST: the scene names by build index, for Application.LoadLevel(int).</summary>
        public static string[] SceneList = new string[0];
        /// <summary>HOST: set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>HOST: a builder run after a load of that scene name.</summary>
        public static void RegisterScene(string name, Action builder) { builders[name] = builder; }

        /// <summary>HOST: a prefab, a hierarchy outside the scene: no messages, never found, never hit.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            go.prefab = true;
            return go;
        }

        /// <summary>HOST: sends OnApplicationPause to every live behaviour.</summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in LiveBehaviours()) Call(mb, "OnApplicationPause", paused);
        }

        public static void Run(float seconds, float dt)
        {
            for (int i = 0, n = (int)Math.Round(seconds / dt); i < n; i++) Step(dt);
        }

        public static void Step(float dt)
        {
            stepIndex++;
            now += dt;
            Time.deltaTime = dt;
            List<MonoBehaviour> live = LiveBehaviours();
            foreach (MonoBehaviour mb in live)
                if (mb.live && !mb.started) { mb.started = true; Call(mb, "Start"); }
            // FixedUpdate runs exactly once per Step with the same dt, unlike Unity, where it runs
            // on its own fixed timestep zero or more times per frame.
            foreach (MonoBehaviour mb in live) if (mb.live && mb.started) Call(mb, "FixedUpdate");
            PhysicsStep(dt);
            foreach (MonoBehaviour mb in live) if (mb.live && mb.started) Call(mb, "Update");
            foreach (Action callback in callbacks.ToList()) { callbacks.Remove(callback); callback(); }
            foreach (Coroutine c in routines.ToList())
            {
                if (c.done) continue;
                if (c.owner.IsGone || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                if (c.resumeStep > 0 ? stepIndex >= c.resumeStep : now + 1e-6 >= c.resumeAt) Advance(c);
            }
            routines.RemoveAll(c => c.done);
            foreach (GameObject go in SceneObjects().Where(g => g.activeInHierarchy))
                foreach (Animation a in go.components.OfType<Animation>()) a.Advance(dt);
            foreach (var d in destroys.Where(d => d.Key <= now + 1e-6).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.Value);
            }
            if (pendingScene != null) LoadNow();
            Input.EndStep();
            OVRInput.EndStep();
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) DestroyNow(go);
            objects.Clear();
            destroys.Clear();
            routines.Clear();
            callbacks.Clear();
            touching.Clear();
            builders.Clear();
            now = 0;
            stepIndex = 0;
            pendingScene = null;
            ActiveScene = "";
            QuitRequested = false;
            Time.deltaTime = 0;
            Input.Clear();
            OVRInput.Clear();
            OVRTouchpad.Clear();
            Oculus.Platform.Leaderboards.Clear();
            PlayerPrefs.Drop();
        }

        internal static List<GameObject> SceneObjects() { return objects.Where(g => g.InScene).ToList(); }

        static List<MonoBehaviour> LiveBehaviours()
        {
            return SceneObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.live).ToList();
        }

        static IEnumerable<Transform> Tree(Transform t)
        {
            yield return t;
            foreach (Transform c in t.children.ToList())
                foreach (Transform d in Tree(c)) yield return d;
        }

        /// <summary>Brings each behaviour under go in line with its object's state: Awake, OnEnable, OnDisable.</summary>
        internal static void Refresh(GameObject go)
        {
            foreach (Transform t in Tree(go.transform).ToList())
                foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    GameObject g = mb.owner;
                    if (g.activeInHierarchy && g.InScene && !mb.IsGone && !mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
                    bool shouldLive = g.activeInHierarchy && g.InScene && !mb.IsGone;
                    if (shouldLive && mb.enabled && !mb.live) { mb.live = true; Call(mb, "OnEnable"); }
                    else if ((!shouldLive || !mb.enabled) && mb.live) { mb.live = false; Call(mb, "OnDisable"); }
                    if (!shouldLive) foreach (Coroutine c in routines.Where(c => c.owner == (object)mb)) c.done = true;
                }
        }

        internal static MethodInfo[] Methods(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out MethodInfo[] found)) return found;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !list.Any(x => x.GetBaseDefinition() == m.GetBaseDefinition())) list.Add(m);
            return methodCache[(type, name)] = list.ToArray();
        }

        internal static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try { m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        static void Call(MonoBehaviour mb, string name, params object[] args)
        {
            foreach (MethodInfo m in Methods(mb.GetType(), name))
                if (m.GetParameters().Length == args.Length) { Invoke(mb, m, args); return; }
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine c = new Coroutine { owner = owner, methodName = name };
            c.stack.Push(routine);
            if (!owner.gameObject.activeInHierarchy) { c.done = true; return c; }
            routines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Console.Error.WriteLine(e); c.done = true; return; }
                if (c.done) return;
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                if (top.Current is WaitForSeconds w) { c.resumeStep = 0; c.resumeAt = now + w.seconds; return; }
                if (top.Current is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.resumeStep = stepIndex + 1;
                return;
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.IsGone) return;
            if (obj is GameObject go)
            {
                List<Transform> tree = Tree(go.transform).ToList();
                foreach (Transform t in tree)
                    foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>())
                    {
                        if (mb.live) { mb.live = false; Call(mb, "OnDisable"); }
                        if (mb.awoken) Call(mb, "OnDestroy");
                    }
                foreach (Transform t in tree)
                {
                    t.gameObject.destroyed = true;
                    objects.Remove(t.gameObject);
                }
                go.transform.parentT?.children.Remove(go.transform);
                routines.ForEach(c => { if (c.owner.IsGone) c.done = true; });
            }
            else if (obj is Component comp && !(obj is Transform))
            {
                if (comp is MonoBehaviour mb && mb.live) { mb.live = false; Call(mb, "OnDisable"); }
                if (comp is MonoBehaviour gone && gone.awoken) Call(gone, "OnDestroy");
                comp.removed = true;
                comp.owner.components.Remove(comp);
                routines.ForEach(c => { if (c.owner == (object)comp) c.done = true; });
            }
            else obj.destroyed = true;
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>();
            GameObject root = CloneTree(original, null, map);
            root.name = original.name + "(Clone)";
            root.transform.localPosition = position;
            root.transform.localRotation = rotation.Normalized();
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            Refresh(root);
            return root;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActiveSilently(original.activeSelf);
            copy.transform.parentT = parent;
            parent?.children.Add(copy.transform);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components)
            {
                Component n = (Component)Activator.CreateInstance(c.GetType());
                n.owner = copy;
                copy.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in original.transform.children) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabledState = b.enabledState;
            bool script = from is MonoBehaviour;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (script && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (f.IsInitOnly && f.FieldType.IsGenericType) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            to.CopyState(from);
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value is Object && map.TryGetValue(value, out object mapped)) return mapped;
            if (value is Array a)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }

        static void PhysicsStep(float dt)
        {
            List<GameObject> active = SceneObjects().Where(g => g.activeInHierarchy).ToList();
            foreach (Rigidbody rb in active.SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
            {
                if (rb.constraints == RigidbodyConstraints.FreezeAll) continue;
                if (rb.useGravity) rb.velocity = rb.velocity + new Vector3(0, -9.81f * dt, 0);
                // Bodies move only by gravity and their velocity: there is no drag and no
                // collision response, so they pass through each other, unlike Unity physics.
                rb.transform.position = rb.transform.position + rb.velocity * dt;
            }
            foreach (NavMeshAgent agent in active.SelectMany(g => g.components.OfType<NavMeshAgent>()).ToList())
            {
                if (!agent.enabled || agent.speed <= 0 || agent.IsGone) continue;
                Vector3 to = agent.destination - agent.transform.position;
                float step = agent.speed * dt;
                // Agents move in a straight line at full speed to their destination, with no path,
                // acceleration or obstacle avoidance, unlike a Unity NavMeshAgent.
                agent.transform.position = to.magnitude <= step ? agent.destination : agent.transform.position + to * (step / to.magnitude);
            }
            Collisions();
        }

        static Rigidbody BodyOf(Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parentT)
                if (t.gameObject.GetComponent<Rigidbody>() is Rigidbody rb) return rb;
            return null;
        }

        static void Collisions()
        {
            List<Collider> colliders = Physics.Colliders().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Rigidbody ra = BodyOf(a), rb = BodyOf(b);
                    if ((ra == null && rb == null) || a.transform.Root == b.transform.Root) continue;
                    if (!a.Bounds(out Vector3 amin, out Vector3 amax) || !b.Bounds(out Vector3 bmin, out Vector3 bmax)) continue;
                    if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Vector3 lo = new Vector3(Math.Max(amin.x, bmin.x), Math.Max(amin.y, bmin.y), Math.Max(amin.z, bmin.z));
                    Vector3 hi = new Vector3(Math.Min(amax.x, bmax.x), Math.Min(amax.y, bmax.y), Math.Min(amax.z, bmax.z));
                    Vector3 point = (lo + hi) * 0.5f;
                    Vector3 va = ra == null ? Vector3.zero : ra.velocity, vb = rb == null ? Vector3.zero : rb.velocity;
                    Hit(a, b, point, va - vb);
                    Hit(b, a, point, vb - va);
                }
            touching = now;
        }

        static void Hit(Collider self, Collider other, Vector3 point, Vector3 relative)
        {
            // The normal runs between the two objects' centres rather than out from the touched
            // surface as in Unity.
            Vector3 n = (self.transform.position - other.transform.position).DirectionOrUp();
            Collision col = new Collision
            {
                gameObject = other.gameObject,
                relativeVelocity = relative,
                contacts = new[] { new ContactPoint { point = point, normal = n } }
            };
            // Only OnCollisionEnter is sent, and only to scripts on the collider's own object;
            // Unity also sends OnCollisionStay and OnCollisionExit.
            foreach (MonoBehaviour mb in self.gameObject.components.OfType<MonoBehaviour>().Where(m => m.live).ToList())
                Call(mb, "OnCollisionEnter", col);
        }

        static void LoadNow()
        {
            string scene = pendingScene;
            pendingScene = null;
            foreach (GameObject go in SceneObjects().Where(g => g.transform.parentT == null && !g.keepOnLoad).ToList()) DestroyNow(go);
            ActiveScene = scene;
            if (builders.TryGetValue(scene, out Action build)) build();
        }
    }
}
