// Stand-in for the Unity engine: immediate-mode GUI, events, UI components and event triggers.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.Events;

namespace UnityEngine {
    public sealed class GUILayoutOption { }

    public static class GUILayout {
        internal static readonly List<string> Items = new List<string>(), Presses = new List<string>();
        internal static readonly Dictionary<string, string> Typed = new Dictionary<string, string>();
        private static string lastLabel;

        /// <summary>
        /// Draws nothing here, unlike Unity's button. It appends "[text]", with whitespace
        /// collapsed, to Items. It returns true only when Presses holds that same text, and it
        /// removes that entry, so one queued press counts once.
        /// </summary>
        public static bool Button(string text, params GUILayoutOption[] options) {
            Items.Add("[" + Norm(text) + "]");
            return Presses.Remove(Norm(text));
        }

        public static void Label(string text, params GUILayoutOption[] options) {
            lastLabel = Norm(text);
            Items.Add(lastLabel);
        }

        /// <summary>
        /// Unity returns what the user types. This stub returns the value queued in Typed under the
        /// most recent Label's text, and removes it; otherwise it returns the text passed in.
        /// </summary>
        public static string TextField(string text, params GUILayoutOption[] options) {
            if (lastLabel != null && Typed.TryGetValue(lastLabel, out var typed)) {
                Typed.Remove(lastLabel);
                text = typed;
            }
            Items.Add(Norm(text));
            return text;
        }

        public static GUILayoutOption Width(float width) => new GUILayoutOption();
        public static GUILayoutOption Height(float height) => new GUILayoutOption();
        public static void Space(float pixels) { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }

        internal static string Norm(string s) => Regex.Replace(s ?? "", @"\s+", " ").Trim();

        internal static void Begin() {
            Items.Clear();
            lastLabel = null;
        }

        internal static void End() {
            Presses.Clear();
            Typed.Clear();
        }
    }
}

namespace UnityEngine.Events {
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent {
        private readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();

        public void Invoke() {
            foreach (var call in calls.ToArray()) {
                call();
            }
        }
    }

    public class UnityEvent<T0> {
        private readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();

        public void Invoke(T0 arg0) {
            foreach (var call in calls.ToArray()) {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text { get; set; }
        internal override string Part() => "text=\"" + (text ?? "").Replace("\n", "\\n") + "\"";
    }

    public class Image : Behaviour {
        public Sprite sprite { get; set; }
        internal override string Part() => sprite == null ? null : "sprite=" + sprite.name;
    }

    public class Button : Behaviour {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        public bool interactable { get; set; } = true;
        internal override string Part() => interactable ? "button" : "button(off)";
    }
}

namespace UnityEngine.EventSystems {
    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick }

    public class BaseEventData { }

    public class PointerEventData : BaseEventData { }

    public class EventTrigger : MonoBehaviour {
        public class TriggerEvent : UnityEvent<BaseEventData> { }

        public class Entry {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers { get; set; } = new List<Entry>();
    }
}
