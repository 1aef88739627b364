// Stand-in for the Unity engine, written only from what the game's scripts and its host call:
// the frame step, 2D physics and contacts, input, time, scenes and UI text. It is not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The host's side: it registers scenes and calls Step once a frame
    public static class Engine
    {
        const float gravity = -9.81f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroying = new List<Object>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // One frame of Time.deltaTime with these keys held
        public static void Step(params KeyCode[] held)
        {
            Input.Hold(held);
            List<MonoBehaviour> starting;
            while ((starting = Scripts(objects).Where(s => !s.started).ToList()).Count > 0)
            {
                foreach (MonoBehaviour script in starting)
                {
                    script.started = true;
                    Send(script, "Start");
                }
            }
            // FixedUpdate runs exactly once a frame here. Unity runs it zero or more times a frame
            // on its own fixed step.
            foreach (MonoBehaviour script in Scripts(objects))
            {
                Send(script, "FixedUpdate");
            }
            PhysicsStep();
            foreach (MonoBehaviour script in Scripts(objects))
            {
                Send(script, "Update");
            }
            // Only destroyed GameObjects are removed. A component passed to Destroy stays, unlike
            // Unity, which removes it.
            foreach (GameObject gameObject in destroying.OfType<GameObject>())
            {
                Remove(gameObject);
            }
            destroying.Clear();
            Time.timeSinceLevelLoad += Time.deltaTime;
        }

        // Destroys the whole scene, before another is built
        internal static void Clear()
        {
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            destroying.Clear();
            touching.Clear();
            Time.timeSinceLevelLoad = 0;
        }

        static void Remove(GameObject gameObject)
        {
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            foreach (GameObject child in objects.Where(o => o.transform.parent == gameObject.transform).ToList())
            {
                Remove(child);
            }
        }

        static List<T> Active<T>(IEnumerable<GameObject> among)
        {
            return among.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        static List<MonoBehaviour> Scripts(IEnumerable<GameObject> among)
        {
            return Active<MonoBehaviour>(among).Where(s => s.enabled).ToList();
        }

        // Messages go by name to the scripts' own methods, private ones too
        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            (Type, string) key = (script.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            method?.Invoke(script, args);
        }

        static void PhysicsStep()
        {
            foreach (Rigidbody2D body in Active<Rigidbody2D>(objects))
            {
                // Gravity is applied to every body with no gravity scale, unlike Unity.
                body.velocity.y += gravity * Time.deltaTime;
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            }
            List<BoxCollider2D> colliders = Active<BoxCollider2D>(objects).Where(c => c.enabled).ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    if (!Overlap(a, b))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    // Only enter messages are sent, and any two overlapping colliders get them
                    // with or without a Rigidbody2D. Unity also sends stay and exit messages and
                    // needs a Rigidbody2D on one of the pair.
                    if (!touching.Contains((a, b)))
                    {
                        Contact(a, b);
                        Contact(b, a);
                    }
                }
            }
            touching = now;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            return Math.Abs(d.x) * 2 < a.size.x + b.size.x && Math.Abs(d.y) * 2 < a.size.y + b.size.y;
        }

        // Tells the scripts on self's object that other has started to touch it
        static void Contact(BoxCollider2D self, BoxCollider2D other)
        {
            bool trigger = self.isTrigger || other.isTrigger;
            foreach (MonoBehaviour script in Scripts(new[] { self.gameObject }))
            {
                if (trigger)
                {
                    Send(script, "OnTriggerEnter2D", other);
                }
                else
                {
                    Send(script, "OnCollisionEnter2D", new Collision2D { collider = other });
                }
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    // Its size is centred on its object
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public Collider2D collider;
    }

    public static class Time
    {
        /// <summary>
        /// Each frame is a fixed 0.02 seconds, where Unity's deltaTime varies from frame to frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public enum KeyCode
    {
        W,
        A,
        D,
        Space
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> before = new HashSet<KeyCode>();

        internal static void Hold(KeyCode[] keys)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }

        public static float GetAxisRaw(string axisName)
        {
            // Only Horizontal is read, from A and D. Vertical and any other axis give 0, unlike
            // Unity.
            if (axisName != "Horizontal")
            {
                return 0;
            }
            return (GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.A) ? 1 : 0);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float minInclusive, float maxExclusive)
        {
            return minInclusive + (float)random.NextDouble() * (maxExclusive - minInclusive);
        }
    }

    public static class Application
    {
        // The host ends its run once this is set
        public static bool hasQuit;

        public static void Quit() { hasQuit = true; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenuAttribute : Attribute
    {
        public ContextMenuAttribute(string itemName) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // The host registers each scene by name with the method that builds it
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string active;

        public static Scene GetActiveScene() { return new Scene { name = active }; }

        public static void LoadScene(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out Action build))
            {
                Debug.Log($"Scene '{sceneName}' couldn't be loaded: it is not registered");
                return;
            }
            // The new scene is built at once. Unity completes a LoadScene call in the next frame.
            Engine.Clear();
            active = sceneName;
            build();
        }
    }
}
