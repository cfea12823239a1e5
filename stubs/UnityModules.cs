// Stand-ins for Unity's UI, navigation and scene modules: the members that src/ calls, plus the
// host's scene hook. Plain components; an agent walks straight to its destination.
using System;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component { }

    public class Button : Component { }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        public Vector3 destination { get; private set; }
        public bool hasPath { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return hasPath = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action<string> builder; // host: builds the named scene's objects
        static string pending;

        public static void LoadScene(string sceneName) => pending = sceneName;

        // At the end of the frame: every object not kept is removed, then the new scene is built.
        internal static void Loaded()
        {
            if (pending == null) return;
            foreach (var o in Engine.scene.Where(o => !o.kept).ToList()) Engine.Remove(o);
            var name = pending;
            pending = null;
            builder(name);
        }
    }
}
