// Stand-in for the Unity engine's player loop and physics: the host runs frames of 0.02 s each.
// Movement is in x and z only; every collider is a box centred on its object, of its localScale.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine // host
    {
        const float Eps = 0.001f;
        internal static int ids;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
        internal static readonly List<(GameObject obj, float at)> destroys = new List<(GameObject, float)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
        static readonly List<(GameObject, GameObject)> bounces = new List<(GameObject, GameObject)>();

        public static IEnumerable<GameObject> Objects => scene.Where(o => o.activeSelf);

        /// <summary>An object outside the scene, for Instantiate to copy: no Update, no rays, no contacts.</summary>
        public static GameObject Prefab(string name)
        {
            var o = new GameObject(name);
            Remove(o);
            return o;
        }

        public static void Reset()
        {
            scene.ForEach(o => o.inScene = false);
            scene.Clear(); starting.Clear(); destroys.Clear(); routines.Clear(); touching.Clear();
            Time.time = 0;
            Input.Clear();
            AudioSource.played.Clear();
        }

        public static void Run(float seconds)
        {
            for (var i = 0; i < System.Math.Round(seconds / Time.deltaTime); i++) Frame();
        }

        public static void Frame()
        {
            foreach (var m in starting.ToArray())
                if (!m.gameObject.inScene) starting.Remove(m);
                else if (m.gameObject.activeSelf) { starting.Remove(m); Call(m, "Start"); }
            foreach (var o in scene.ToArray())
                foreach (var m in o.GetComponents<MonoBehaviour>())
                    if (o.activeSelf && !starting.Contains(m)) Call(m, "Update");
            foreach (var r in routines.ToArray())
            {
                if (!r.owner.gameObject.inScene || !r.owner.gameObject.activeSelf) routines.Remove(r);
                else if (Time.time + Eps >= r.at) { routines.Remove(r); Advance(r.owner, r.routine); }
            }
            Move();
            Contacts();
            foreach (var d in destroys.ToArray())
                if (Time.time + Eps >= d.at) { destroys.Remove(d); Remove(d.obj); }
            Time.time += Time.deltaTime;
            Input.Clear();
            SceneManagement.SceneManager.Loaded();
        }

        internal static void Remove(GameObject o)
        {
            o.inScene = false;
            scene.Remove(o);
        }

        /// <summary>Calls a method of the script by name, private ones too, as Unity's messages do.</summary>
        internal static bool Call(Component target, string name, object arg = null)
        {
            var m = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
            return m != null;
        }

        /// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds that long.</summary>
        internal static void Advance(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime)));
        }

        static bool Box(GameObject o) => o.activeSelf && o.GetComponent<BoxCollider>() != null;
        static bool Moving(GameObject o) => o.GetComponent<Rigidbody>() != null || o.GetComponent<UnityEngine.AI.NavMeshAgent>() != null;

        static bool Overlap(GameObject a, Vector3 p, GameObject b)
        {
            Vector3 d = p - b.transform.position, s = (a.transform.localScale + b.transform.localScale) * 0.5f;
            return System.Math.Abs(d.x) <= s.x && System.Math.Abs(d.y) <= s.y && System.Math.Abs(d.z) <= s.z;
        }

        static void Move()
        {
            bounces.Clear();
            var statics = scene.Where(o => Box(o) && !Moving(o)).ToList();
            foreach (var o in scene.Where(o => o.activeSelf).ToList())
            {
                var t = o.transform;
                var agent = o.GetComponent<UnityEngine.AI.NavMeshAgent>();
                if (agent != null && agent.hasPath)
                {
                    var d = agent.destination - t.position;
                    d.y = 0;
                    var step = agent.speed * Time.deltaTime;
                    // Unlike Unity's agent, which accelerates, turns and paths around the NavMesh,
                    // the agent here moves straight at full speed each frame and stops exactly on
                    // the destination once within one step.
                    t.position += d.magnitude <= step ? d : d.normalized * step;
                }
                var rb = o.GetComponent<Rigidbody>();
                if (rb == null) continue;
                // Only x and z are integrated: velocity.y is never applied and there is no
                // gravity, unlike a Unity Rigidbody. A box that meets a static box reverses that
                // velocity component, where Unity's default contact with zero bounciness would not
                // send it back.
                for (var axis = 0; axis < 2; axis++)
                {
                    var p = t.position;
                    if (axis == 0) p.x += rb.velocity.x * Time.deltaTime; else p.z += rb.velocity.z * Time.deltaTime;
                    var wall = Box(o) ? statics.Find(s => Overlap(o, p, s) && !Overlap(o, t.position, s)) : null;
                    if (wall == null) { t.position = p; continue; }
                    if (axis == 0) rb.velocity.x = -rb.velocity.x; else rb.velocity.z = -rb.velocity.z;
                    bounces.Add(Pair(o, wall));
                }
                rb.velocity *= 1 - rb.drag * Time.deltaTime;
            }
        }

        static (GameObject, GameObject) Pair(GameObject a, GameObject b) => a.id < b.id ? (a, b) : (b, a);

        static void Contacts()
        {
            var boxes = scene.Where(Box).ToList();
            var now = new HashSet<(GameObject, GameObject)>(bounces);
            for (var i = 0; i < boxes.Count; i++)
                for (var j = i + 1; j < boxes.Count; j++)
                    if ((Moving(boxes[i]) || Moving(boxes[j])) && Overlap(boxes[i], boxes[i].transform.position, boxes[j]))
                        now.Add(Pair(boxes[i], boxes[j]));
            foreach (var p in now.Where(p => !touching.Contains(p)).ToList()) Touch(p, "OnCollisionEnter");
            foreach (var p in touching.Where(p => !now.Contains(p)).ToList()) Touch(p, "OnCollisionExit");
            touching = now;
        }

        static void Touch((GameObject a, GameObject b) p, string message)
        {
            if (!p.a.inScene || !p.b.inScene) return;
            foreach (var m in p.a.GetComponents<MonoBehaviour>()) Call(m, message, new Collision { gameObject = p.b });
            foreach (var m in p.b.GetComponents<MonoBehaviour>()) Call(m, message, new Collision { gameObject = p.a });
        }

        internal static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default(RaycastHit);
            var best = maxDistance;
            foreach (var o in scene.Where(Box))
            {
                // Slab test: where the ray enters the box; a box behind it or around its origin is missed.
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                Vector3 c = o.transform.position, h = o.transform.localScale * 0.5f;
                float[] org = { ray.origin.x, ray.origin.y, ray.origin.z }, dir = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] lo = { c.x - h.x, c.y - h.y, c.z - h.z }, hi = { c.x + h.x, c.y + h.y, c.z + h.z };
                for (var k = 0; k < 3; k++)
                {
                    float t1 = (lo[k] - org[k]) / dir[k], t2 = (hi[k] - org[k]) / dir[k];
                    if (dir[k] == 0) { t1 = org[k] < lo[k] || org[k] > hi[k] ? float.PositiveInfinity : float.NegativeInfinity; t2 = float.PositiveInfinity; }
                    enter = System.Math.Max(enter, System.Math.Min(t1, t2));
                    exit = System.Math.Min(exit, System.Math.Max(t1, t2));
                }
                if (enter < 0 || enter > exit || enter > best) continue;
                best = enter;
                hit = new RaycastHit { point = ray.origin + ray.direction * enter, transform = o.transform };
            }
            return hit.transform != null;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) => Engine.Raycast(ray, out hitInfo, maxDistance);
    }
}
