// A stand-in for the Unity engine's player loop, not the engine: the host-only calls with which the
// scene stand-in, the start and the tests load scenes, run frames, hold keys and the pointer.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> pendingDestroy = new List<Object>();
        internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static Dictionary<string, Type> types = new Dictionary<string, Type>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string guiOwner;

        public static List<Drawn> drawn = new List<Drawn>();
        public static List<Vector3[]> lines = new List<Vector3[]>();
        public static List<string> log = new List<string>();
        public static bool echoLog, quit;
        public static Vector2? pointer;

        /// <summary>Adds a scene to the build order, for Application.LoadLevel by name or index.</summary>
        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        public static string sceneName { get { return scenes[Application.loadedLevel].Key; } }

        /// <summary>Starts afresh, as a new run of the game does, and loads the scene.</summary>
        public static void Boot(string scene)
        {
            Time.timeScale = 1f;
            Input.held.Clear();
            Input.released.Clear();
            Random.seed = 1;
            quit = false;
            pointer = null;
            log.Clear();
            lines.Clear();
            drawn.Clear();
            Application.LoadLevel(scene);
            LoadPending();
        }

        public static void Hold(KeyCode key) { Input.held.Add(key); }
        public static void Release(KeyCode key) { if (Input.held.Remove(key)) Input.released.Add(key); }

        public static void Frames(int count) { for (int i = 0; i < count && !quit; i++) Frame(); }

        /// <summary>One frame: Start, Update, animators, sounds and bodies, OnGUI, then the destroys and a scene load.</summary>
        public static void Frame()
        {
            // The last pass starts nothing, so its list serves Update and OnGUI too: what Update adds
            // is not started, and what it destroys goes at the end of the frame.
            List<MonoBehaviour> all = null;
            for (bool again = true; again; )
            {
                again = false;
                all = Behaviours();
                foreach (MonoBehaviour b in all)
                    if (!b.started && Live(b)) { b.started = again = true; Call(b, "Start"); }
            }
            foreach (MonoBehaviour b in all)
            {
                if (!Live(b)) continue;
                if (!b.started) { b.started = true; Call(b, "Start"); }
                Call(b, "Update");
            }
            float dt = Time.deltaTime;
            foreach (GameObject o in objects.ToArray())
                if (o && o.activeInHierarchy)
                    foreach (Component c in o.components.ToArray())
                    {
                        if (c is Animator a && a.enabled) a.Advance(dt);
                        else if (c is AudioSource s && s.enabled) s.Advance(dt);
                        else if (c is Rigidbody2D r) r.Advance(dt);
                    }
            drawn.Clear();
            foreach (MonoBehaviour b in all)
                if (b.started && Live(b)) { guiOwner = b.name; Call(b, "OnGUI"); }
            foreach (Object o in pendingDestroy.ToArray()) Remove(o);
            pendingDestroy.Clear();
            LoadPending();
            Input.released.Clear();
        }

        static List<MonoBehaviour> Behaviours()
        {
            var all = new List<MonoBehaviour>();
            foreach (GameObject o in objects.ToArray())
                foreach (Component c in o.components)
                    if (c is MonoBehaviour b) all.Add(b);
            return all;
        }

        static bool Live(MonoBehaviour b) { return b && b.enabled && b.gameObject && b.gameObject.activeInHierarchy; }

        static void Remove(Object o)
        {
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform) Remove(child.gameObject);
                g.transform.SetParentLocal(null);
                foreach (Component c in g.components) c.destroyed = true;
                objects.Remove(g);
                g.destroyed = true;
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        static void LoadPending()
        {
            if (Application.pendingLevel == null) return;
            foreach (GameObject o in objects.ToArray()) Remove(o);
            Application.loadedLevel = Application.pendingLevel.Value;
            Application.pendingLevel = null;
            scenes[Application.loadedLevel].Value();
        }

        /// <summary>Calls the named method with no argument, whatever its visibility; false when the object has none.</summary>
        internal static bool Call(Component target, string name)
        {
            Type type = target.GetType();
            MethodInfo m;
            if (!methods.TryGetValue((type, name), out m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, name)] = m;
            }
            if (m == null) return false;
            m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
            return true;
        }

        /// <summary>A component class by name, the engine's and the game's alike.</summary>
        internal static Type FindType(string name)
        {
            Type found;
            if (types.TryGetValue(name, out found)) return found;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                foreach (Type t in a.GetTypes())
                    if (t.Name == name && typeof(Component).IsAssignableFrom(t)) found = types[name] = t;
            return found;
        }
    }
}
