// A stand-in for the Unity engine, not the engine: time, input, screen, scenes, saved values,
// resources, logging and the immediate-mode GUI that src/ calls. Nothing is drawn: GUI calls add
// what they would draw to Host.drawn.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>A fixed 1/60 s a frame, times timeScale.</summary>
        public static float deltaTime { get { return timeScale / 60f; } }
    }

    public enum KeyCode { Escape, UpArrow, DownArrow }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// These are settable fields that start at 1024 by 600 in this stub; in Unity, Screen.width
        /// and Screen.height are read-only and report the real window.
        /// </summary>
        public static int width = 1024, height = 600;
    }

    public static class Application
    {
        internal static int? pendingLevel;
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) { pendingLevel = index; }
        public static void LoadLevel(string name)
        {
            int index = Host.scenes.FindIndex(s => s.Key == name);
            if (index < 0) Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            else pendingLevel = index;
        }
        public static void Quit() { Host.quit = true; }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float f ? f : 0f; }
        public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string s ? s : ""; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    /// <summary>Prefabs that the scene stand-in registers, and placeholder sounds Resources/PATH.wav beside the program.</summary>
    public static class Resources
    {
        internal static Dictionary<string, Object> registered = new Dictionary<string, Object>();

        /// <summary>Host-only: takes the object out of the scene and keeps it as a prefab under that path.</summary>
        public static void Register(string path, GameObject prefab)
        {
            Host.objects.RemoveAll(o => IsUnder(o.transform, prefab.transform));
            registered[path] = prefab;
        }

        static bool IsUnder(Transform t, Transform root) { return t == root || (t.parent != null && IsUnder(t.parent, root)); }

        public static Object Load(string path)
        {
            Object found;
            if (registered.TryGetValue(path, out found)) return found;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
            if (!File.Exists(file)) return null;
            byte[] wav = File.ReadAllBytes(file);
            int byteRate = BitConverter.ToInt32(wav, 28), at = 12;
            while (at + 8 <= wav.Length && System.Text.Encoding.ASCII.GetString(wav, at, 4) != "data")
                at += 8 + BitConverter.ToInt32(wav, at + 4);
            return new AudioClip { name = Path.GetFileNameWithoutExtension(file), length = (float)BitConverter.ToInt32(wav, at + 4) / byteRate };
        }

        public static Object[] LoadAll(string path, Type type)
        {
            var all = new List<Object>();
            foreach (var pair in registered)
                if (pair.Key.StartsWith(path) && type.IsInstanceOfType(pair.Value)) all.Add(pair.Value);
            return all.ToArray();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.log.Add(message + "");
            if (Host.echoLog) Console.WriteLine(message);
        }
        /// <summary>
        /// Draws nothing in this stub; Unity draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawLine(Vector3 from, Vector3 to) { Host.lines.Add(new Vector3[] { from, to }); }
    }

    public enum TextAnchor { MiddleLeft, MiddleCenter, MiddleRight }

    public class GUIStyleState
    {
        public Texture background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public Font font;
        public int fontSize;
        public TextAnchor alignment;
    }

    /// <summary>What one GUI call drew this frame: a texture's name or a label's text, and its rect on screen.</summary>
    public class Drawn
    {
        public string owner, what;
        public Rect rect;
        public override string ToString() { return owner + " \"" + what + "\" " + rect; }
    }

    public static class GUI
    {
        public static int depth;
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static Color color = Color.white;

        static Rect Draw(Rect position, string what)
        {
            Rect onScreen = matrix.Apply(position);
            Host.drawn.Add(new Drawn { owner = Host.guiOwner, what = what, rect = onScreen });
            return onScreen;
        }

        public static void DrawTexture(Rect position, Texture image) { Draw(position, image ? image.name : ""); }
        /// <summary>
        /// The style is ignored in this stub; Unity draws the text with the style's font, size,
        /// color and alignment.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { Draw(position, text); }

        /// <summary>True while the host's pointer is held inside the button's rect on screen.</summary>
        public static bool RepeatButton(Rect position, Texture image, GUIStyle style)
        {
            Rect onScreen = Draw(position, image ? image.name : "");
            return Host.pointer.HasValue && onScreen.Contains(Host.pointer.Value);
        }
    }
}
