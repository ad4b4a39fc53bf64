// Stand-in for the game engine (the engine is not here): its frame loop, scene loading, time, input
// and screen. The class Engine is no part of the engine's scripting API: it is what the host program
// (example/) and the tests drive the loop with.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // Builds scene n in code; set by the host.
        public static Action<int> BuildScene;
        public static int scene { get; private set; }
        public static bool running = true;

        // The pointer, in GUI pixels (y down). held: pressed through this frame; clicked: pressed
        // and released in this frame; released: let go in this frame. The last two last one frame.
        public static Vector2 pointer;
        public static bool held, clicked, released;

        // What OnGUI drew in the last frame.
        public static readonly List<Drawn> drawn = new List<Drawn>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static int? nextScene;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Destroys every object of the scene (statics stay) and builds scene n.
        public static void Load(int n)
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear();
            doomed.Clear();
            touching.Clear();
            nextScene = null;
            scene = n;
            Console.WriteLine("load scene " + n);
            BuildScene(n);
        }

        // One frame: Start, Update, the 2D trigger pass, OnGUI, then destroyed objects go.
        public static void Frame()
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Call(b, "Update");
            Triggers();
            drawn.Clear();
            GUI.color = Color.white;
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Call(b, "OnGUI");
            foreach (GameObject go in doomed.OfType<GameObject>()) Destroy(go);
            doomed.Clear();
            objects.RemoveAll(go => go.destroyed);
            clicked = released = false;
            if (nextScene is int n) Load(n);
        }

        static void Destroy(GameObject go)
        {
            go.destroyed = true;
            foreach (Transform child in go.transform.children) Destroy(child.gameObject);
        }

        static List<MonoBehaviour> Behaviours() => Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToList();

        // Lifecycle methods are private and found by name; an exception is printed and the loop goes on.
        static void Call(MonoBehaviour b, string name, params object[] args)
        {
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo method))
                methods[(b.GetType(), name)] = method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || !b.enabled || b.gameObject.destroyed) return;
            try
            {
                method.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        // When two enabled colliders start to overlap and one is a trigger, both objects hear of it.
        static void Triggers()
        {
            Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    foreach (MonoBehaviour s in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, "OnTriggerEnter2D", b);
                    foreach (MonoBehaviour s in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(s, "OnTriggerEnter2D", a);
                }
            touching = now;
        }
    }

    public class Drawn
    {
        public string kind, text, image;
        public Rect rect;
        public Color color;
    }

    public static class Time
    {
        public static float deltaTime => 1f / 60;
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; }

        // The scene changes at the end of the frame.
        public static void LoadLevel(int n) { Engine.nextScene = n; }

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.running = false;
        }

        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
    }

    public static class Input
    {
        public static bool anyKey => Engine.held || Engine.clicked;
        public static bool GetMouseButtonUp(int button) => button == 0 && (Engine.released || Engine.clicked);
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("vibrate"); }
    }
}
