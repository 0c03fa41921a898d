// Stand-in for UnityEngine.Object (Unity 4): names, Instantiate, Destroy at the end of the frame,
// DontDestroyOnLoad, FindObjectOfType(s); a destroyed object compares equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class Object {
        internal bool destroyed;
        private string objectName = "";

        public virtual string name {
            get { return objectName; }
            set { objectName = value; }
        }

        public override string ToString() {
            return name + " (" + GetType().Name + ")";
        }

        internal static bool Alive(Object o) {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b) {
            if (!Alive(a) && !Alive(b)) return true;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) {
            return !(a == b);
        }

        public override bool Equals(object o) {
            return o is Object other ? this == other : (o == null && !Alive(this));
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public static Object Instantiate(Object original) {
            return Cloner.Instantiate(original, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            return Cloner.Instantiate(original, position, rotation);
        }

        public static void Destroy(Object obj) {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t) {
            if (Alive(obj)) Engine.ScheduleDestroy(obj, t);
        }

        /// <summary>
        /// The allowDestroyingAssets argument is ignored and the object goes to Engine.DestroyNow
        /// whatever it is, while Unity refuses to destroy an asset unless this argument is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) {
            Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target) {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keptOnLoad = true;
        }

        public static Object FindObjectOfType(Type type) {
            return FindObjectsOfType(type).FirstOrDefault();
        }

        public static Object[] FindObjectsOfType(Type type) {
            List<Object> found = new List<Object>();
            foreach (GameObject go in Engine.World) {
                if (!go.activeInHierarchy) continue;
                if (type.IsAssignableFrom(typeof(GameObject))) found.Add(go);
                foreach (Component c in go.components) {
                    if (type.IsInstanceOfType(c) && Alive(c)) found.Add(c);
                }
            }
            Array typed = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) typed.SetValue(found[i], i);
            return (Object[]) typed;
        }

        public static T FindObjectOfType<T>() where T : Object {
            return (T) FindObjectOfType(typeof(T));
        }

        public static T[] FindObjectsOfType<T>() where T : Object {
            return (T[]) FindObjectsOfType(typeof(T));
        }
    }

    /// Copies a GameObject with its children and components; fields that point into the copied
    /// hierarchy are pointed at the copies, as Unity does.
    internal static class Cloner {
        public static Object Instantiate(Object original, Vector3? position, Quaternion? rotation) {
            // Only a GameObject or a Component can be copied here, because any other Object, such
            // as a Material, fails the cast to Component; Unity's Instantiate copies any Object.
            GameObject source = original as GameObject ?? ((Component) original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            Engine.BeginDefer();
            GameObject copy = CopyObject(source, null, map);
            foreach (KeyValuePair<object, object> pair in map.ToList()) {
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            }
            copy.name = source.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            Engine.EndDefer();
            return original is GameObject ? copy : (Object) map[original];
        }

        private static GameObject CopyObject(GameObject source, Transform parent, Dictionary<object, object> map) {
            GameObject copy = new GameObject(source.name);
            map[source] = copy;
            copy.activeSelf = source.activeSelf;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.transform.parentTransform = parent;
            if (parent != null) parent.children.Add(copy.transform);
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components) {
                if (c is Transform) continue;
                Component cc = (Component) Activator.CreateInstance(c.GetType(), true);
                map[c] = cc;
                if (c is Behaviour) ((Behaviour) cc).isEnabled = ((Behaviour) c).isEnabled;
                copy.Attach(cc);
                Engine.Added(cc);
            }
            foreach (Transform child in source.transform.children.ToList()) {
                CopyObject(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        private static void CopyFields(object from, object to, Dictionary<object, object> map) {
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType) {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if (!Serialized(f)) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        internal static bool Serialized(FieldInfo f) {
            if (f.IsInitOnly || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true) || f.DeclaringType.Assembly == typeof(Object).Assembly;
        }

        private static object CopyValue(object value, Dictionary<object, object> map) {
            if (value == null) return null;
            object mapped;
            if (map.TryGetValue(value, out mapped)) return mapped;
            if (value is Object) return value;
            Type type = value.GetType();
            if (type.IsArray) {
                Array source = (Array) value;
                Array copy = Array.CreateInstance(type.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++) copy.SetValue(CopyValue(source.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && type.IsGenericType) {
                IList copy = (IList) Activator.CreateInstance(type);
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (type.IsClass && type != typeof(string) && type.IsSerializable && !(value is IEnumerable)) {
                object copy = Activator.CreateInstance(type, true);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
                    if (Serialized(f)) f.SetValue(copy, CopyValue(f.GetValue(value), map));
                }
                return copy;
            }
            // Any other value, such as a Dictionary in a serialized field, is shared by reference
            // between original and copy here; Unity does not serialize dictionaries, so its copy
            // keeps what the field's initializer made.
            return value;
        }
    }
}
