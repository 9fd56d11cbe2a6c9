// A stand-in for the Unity engine, not the engine: no renderer, physics solver or audio output.
// The components that src/ calls, behaving as the engine's do where the game relies on it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Draws nothing: keeps its switch, its sorting order and the art's size that the scene sets.</summary>
    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public Vector3 size;
        public Bounds bounds { get { return new Bounds(transform.position, size); } }
    }

    public class ParticleSystem : Component { }

    /// <summary>An axis-aligned box, centred on its object's world position plus offset.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;
    }

    /// <summary>Moves its object by velocity each frame: no gravity, no collisions.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal void Advance(float dt) { transform.position += (Vector3)(velocity * dt); }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point, normal;
        public float distance;
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        /// <summary>Nothing to do: with no collision solver, no bodies collide.</summary>
        public static void IgnoreLayerCollision(int layer1, int layer2) { }

        /// <summary>The nearest enabled box of an active object along the ray, skipping layer 2 (Ignore Raycast).</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            float length = Vector2.Distance(new Vector2(0f, 0f), direction);
            Vector2 d = length == 0f ? direction : direction * (1f / length);
            var best = new RaycastHit2D { distance = float.MaxValue };
            foreach (GameObject o in Host.objects)
            {
                if (!o || !o.activeInHierarchy || o.layer == 2) continue;
                foreach (Component c in o.components)
                    if (c is Collider2D box && box.enabled)
                        Test(box, origin, d, distance, ref best);
            }
            return best;
        }

        static void Test(Collider2D box, Vector2 origin, Vector2 d, float distance, ref RaycastHit2D best)
        {
            Vector2 centre = (Vector2)box.transform.position + box.offset;
            Vector2 min = centre - box.size * 0.5f, max = centre + box.size * 0.5f;
            if (origin.x >= min.x && origin.x <= max.x && origin.y >= min.y && origin.y <= max.y)
            {
                if (0f < best.distance) best = new RaycastHit2D { collider = box, point = origin, normal = -d, distance = 0f };
                return;
            }
            float enter = 0f, exit = distance;
            Vector2 normal = new Vector2(0f, 0f);
            if (!Slab(origin.x, d.x, min.x, max.x, ref enter, ref exit, ref normal, new Vector2(1f, 0f))) return;
            if (!Slab(origin.y, d.y, min.y, max.y, ref enter, ref exit, ref normal, new Vector2(0f, 1f))) return;
            if (enter < best.distance)
                best = new RaycastHit2D { collider = box, point = origin + d * enter, normal = normal, distance = enter };
        }

        static bool Slab(float o, float d, float min, float max, ref float enter, ref float exit, ref Vector2 normal, Vector2 axis)
        {
            if (d == 0f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            Vector2 n = d > 0f ? -axis : axis;
            if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
            if (t1 > enter) { enter = t1; normal = n; }
            if (t2 < exit) exit = t2;
            return enter <= exit;
        }
    }

    /// <summary>
    /// Keeps bool parameters and a speed. Clips are art that isn't here: the scene gives the animator its
    /// events as (bool parameter, seconds, message), sent once the parameter has been true that long, or, for a
    /// null parameter, every that long while no parameter is true.
    /// </summary>
    public class Animator : Behaviour
    {
        public float speed = 1f;
        public List<AnimatorEvent> events = new List<AnimatorEvent>();
        [NonSerialized] Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        [NonSerialized] Dictionary<AnimatorEvent, float> clock = new Dictionary<AnimatorEvent, float>();

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { bool value; return parameters.TryGetValue(name, out value) && value; }

        internal void Advance(float dt)
        {
            bool anyTrue = parameters.ContainsValue(true);
            foreach (AnimatorEvent e in events)
            {
                float t;
                clock.TryGetValue(e, out t);
                if (!(e.parameter == null ? !anyTrue : GetBool(e.parameter))) { clock[e] = 0f; continue; }
                float next = t + dt * speed;
                clock[e] = next;
                if (e.parameter == null && next >= e.seconds) { clock[e] = next - e.seconds; gameObject.SendMessage(e.message); }
                else if (e.parameter != null && t < e.seconds && next >= e.seconds) gameObject.SendMessage(e.message);
            }
        }
    }

    /// <summary>Host-only: an event of the art's clips; a null parameter stands for the looping default clip.</summary>
    public class AnimatorEvent
    {
        public string parameter, message;
        public float seconds;
        public AnimatorEvent(string parameter, float seconds, string message) { this.parameter = parameter; this.seconds = seconds; this.message = message; }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>Plays nothing aloud: keeps time, so isPlaying lasts clip.length (game time times pitch) unless loop.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, minDistance = 1f;
        public bool loop;
        [NonSerialized] bool playing, oneShot;
        [NonSerialized] float time;

        public bool isPlaying { get { return playing; } }
        public void Play() { if (clip) { playing = true; time = 0f; } }
        public void Stop() { playing = false; }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var o = new GameObject("One shot audio");
            o.transform.position = position;
            var source = o.AddComponent<AudioSource>();
            source.clip = clip;
            source.oneShot = true;
            source.Play();
        }

        internal void Advance(float dt)
        {
            if (!playing || !clip) return;
            time += dt * pitch;
            if (time < clip.length) return;
            if (loop) time -= clip.length;
            else
            {
                playing = false;
                if (oneShot) Destroy(gameObject);
            }
        }
    }

    /// <summary>An orthographic camera: orthographicSize is half the view's height in world units.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (GameObject o in Host.objects)
                    if (o && o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        public int pixelWidth { get { return Screen.width; } }
        float unitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

        public Ray ScreenPointToRay(Vector3 pixel)
        {
            Vector3 p = transform.position;
            var origin = new Vector3(p.x + (pixel.x - Screen.width / 2f) * unitsPerPixel, p.y + (pixel.y - Screen.height / 2f) * unitsPerPixel, p.z);
            return new Ray(origin, new Vector3(0f, 0f, 1f));
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 p = transform.position;
            return new Vector3((world.x - p.x) / unitsPerPixel + Screen.width / 2f, (world.y - p.y) / unitsPerPixel + Screen.height / 2f, world.z - p.z);
        }
    }

    /// <summary>A blank placeholder for art: a name and a size.</summary>
    public class Texture : Object
    {
        public int width, height;
    }

    public class Font : Object { }
}
