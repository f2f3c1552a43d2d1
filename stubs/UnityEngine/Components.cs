// Stand-in for the Unity engine: components, assets, physics and engine services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine {
    public class Animator : Behaviour {
        private string state;
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetTrigger(string name) => state = name;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;

        internal override string Part() {
            var on = bools.Where(b => b.Value).Select(b => b.Key).ToList();
            var s = (state == null ? "" : "anim=" + state) + (on.Count > 0 ? " bools=[" + string.Join(",", on) + "]" : "");
            return s == "" ? null : s.Trim();
        }
    }

    public class CanvasGroup : Behaviour {
        public float alpha { get; set; } = 1;
        internal override string Part() => "alpha=" + Mathf.F(alpha);
    }

    public struct Ray {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit {
        public Collider collider { get; internal set; }
        public Transform transform { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    public class Camera : Behaviour {
        public static Camera main => Host.All().Where(g => g.activeInHierarchy).Select(g => g.Get<Camera>()).FirstOrDefault(c => c != null);
        /// <summary>
        /// Unlike Unity, the ray ignores the camera's position and projection: screen x and y
        /// become world x and y, and the ray always points along +z from z -10000.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, -10000), new Vector3(0, 0, 1));
    }

    public class Collider : Component {
        public bool enabled { get; set; } = true;
        internal override string Part() => enabled ? "collider at " + transform.position : null;
    }

    public class BoxCollider : Collider { }

    public static class Physics {
        /// <summary>
        /// Unlike Unity, the ray direction is ignored, only enabled colliders on active objects are
        /// tested as axis-aligned boxes sized by lossyScale, and the nearest entry point along z
        /// wins.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
            hitInfo = default(RaycastHit);
            var o = ray.origin;
            var best = float.MaxValue;
            foreach (var c in Host.All().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>())) {
                var p = c.transform.position;
                var h = c.transform.lossyScale / 2;
                var z = Math.Max(o.z, p.z - Math.Abs(h.z));
                if (c.enabled && Math.Abs(o.x - p.x) <= Math.Abs(h.x) && Math.Abs(o.y - p.y) <= Math.Abs(h.y) && z <= p.z + Math.Abs(h.z) && z < best) {
                    best = z;
                    hitInfo = new RaycastHit { collider = c, transform = c.transform, point = new Vector3(o.x, o.y, z) };
                }
            }
            return best < float.MaxValue;
        }
    }

    public class Renderer : Component {
        private Material m;
        public Material material { get => m ?? (m = new Material()); set => m = value; }

        internal override string Part() => m == null ? null : "material=" + (m.mainTexture?.name ?? "none")
            + (m.color.ToString() == Color.white.ToString() ? "" : " color=" + m.color);
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object {
        private readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>(), offsets = new Dictionary<string, Vector2>();

        public Material() { }

        public Material(Material source) {
            name = source.name;
            mainTexture = source.mainTexture;
            color = source.color;
            scales = new Dictionary<string, Vector2>(source.scales);
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }

        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;

        public void SetTexture(string name, Texture value) {
            // Only _MainTex is stored; any other texture name is ignored, unlike Unity.
            if (name == "_MainTex") {
                mainTexture = value;
            }
        }

        public void SetTextureScale(string name, Vector2 value) => scales[name] = value;
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureScale(string name) => scales.TryGetValue(name, out var v) ? v : Vector2.one;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var v) ? v : Vector2.zero;
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class TextAsset : Object {
        public string text { get; internal set; }
    }

    public class AudioSource : Behaviour {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip?.name);
    }

    public static class Resources {
        internal static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

        public static T Load<T>(string path) where T : Object {
            var last = path.Substring(path.LastIndexOf('/') + 1);
            if (typeof(T) == typeof(GameObject)) {
                // Unlike Unity, which returns null for a missing path, any path gives an empty
                // off-scene object, created on first use and cached by path.
                if (!Prefabs.TryGetValue(path, out var g)) {
                    Prefabs[path] = g = new GameObject(last, false);
                }
                return g as T;
            }
            if (typeof(T) == typeof(TextAsset)) {
                var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                return File.Exists(file) ? new TextAsset { name = last, text = File.ReadAllText(file) } as T : null;
            }
            var o = (T)Activator.CreateInstance(typeof(T), true);
            o.name = path;
            return o;
        }
    }

    public static class Time {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode { None, Escape, F1, F2 }

    public static class Input {
        internal static bool held, down, up;
        internal static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only button 0 is simulated; other buttons always read false here, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(KeyCode key) => Keys.Contains(key);

        internal static void EndFrame() {
            down = up = false;
            Keys.Clear();
        }
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }

    public static class Application {
        internal static bool quit;
        public static void Quit() => quit = true;
        public static bool isMobilePlatform { get; internal set; }
    }

    public static class JsonUtility {
        /// <summary>
        /// Enums are read by name here, while Unity's JsonUtility stores them as numbers.
        /// </summary>
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions {
            IncludeFields = true,
            Converters = { new JsonStringEnumConverter() }
        };
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, Options);
    }
}
