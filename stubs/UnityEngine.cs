// Stand-in for the Unity engine (UnityEngine), which can't be had here: the members that src/ calls,
// with Unity's names, plus the few that the example host calls (marked "host"). Plain: boxes in the
// x-z plane, no renderer. The frame loop, movement and contacts are in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a GameObject original works here, and only its components are copied, each by
        /// MemberwiseClone. Unity also accepts a component, copies children and returns the copy's
        /// matching component.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var from = original as GameObject;
            var copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
            copy.transform.position = position;
            copy.transform.eulerAngles = rotation.eulerAngles;
            copy.transform.localScale = from.transform.localScale;
            foreach (var c in from.components)
                if (!(c is Transform)) copy.Join(c.Copy());
            return copy as T;
        }

        // As in Unity, the object goes once this frame's scripts have run, or after t seconds.
        public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj as GameObject, Time.time + t));

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene, kept;
        internal readonly int id = Engine.ids++;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
            inScene = activeSelf = true;
        }

        public GameObject gameObject => this;
        public bool activeSelf { get; private set; }
        /// <summary>
        /// Unity also calls OnEnable or OnDisable and deactivates children; here only the flag
        /// changes.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t) return t;
            return default(T);
        }

        public T[] GetComponents<T>() => components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();

        // host: adds T, and first what a [RequireComponent] on T names.
        public T AddComponent<T>() where T : Component
        {
            foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
                if (components.Find(c => r.type.IsInstanceOfType(c)) == null) Join((Component)Activator.CreateInstance(r.type));
            return (T)Join(Activator.CreateInstance<T>());
        }

        internal Component Join(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour m) Engine.starting.Add(m);
            return c;
        }

        // host
        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

        public void SendMessage(string methodName, object value = null)
        {
            var received = false;
            foreach (var m in GetComponents<MonoBehaviour>())
                received |= activeSelf && Engine.Call(m, methodName, value);
            if (!received) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Console.WriteLine(message);

        public void StartCoroutine(IEnumerator routine) => Engine.Advance(this, routine);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type requiredComponent) => type = requiredComponent;
    }

    public class Transform : Component
    {
        public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// Unity composes the rotation as a quaternion in local space; here the angles are simply
        /// added.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles += new Vector3(xAngle, yAngle, zAngle);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
    }

    /// <summary>Keeps Euler angles rather than a real quaternion: the scripts only pass identity.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        /// <summary>
        /// A fixed all-zero colour, unlike Unity's opaque green.
        /// </summary>
        public static Color green => new Color();
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime => 0.02f;
    }

    public static class Mathf
    {
        public static float Max(float a, float b) => Math.Max(a, b);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Resources
    {
        // The art is missing: a blank placeholder of that type, named after the path.
        public static Object Load(string path, Type systemTypeInstance)
        {
            var o = (Object)Activator.CreateInstance(systemTypeInstance);
            o.name = path;
            return o;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Empty body: Unity draws the line in the Scene view, but here nothing happens.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public class Material : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index]; // host
    }

    public class BoxCollider : Component { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;

        // One physics step of Unity's default 0.02 s, on a mass of 1.
        public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        public static readonly List<AudioClip> played = new List<AudioClip>(); // host reads and clears it
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null) played.Add(clip);
        }

        public void Play()
        {
            // isPlaying stays true until Stop, even for a clip that is not looped, unlike Unity,
            // where it turns false when the clip ends.
            isPlaying = true;
            PlayOneShot(clip);
        }

        public void Stop() => isPlaying = false;
    }

    public class Animator : Component
    {
        public string state { get; private set; } // host
        public void Play(string stateName) => state = stateName;
    }

    public static class Input
    {
        static bool clicked;
        static string pressed;
        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && clicked;
        public static bool GetKeyDown(string name) => name == pressed;

        // host: each holds for one frame.
        public static void Click(float x, float y) { clicked = true; mousePosition = new Vector3(x, y, 0); }
        public static void Press(string key) => pressed = key;
        internal static void Clear() { clicked = false; pressed = null; }
    }

    public class Camera : Component
    {
        /// <summary>
        /// Unity returns the first enabled camera tagged MainCamera; here it is the first active
        /// object with any Camera, whatever its tag.
        /// </summary>
        public static Camera main => Engine.Objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // A plain top-down view: screen (x, y) is world (x, z), seen from the camera's height.
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(new Vector3(pos.x, transform.position.y, pos.y), new Vector3(0, -1, 0));
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Transform transform;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
