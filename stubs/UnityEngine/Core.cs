// Stand-in for the Unity engine: objects, the scene hierarchy and behaviours.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        private string n = "";
        public virtual string name { get => n; set => n = value; }
        internal virtual string Part() => null;

        public static T Instantiate<T>(T original) where T : Object {
            if (original is GameObject g) {
                var copy = g.Copy();
                GameObject.Roots.Add(copy);
                return copy as T;
            }
            return original is Material m ? new Material(m) as T : (T)original.MemberwiseClone();
        }

        /// <summary>
        /// Only game objects are handled, and they leave the scene at once rather than at the end
        /// of the frame as in Unity.
        /// </summary>
        public static void Destroy(Object obj) => (obj as GameObject)?.transform.Detach();
    }

    public class GameObject : Object {
        internal static readonly List<GameObject> Roots = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene) {
            this.name = name;
            activeSelf = true;
            transform = Attach(new Transform());
            if (inScene) {
                Roots.Add(this);
            }
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; }
        public bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? Roots.Contains(this));
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Unlike Unity, which returns null, a missing component is added: Renderer as MeshRenderer
        /// and Collider as BoxCollider.
        /// </summary>
        public T GetComponent<T>() where T : Component => Get<T>() ?? Add<T>(typeof(T) == typeof(Renderer) ? typeof(MeshRenderer) : typeof(T) == typeof(Collider) ? typeof(BoxCollider) : typeof(T));

        public T AddComponent<T>() where T : Component => Add<T>(typeof(T));

        private T Add<T>(Type type) where T : Component {
            var c = Attach((T)Activator.CreateInstance(type, true));
            if (c is MonoBehaviour b) {
                Host.Call(b, "Awake");
            }
            return c;
        }

        /// <summary>
        /// Unlike Unity, inactive objects match too, and a missing name creates a new root object
        /// instead of giving null.
        /// </summary>
        public static GameObject Find(string name) => Host.All().FirstOrDefault(g => g.name == name) ?? new GameObject(name);

        internal T Get<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        private T Attach<T>(T c) where T : Component {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// Components are not copied, unlike Unity's Instantiate; only transform values, the active
        /// flag and children are.
        /// </summary>
        internal GameObject Copy() {
            var g = new GameObject(name, false) { activeSelf = activeSelf };
            g.transform.localPosition = transform.localPosition;
            g.transform.localRotation = transform.localRotation;
            g.transform.localScale = transform.localScale;
            foreach (var c in transform.children) {
                c.gameObject.Copy().transform.SetParent(g.transform);
            }
            return g;
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;
    }

    public class Transform : Component {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        internal override string Part() => Math.Abs(localRotation.w) > 0.9999f ? null : "rot=" + Mathf.F(2 * (float)Math.Acos(Math.Min(1, Math.Abs(localRotation.w))) * 180 / Mathf.PI);
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent) => SetParent(parent, true);

        /// <summary>
        /// worldPositionStays is ignored: local values are kept, so the world position can change,
        /// unlike Unity's default.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays) {
            if (parent == this.parent && (parent != null || GameObject.Roots.Contains(gameObject))) {
                return;
            }
            Detach();
            this.parent = parent;
            if (parent != null) {
                parent.children.Add(this);
            } else {
                GameObject.Roots.Add(gameObject);
            }
        }

        internal void Detach() {
            if (parent != null) {
                parent.children.Remove(this);
            }
            GameObject.Roots.Remove(gameObject);
            parent = null;
        }

        public Transform Find(string name) {
            var t = children.FirstOrDefault(c => c.name == name);
            if (t == null) {
                t = new GameObject(name, false).transform;
                t.SetParent(this);
            }
            return t;
        }

        public Vector3 position {
            get => parent == null ? localPosition : parent.ToWorld(localPosition);
            set => localPosition = parent == null ? value : parent.ToLocal(value);
        }

        public Vector3 lossyScale => parent == null ? localScale : Vector3.Mul(parent.lossyScale, localScale);

        private Vector3 ToWorld(Vector3 v) {
            var p = localPosition + localRotation * Vector3.Mul(localScale, v);
            return parent == null ? p : parent.ToWorld(p);
        }

        private Vector3 ToLocal(Vector3 w) {
            var v = localRotation.Inverse() * ((parent == null ? w : parent.ToLocal(w)) - localPosition);
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }
    }
}
