// Stand-in for the Unity player's loop: the live objects, Awake/OnEnable/Start/Update/LateUpdate,
// coroutines, Destroy at the end of the frame, and scene loads handed to the host's SceneBuilder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

    public static class Engine {
        /// Every live GameObject, in order of creation.
        internal static readonly List<GameObject> World = new List<GameObject>();
        /// The host's builder of the named scene's objects; null if it knows no such scene.
        public static Func<string, Action> SceneBuilder;
        /// While true, new GameObjects are assets (prefabs): not in the scene, never awoken.
        public static bool AssetMode;
        /// The real time a frame takes: 30 frames a second, unless the machine is slower.
        public static float FrameTime = 1f / 30f;

        private static int deferDepth;
        private static readonly List<Component> deferred = new List<Component>();
        private static readonly List<(Object obj, float at)> toDestroy = new List<(Object, float)>();
        private static readonly List<(string name, bool additive, AsyncOperation op)> loads = new List<(string, bool, AsyncOperation)>();
        private static readonly List<string> loaded = new List<string>();

        public static bool QuitRequested { get; internal set; }

        /// The scenes loaded now: the last full load, then the additive ones.
        public static IList<string> LoadedScenes { get { return loaded; } }

        /// The root objects of the scene, active or not (assets excluded).
        public static IEnumerable<GameObject> Roots {
            get { return World.Where(g => g.transform.parent == null).ToList(); }
        }

        internal static void BeginDefer() { deferDepth++; }

        internal static void EndDefer() {
            if (--deferDepth > 0) return;
            List<Component> list = deferred.ToList();
            deferred.Clear();
            foreach (Component c in list) Wake(c);
        }

        internal static void Added(Component c) {
            if (c.owner.isAsset) return;
            if (deferDepth > 0) deferred.Add(c); else Wake(c);
        }

        private static void Wake(Component c) {
            if (c.awoken || !Object.Alive(c) || !c.owner.activeInHierarchy) return;
            c.awoken = true;
            Messages.Call(c, "Awake", null, false);
            Behaviour b = c as Behaviour;
            if (b != null && b.isEnabled && Object.Alive(c) && c.owner.activeInHierarchy) Messages.Call(c, "OnEnable", null, false);
        }

        internal static void ActivationChanged(List<GameObject> subtree, List<bool> before) {
            for (int i = 0; i < subtree.Count; i++) {
                GameObject go = subtree[i];
                bool now = go.activeInHierarchy;
                if (now == before[i] || go.isAsset) continue;
                foreach (Component c in go.components.ToList()) {
                    if (!c.awoken) {
                        if (now) Added(c);
                    } else if (c is Behaviour && ((Behaviour) c).isEnabled) {
                        Messages.Call(c, now ? "OnEnable" : "OnDisable", null, false);
                    }
                    if (!now && c is MonoBehaviour) ((MonoBehaviour) c).StopAllCoroutines();
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay) {
            toDestroy.Add((obj, Time.time + delay));
        }

        internal static AsyncOperation RequestLoad(string name, bool additive) {
            AsyncOperation op = new AsyncOperation();
            loads.Add((name, additive, op));
            return op;
        }

        /// Loads a scene at once, as the player does for the first scene.
        public static void LoadNow(string name, bool additive) {
            Action build = SceneBuilder == null ? null : SceneBuilder(name);
            if (build == null) {
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            if (!additive) {
                foreach (GameObject root in Roots) {
                    if (!root.keptOnLoad) DestroyNow(root);
                }
                loaded.Clear();
            }
            BeginDefer();
            build();
            EndDefer();
            loaded.Add(name);
            Application.loadedLevelName = additive ? Application.loadedLevelName : name;
            if (!additive) {
                // Every behaviour gets 0 as the level index here, while Unity passes the loaded
                // scene's index in the build settings.
                foreach (Component c in AllBehaviours()) Messages.Call(c, "OnLevelWasLoaded", 0, true);
            }
        }

        private static List<MonoBehaviour> AllBehaviours() {
            return World.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(c => Object.Alive(c)).ToList();
        }

        /// Closes the game: every object is destroyed (OnDisable, OnDestroy), nothing is left pending.
        public static void Shutdown() {
            foreach (GameObject root in Roots.Reverse()) DestroyNow(root);
            toDestroy.Clear();
            loads.Clear();
            loaded.Clear();
            QuitRequested = false;
            Random.Restart();
        }

        /// One frame of the player's loop, FrameTime seconds of real time.
        public static void Frame() {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += FrameTime;
            Time.frameCount++;

            foreach (MonoBehaviour b in AllBehaviours()) {
                if (!b.started && b.awoken && b.isEnabled && Object.Alive(b) && b.owner.activeInHierarchy) {
                    b.started = true;
                    Messages.Call(b, "Start", null, false);
                }
            }
            foreach (MonoBehaviour b in AllBehaviours()) {
                if (b.started && b.isEnabled && Object.Alive(b) && b.owner.activeInHierarchy) Messages.Call(b, "Update", null, false);
            }
            // Trigger messages are sent after Update here; in Unity they come from the physics
            // step, which runs before Update.
            Triggers();
            foreach (MonoBehaviour b in AllBehaviours()) {
                foreach (Coroutine co in b.coroutines.ToList()) co.Step();
            }
            foreach (MonoBehaviour b in AllBehaviours()) {
                if (b.started && b.isEnabled && Object.Alive(b) && b.owner.activeInHierarchy) Messages.Call(b, "LateUpdate", null, false);
            }
            foreach ((Object obj, float at) d in toDestroy.Where(d => d.at <= Time.time).ToList()) {
                toDestroy.Remove(d);
                DestroyNow(d.obj);
            }
            foreach ((string name, bool additive, AsyncOperation op) load in loads.ToList()) {
                loads.Remove(load);
                LoadNow(load.name, load.additive);
                load.op.isDone = true;
                load.op.progress = 1f;
            }
        }

        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// Overlapping box colliders, one of them a trigger: OnTriggerEnter the first frame, then OnTriggerStay.
        private static void Triggers() {
            // Only box colliders are checked and neither needs a rigidbody, and OnTriggerExit is
            // never sent when a pair stops touching; Unity needs a rigidbody on one of the two and
            // sends OnTriggerExit.
            BoxCollider[] boxes = Object.FindObjectsOfType<BoxCollider>().Where(b => b.enabled).ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Length; i++) {
                for (int j = i + 1; j < boxes.Length; j++) {
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].gameObject != boxes[j].gameObject && Overlap(boxes[i], boxes[j])) now.Add((boxes[i], boxes[j]));
                }
            }
            foreach ((Collider a, Collider b) pair in now) {
                string message = touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
                pair.a.gameObject.SendMessage(message, pair.b, SendMessageOptions.DontRequireReceiver);
                pair.b.gameObject.SendMessage(message, pair.a, SendMessageOptions.DontRequireReceiver);
            }
            touching = now;
        }

        private static bool Overlap(BoxCollider a, BoxCollider b) {
            Vector3 ca = a.transform.TransformPoint(a.center), cb = b.transform.TransformPoint(b.center);
            // Boxes are compared as axis-aligned, so rotation is ignored, while Unity's box
            // colliders turn with their transform.
            Vector3 ha = Vector3.Scale(a.size, a.transform.lossyScale) * 0.5f, hb = Vector3.Scale(b.size, b.transform.lossyScale) * 0.5f;
            return Mathf.Abs(ca.x - cb.x) <= ha.x + hb.x && Mathf.Abs(ca.y - cb.y) <= ha.y + hb.y && Mathf.Abs(ca.z - cb.z) <= ha.z + hb.z;
        }

        internal static void DestroyNow(Object obj) {
            if (!Object.Alive(obj)) return;
            GameObject go = obj as GameObject;
            if (go != null) {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToList()) Teardown(c);
                go.destroyed = true;
                World.Remove(go);
                if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
                return;
            }
            // Destroying a Transform silently does nothing here; Unity also refuses it, but it
            // logs an error.
            if (obj is Transform) return;
            Teardown((Component) obj);
            ((Component) obj).owner.components.Remove((Component) obj);
        }

        private static void Teardown(Component comp) {
            if (comp.awoken && comp is Behaviour && ((Behaviour) comp).isEnabled && comp.owner.activeInHierarchy) Messages.Call(comp, "OnDisable", null, false);
            if (comp.awoken) Messages.Call(comp, "OnDestroy", null, false);
            if (comp is MonoBehaviour) ((MonoBehaviour) comp).StopAllCoroutines();
            comp.destroyed = true;
        }
    }

    public class YieldInstruction {}

    public sealed class WaitForSeconds : YieldInstruction {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction {
        private readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        private object waitingFor;
        private float resumeAt;
        private int yieldFrame;
        private bool begun;
        internal bool finished;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Stop() {
            finished = true;
            owner.coroutines.Remove(this);
        }

        private bool Ready() {
            if (Time.frameCount <= yieldFrame) return false;
            if (waitingFor is WaitForSeconds) return Time.time >= resumeAt;
            if (waitingFor is AsyncOperation) return ((AsyncOperation) waitingFor).isDone;
            if (waitingFor is Coroutine) return ((Coroutine) waitingFor).finished;
            if (waitingFor is WWW) return ((WWW) waitingFor).isDone;
            return true;
        }

        internal void Step() {
            if (finished || begun && !Ready()) return;
            begun = true;
            bool more;
            try {
                more = routine.MoveNext();
            } catch (Exception e) {
                Debug.LogException(e);
                more = false;
            }
            if (!more) {
                Stop();
                return;
            }
            waitingFor = routine.Current;
            yieldFrame = Time.frameCount;
            if (waitingFor is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds) waitingFor).seconds;
        }
    }
}
