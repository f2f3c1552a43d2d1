// Stand-in for the Unity engine: the host that runs frames and plays the user, for the player and tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine {
    public static class Host {
        private static GameObject hovered;
        public static readonly List<Exception> Errors = new List<Exception>();

        public static bool Mobile { get => Application.isMobilePlatform; set => Application.isMobilePlatform = value; }
        public static bool QuitRequested => Application.quit;

        public static void Reset() {
            GameObject.Roots.Clear();
            Resources.Prefabs.Clear();
            Input.mousePosition = Vector3.zero;
            Input.held = false;
            Input.EndFrame();
            Time.deltaTime = Time.time = 0;
            GUILayout.Begin();
            GUILayout.End();
            Application.quit = Application.isMobilePlatform = false;
            hovered = null;
            Errors.Clear();
        }

        public static void Frames(int count) {
            for (var i = 0; i < count && !Application.quit; i++) {
                // Each frame lasts a fixed 0.05 seconds, unlike Unity, where deltaTime is the
                // measured frame time.
                Time.deltaTime = 0.05f;
                Time.time += Time.deltaTime;
                var all = All().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
                foreach (var b in all.Where(b => !b.started && Live(b))) {
                    b.started = true;
                    Call(b, "Start");
                }
                foreach (var b in all.Where(b => b.started && Live(b))) {
                    Call(b, "Update");
                }
                GUILayout.Begin();
                foreach (var b in all.Where(b => b.started && Live(b))) {
                    // OnGUI runs once per frame here; Unity may call it several times per frame,
                    // once per GUI event.
                    Call(b, "OnGUI");
                }
                GUILayout.End();
                Input.EndFrame();
            }
        }

        public static GameObject FindPath(string path) {
            var parts = path.Split('/');
            var g = GameObject.Roots.FirstOrDefault(r => r.name == parts[0]);
            foreach (var part in parts.Skip(1)) {
                g = g?.transform.children.FirstOrDefault(c => c.name == part)?.gameObject;
            }
            return g;
        }

        public static bool Click(string path) {
            var g = FindPath(path);
            var b = g != null && g.activeInHierarchy ? g.Get<UI.Button>() : null;
            if (b == null || !b.enabled || !b.interactable) {
                return false;
            }
            // Unlike a real click, no pointer events or raycast take place; onClick is invoked
            // directly.
            b.onClick.Invoke();
            return true;
        }

        public static void Hover(string path) {
            Send(hovered, EventTriggerType.PointerExit);
            var g = string.IsNullOrEmpty(path) ? null : FindPath(path);
            hovered = g != null && g.activeInHierarchy ? g : null;
            Send(hovered, EventTriggerType.PointerEnter);
        }

        public static void Mouse(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);
        public static void Press() => Input.held = Input.down = true;

        public static void Release() {
            Input.held = false;
            Input.up = true;
        }

        public static void Key(KeyCode key) => Input.Keys.Add(key);
        public static void Gui(string label) => GUILayout.Presses.Add(GUILayout.Norm(label));
        public static void Field(string label, string text) => GUILayout.Typed[GUILayout.Norm(label)] = text;

        public static string Screen() {
            var lines = new List<string>();
            foreach (var g in All().Where(g => g.activeInHierarchy)) {
                var parts = g.components.Where(c => (c as Behaviour)?.enabled != false).Select(c => c.Part()).Where(p => p != null).ToList();
                if (parts.Count > 0) {
                    lines.Add(PathOf(g.transform) + ": " + string.Join(" ", parts));
                } else if (g.transform.childCount == 0 && g.components.Count == 1) {
                    lines.Add(PathOf(g.transform));
                }
            }
            if (GUILayout.Items.Count > 0) {
                lines.Add("gui: " + string.Join(" ", GUILayout.Items));
            }
            return string.Join("\n", lines);
        }

        internal static List<GameObject> All() => GameObject.Roots.ToList().SelectMany(g => Tree(g.transform)).ToList();

        internal static void Call(MonoBehaviour target, string name) {
            MethodInfo m = null;
            // An IEnumerator Start is only called, not run as a coroutine as in Unity, so its body
            // does not execute.
            for (var t = target.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType) {
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            }
            try {
                m?.Invoke(target, null);
            } catch (TargetInvocationException e) {
                Errors.Add(e.InnerException);
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        private static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

        private static IEnumerable<GameObject> Tree(Transform t) => new[] { t.gameObject }.Concat(t.children.SelectMany(Tree));

        private static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;

        private static void Send(GameObject g, EventTriggerType type) {
            if (g == null) {
                return;
            }
            foreach (var e in g.components.OfType<EventTrigger>().SelectMany(t => t.triggers).Where(e => e.eventID == type).ToList()) {
                e.callback.Invoke(new PointerEventData());
            }
        }
    }
}
