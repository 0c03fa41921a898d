// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour (Unity 4): the lifecycle messages,
// enabled, coroutines, and the component shortcuts collider and particleSystem.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class Component : Object {
        internal GameObject owner;
        internal bool awoken;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }

        public override string name {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public string tag {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        public Collider collider { get { return GetComponent<Collider>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
        public T[] GetComponents<T>() where T : Component { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return owner.GetComponentsInChildren<T>(includeInactive); }

        public void SendMessage(string methodName) { owner.SendMessage(methodName); }
        public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component {
        internal bool isEnabled = true;

        public bool enabled {
            get { return isEnabled; }
            set {
                if (value == isEnabled) return;
                isEnabled = value;
                if (awoken && owner.activeInHierarchy) Messages.Call(this, value ? "OnEnable" : "OnDisable", null, false);
            }
        }
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// Unlike Unity, which logs an error and starts nothing when the game object is inactive,
        /// this stub starts the coroutine anyway and runs it up to its first yield at once.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) {
            Coroutine co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopAllCoroutines() {
            foreach (Coroutine co in coroutines.ToList()) co.Stop();
        }
    }

    /// Finds and calls message methods by name, public or private, along the class hierarchy.
    internal static class Messages {
        private static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        public static MethodInfo Find(Type type, string name) {
            MethodInfo found;
            if (cache.TryGetValue((type, name), out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType) {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod)
                    .OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
            }
            cache[(type, name)] = found;
            return found;
        }

        /// Calls the method; a parameterless method still takes a message sent with an argument.
        public static bool Call(Component target, string name, object value, bool passValue) {
            MethodInfo m = Find(target.GetType(), name);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { passValue ? Convert(value, ps[0].ParameterType) : value };
            object result;
            try {
                result = m.Invoke(target, args);
            } catch (TargetInvocationException e) {
                Debug.LogException(e.InnerException);
                return true;
            }
            if (result is IEnumerator && target is MonoBehaviour) ((MonoBehaviour) target).StartCoroutine((IEnumerator) result);
            return true;
        }

        private static object Convert(object value, Type type) {
            if (value == null || type.IsInstanceOfType(value)) return value ?? (type.IsValueType ? Activator.CreateInstance(type) : null);
            if (type.IsValueType && value is IConvertible) return System.Convert.ChangeType(value, type);
            return value;
        }
    }
}
