// Stand-in for the Unity engine: the frame loop, plain 2D physics and scene loading. The host
// registers its scenes in Engine.scenes and calls Engine.Frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static List<(GameObject o, float t)> doomed = new List<(GameObject, float)>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        // The running scene's objects, parents before their children, inactive ones too.
        public static IEnumerable<GameObject> Objects() => SceneManager.active.roots.ToList().SelectMany(Tree);

        static IEnumerable<GameObject> Tree(GameObject o) => new[] { o }.Concat(o.transform.children.ToList().SelectMany(child => Tree(child.gameObject)));

        public static GameObject Find(string name) => Objects().FirstOrDefault(o => o.name == name);

        // Takes an object out of the running scene, to be used only through Instantiate.
        public static GameObject Prefab(GameObject o)
        {
            o.transform.Detach();
            return o;
        }

        // Scripts are called by method name, private or public, as Unity does.
        static void Send(GameObject o, string message, params object[] args)
        {
            foreach (var script in o.GetComponents<MonoBehaviour>())
            {
                Call(script, message, args);
            }
        }

        static void Call(MonoBehaviour script, string message, params object[] args)
        {
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // One frame of 1/60 s: Start, Update, physics, destroys, then a pending scene load. Returns
        // true when a scene was loaded.
        public static bool Frame()
        {
            var scripts = Objects().Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in scripts.Where(s => s.gameObject.activeInHierarchy))
            {
                Call(script, "Update");
            }
            Physics();
            foreach (var d in doomed.Where(d => d.t <= 0))
            {
                d.o.transform.Detach();
            }
            doomed = doomed.Where(d => d.t > 0).Select(d => (d.o, d.t - Time.deltaTime)).ToList();
            Input.down.Clear();
            string next = SceneManager.pending;
            SceneManager.pending = null;
            if (next != null)
            {
                Load(next);
            }
            return next != null;
        }

        // Replaces the running scene's objects with the registered scene's, at once.
        public static void Load(string name)
        {
            SceneManager.active = new Scene { name = name };
            contacts.Clear();
            scenes[name]();
        }

        // Gravity and velocity move each body; a box that starts to overlap another sends
        // OnTriggerEnter2D to both objects if either is a trigger, else OnCollisionEnter2D.
        static void Physics()
        {
            float dt = Time.deltaTime;
            var live = Objects().Where(o => o.activeInHierarchy).ToList();
            foreach (var body in live.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                body.velocity.y -= 9.81f * body.gravityScale * dt;
                body.transform.position += new Vector3(body.velocity.x * dt, body.velocity.y * dt, 0);
            }
            var boxes = live.Select(o => o.GetComponent<BoxCollider2D>()).Where(b => b != null).ToList();
            var touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            foreach (var a in boxes.Where(b => b.GetComponent<Rigidbody2D>() != null))
            {
                foreach (var b in boxes.Where(b => b.gameObject != a.gameObject && a.Overlaps(b)))
                {
                    touching.Add((a, b));
                    if (contacts.Contains((a, b)))
                    {
                        continue;
                    }
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Send(a.gameObject, "OnCollisionEnter2D", new Collision2D());
                        Send(b.gameObject, "OnCollisionEnter2D", new Collision2D());
                    }
                }
            }
            contacts = touching;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;

        public Vector2 position
        {
            get => new Vector2(transform.position.x, transform.position.y);
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public class Collision2D
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        public string name;
        internal readonly List<GameObject> roots = new List<GameObject>();
    }

    public static class SceneManager
    {
        internal static Scene active = new Scene();
        internal static string pending;

        public static Scene GetActiveScene() => active;

        // Loads at the end of the frame; the scene must have been registered by the host.
        public static void LoadScene(string sceneName)
        {
            if (!Engine.scenes.ContainsKey(sceneName))
            {
                throw new ArgumentException("Scene '" + sceneName + "' is not registered");
            }
            pending = sceneName;
        }
    }
}
