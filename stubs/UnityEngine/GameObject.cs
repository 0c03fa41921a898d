// Stand-in for UnityEngine.GameObject (Unity 4): components, activation with OnEnable/OnDisable,
// SendMessage to public and private methods, tags.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        internal bool isAsset;
        private bool selfActive = true;
        private Transform trans;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") {}

        public GameObject(string name) {
            this.name = name;
            isAsset = Engine.AssetMode;
            trans = new Transform();
            Attach(trans);
            if (!isAsset) Engine.World.Add(this);
        }

        public GameObject(string name, params Type[] components) : this(name) {
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform { get { return trans; } }

        public bool activeSelf {
            get { return selfActive; }
            internal set { selfActive = value; }
        }

        public bool activeInHierarchy {
            get { return selfActive && !destroyed && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) {
            if (value == selfActive) return;
            List<GameObject> subtree = Subtree();
            List<bool> before = subtree.Select(g => g.activeInHierarchy).ToList();
            selfActive = value;
            Engine.ActivationChanged(subtree, before);
        }

        internal List<GameObject> Subtree() {
            List<GameObject> list = new List<GameObject> { this };
            foreach (Transform child in trans.children.ToList()) list.AddRange(child.gameObject.Subtree());
            return list;
        }

        internal void Attach(Component c) {
            c.owner = this;
            components.Add(c);
        }

        public Camera camera { get { return GetComponent<Camera>(); } }

        public Component AddComponent(Type type) {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true)) {
                // Only the first type that a RequireComponent names is added here; Unity also adds
                // the second and third.
                Type needed = req.m_Type0;
                if (!needed.IsAbstract && GetComponent(needed) == null) AddComponent(needed);
            }
            Component c = (Component) Activator.CreateInstance(type, true);
            Attach(c);
            Engine.Added(c);
            return c;
        }

        public T AddComponent<T>() where T : Component {
            return (T) AddComponent(typeof(T));
        }

        public Component GetComponent(Type type) {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c) && Alive(c));
        }

        public T GetComponent<T>() where T : Component {
            return (T) GetComponent(typeof(T));
        }

        public T[] GetComponents<T>() where T : Component {
            return components.OfType<T>().Where(c => Alive(c)).ToArray();
        }

        public T GetComponentInChildren<T>() where T : Component {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>() where T : Component {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component {
            return Subtree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
        }

        public void SendMessage(string methodName) {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options) {
            SendMessage(methodName, null, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options) {
            bool received = false;
            if (activeInHierarchy) {
                foreach (Component c in components.ToList()) {
                    if (c is MonoBehaviour && Alive(c)) received |= Messages.Call(c, methodName, value, true);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver) {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject FindGameObjectWithTag(string tag) {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) {
            // A tag that was never defined simply finds nothing here, while Unity throws an
            // exception for it; the tag field likewise takes any string without a check.
            return Engine.World.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }
    }
}
