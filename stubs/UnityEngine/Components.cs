// Stand-in for Unity's built-in components (UnityEngine): physics, animation, audio, camera and render bits.
// Each keeps the state the scripts set; EngineLoop advances physics and the animation and audio clocks.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }
    public enum ForceMode { Force, Impulse }
    public enum KeyCode { None, F }

    public class Collider : Component
    {
        public bool enabled = true;
        internal virtual bool Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; return false; }
    }

    public class BoxCollider : Collider
    {
        /// <summary>HOST: box centre and size in local units; rotation is ignored.</summary>
        public Vector3 center = Vector3.zero;
        public Vector3 size = new Vector3(1, 1, 1);
        internal override bool Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale;
            Vector3 c = transform.position + Vector3.Scale(center, s);
            Vector3 h = Vector3.Scale(size, s) * 0.5f;
            h = new Vector3(System.Math.Abs(h.x), System.Math.Abs(h.y), System.Math.Abs(h.z));
            min = c - h;
            max = c + h;
            return true;
        }
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;

        public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier)
        {
            AddExplosionForce(force, position, radius, upwardsModifier, ForceMode.Force);
        }
        public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier, ForceMode mode)
        {
            float dist = (transform.position - position).magnitude;
            if (dist >= radius) return;
            Vector3 dir = (transform.position - (position - new Vector3(0, upwardsModifier, 0))).DirectionOrUp();
            // Mass is ignored here, so velocity changes as for a mass of 1, unlike Unity, which
            // divides the force by the body's mass.
            float change = force * (1 - dist / radius) * (mode == ForceMode.Force ? Time.deltaTime : 1);
            velocity = velocity + dir * change;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
    }

    public static class Physics
    {
        internal static IEnumerable<Collider> Colliders()
        {
            return EngineLoop.SceneObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.IsGone);
        }

        /// <summary>The nearest collider the ray enters; one that holds the origin is not hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (Collider c in Colliders())
            {
                if (!c.Bounds(out Vector3 min, out Vector3 max)) continue;
                float tmin = float.MinValue, tmax = float.MaxValue;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
                    float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
                    float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
                    if (System.Math.Abs(d) < 1e-9f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    tmin = System.Math.Max(tmin, System.Math.Min(t1, t2));
                    tmax = System.Math.Min(tmax, System.Math.Max(t1, t2));
                }
                if (miss || tmin > tmax || tmin <= 0 || tmin >= best) continue;
                best = tmin;
                hitInfo.collider = c;
                hitInfo.point = ray.GetPoint(tmin);
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Colliders().Where(c =>
            {
                if (!c.Bounds(out Vector3 min, out Vector3 max)) return false;
                Vector3 p = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y),
                    Mathf.Clamp(position.z, min.z, max.z));
                return Vector3.Distance(p, position) <= radius;
            }).ToArray();
        }
    }

    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>HOST: the state the animator starts in.</summary>
        public string state = "";
        public float speed = 1;

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        /// <summary>HOST: reads an int parameter.</summary>
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
        /// <summary>
        /// State changes only through Play or the host here: the parameters set above drive no
        /// transitions, unlike a Unity animator controller.
        /// </summary>
        public void Play(string stateName) { state = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
        public void StopPlayback() { }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
    }

    public struct AnimatorStateInfo
    {
        readonly string name;
        internal AnimatorStateInfo(string name) { this.name = name; }
        public bool IsName(string name) { return this.name == name; }
    }

    public sealed class AnimationState
    {
        public float speed = 1;
        internal float length, time;
    }

    public sealed class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
        string first, current;

        /// <summary>HOST: adds a clip of that length; the first one added is the default.</summary>
        public void AddClip(string name, float length)
        {
            clips[name] = new AnimationState { length = length };
            first = first ?? name;
        }
        public bool Play() { return first != null && Play(first); }
        public bool Play(string animation)
        {
            if (!clips.TryGetValue(animation, out AnimationState s)) return false;
            current = animation;
            s.time = 0;
            return true;
        }
        public bool isPlaying { get { return current != null && clips[current].time < clips[current].length; } }
        public AnimationState this[string name] { get { return clips.TryGetValue(name, out AnimationState s) ? s : null; } }
        internal void Advance(float dt) { if (current != null) clips[current].time += dt * clips[current].speed; }
        internal override void CopyState(Component from)
        {
            Animation a = (Animation)from;
            foreach (var kv in a.clips) clips[kv.Key] = new AnimationState { length = kv.Value.length, speed = kv.Value.speed };
            first = a.first;
        }
    }

    public sealed class AudioClip : Object
    {
        internal readonly float length;
        /// <summary>HOST: a clip of that many seconds.</summary>
        public AudioClip(float length) { this.length = length; }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        internal float playingUntil = float.MinValue;

        public bool isPlaying { get { return Time.time < playingUntil; } }
        /// <summary>
        /// pitch has no effect on how long play lasts here, unlike Unity, where pitch changes
        /// playback speed.
        /// </summary>
        public void Play() { if (clip != null) playingUntil = Time.time + clip.length; }
        public void PlayOneShot(AudioClip clip) { if (clip != null) playingUntil = Time.time + clip.length; }
        /// <summary>
        /// Empty here; Unity plays the clip from a temporary object placed at the given point.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public sealed class Camera : Behaviour
    {
        public int cullingMask = -1;
    }

    public sealed class Light : Behaviour
    {
        public float intensity = 1;
    }

    public sealed class LineRenderer : Component
    {
        readonly Dictionary<int, Vector3> positions = new Dictionary<int, Vector3>();
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
        /// <summary>HOST (Unity's own call): reads a position back.</summary>
        public Vector3 GetPosition(int index) { return positions.TryGetValue(index, out Vector3 p) ? p : Vector3.zero; }
    }

    public sealed class TextMesh : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1);
    }

    public sealed class Mesh : Object
    {
        /// <summary>HOST: the triangle index list.</summary>
        public int[] triangles = new int[0];
    }

    public sealed class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();
    }

    public sealed class Canvas : Behaviour
    {
        public int sortingOrder;
        public static void ForceUpdateCanvases() { }
    }
}
