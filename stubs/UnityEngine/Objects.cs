// Stand-in for Unity's object model (UnityEngine): objects, components, behaviours, coroutines.
// Written from the game's calls and shared/engine.md; it does just enough for the scripts to run headless.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public string name { get { return NameOf(); } set { SetName(value); } }
        internal virtual string NameOf() { return objectName; }
        internal virtual void SetName(string value) { objectName = value; }
        internal virtual bool IsGone { get { return destroyed; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.IsGone, bNull = b is null || b.IsGone;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsGone; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj is null) return;
            EngineLoop.destroys.Add(new KeyValuePair<double, Object>(EngineLoop.now + t, obj));
        }
        public static void DestroyImmediate(Object obj) { if (!(obj is null)) EngineLoop.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.transform.Root.gameObject.keepOnLoad = true;
        }
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject original works here: a component original makes go null and the
            // next line throws, while Unity clones the component's object and returns the matching
            // component.
            GameObject go = original as GameObject;
            return EngineLoop.Clone(go, go.transform.position, go.transform.rotation) as T;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return EngineLoop.Clone(original as GameObject, position, rotation) as T;
        }
        public static T FindObjectOfType<T>() where T : Object
        {
            // Components on inactive objects are returned too, unlike Unity, whose
            // FindObjectOfType skips inactive objects.
            foreach (GameObject go in EngineLoop.SceneObjects())
                foreach (Component c in go.components)
                    if (c is T t && !c.IsGone) return t;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab, keepOnLoad;
        bool activeState = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.owner = this;
            EngineLoop.objects.Add(this);
        }

        public bool activeSelf { get { return activeState; } }
        public bool active { get { return activeState; } set { SetActive(value); } }
        internal bool activeInHierarchy
        {
            get { return activeState && !IsGone && (transform.parentT == null ? !prefab : transform.parentT.gameObject.activeInHierarchy); }
        }
        internal bool InScene { get { return !IsGone && !transform.Root.gameObject.prefab; } }

        internal void SetActiveSilently(bool value) { activeState = value; }

        public void SetActive(bool value)
        {
            if (activeState == value) return;
            activeState = value;
            EngineLoop.Refresh(this);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T t && !c.IsGone) return t;
            return null;
        }

        /// <summary>HOST (Unity's own call): adds a component; Awake and OnEnable run now if the object is active.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.owner = this;
            components.Add(c);
            EngineLoop.Refresh(this);
            return c;
        }

        public static GameObject Find(string name)
        {
            // The whole name is compared, so a name with '/' is not walked as a path through the
            // hierarchy as Unity does.
            return EngineLoop.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }
        /// <summary>
        /// An undefined tag gives null here and an empty array below, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return EngineLoop.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return EngineLoop.SceneObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool removed;
        internal override bool IsGone { get { return removed || owner == null || owner.destroyed; } }
        internal override string NameOf() { return owner.name; }
        internal override void SetName(string value) { owner.name = value; }

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } }
        public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
        internal virtual void CopyState(Component from) { }

        /// <summary>
        /// The options argument is ignored: with RequireReceiver, Unity logs an error when no
        /// method receives the message, while this stub stays silent.
        /// </summary>
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            for (Transform t = transform; t != null; t = t.parentT)
            {
                if (!t.gameObject.activeInHierarchy || !t.gameObject.InScene) continue;
                foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                    foreach (MethodInfo m in EngineLoop.Methods(mb.GetType(), methodName))
                    {
                        ParameterInfo[] ps = m.GetParameters();
                        if (ps.Length > 1) continue;
                        object[] args = ps.Length == 0 ? new object[0]
                            : new[] { value == null ? null : Convert.ChangeType(value, ps[0].ParameterType) };
                        EngineLoop.Invoke(mb, m, args);
                    }
            }
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Behaviour : Component
    {
        internal bool enabledState = true;
        public bool enabled
        {
            get { return enabledState; }
            set { if (enabledState != value) { enabledState = value; if (owner != null) EngineLoop.Refresh(owner); } }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal double resumeAt;
        internal long resumeStep;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartRoutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = EngineLoop.Methods(GetType(), methodName).First(x => x.GetParameters().Length == 0);
            return EngineLoop.StartRoutine(this, (IEnumerator)m.Invoke(this, null), methodName);
        }
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in EngineLoop.routines.Where(c => c.owner == (object)this && c.methodName == methodName)) c.done = true;
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine c in EngineLoop.routines.Where(c => c.owner == (object)this)) c.done = true;
        }
        public static void print(object message) { Debug.Log(message); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
