// Stand-in for Unity 4's legacy Animation (clips with lengths, states with speed, Play, CrossFade,
// Stop, isPlaying until a clip's length has passed, Loop never ends), Animator parameters and AnimationCurve.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public class AnimationClip : Object {
        public float length = 1f;
    }

    public class AnimationState {
        public string name;
        public float speed = 1f;
        public bool enabled = true;
        public float length = 1f;
    }

    public class Animation : Behaviour {
        public AnimationClip clip;
        public WrapMode wrapMode;
        public List<AnimationClip> clips = new List<AnimationClip>();
        private readonly List<AnimationState> states = new List<AnimationState>();
        private AnimationState playing;
        private WrapMode playingMode;
        private float startedAt;

        public AnimationState this[string name] {
            get {
                AnimationState state = states.FirstOrDefault(s => s.name == name);
                AnimationClip c = clips.Concat(new[] { clip }).FirstOrDefault(k => k != null && k.name == name);
                if (state == null && c != null) {
                    state = new AnimationState { name = name, length = c.length };
                    states.Add(state);
                }
                return state;
            }
        }

        public bool isPlaying {
            get {
                if (playing == null) return false;
                if (playingMode == WrapMode.Loop || playingMode == WrapMode.PingPong || playingMode == WrapMode.ClampForever) return true;
                return (Time.time - startedAt) * Mathf.Abs(playing.speed) < playing.length;
            }
        }

        public bool IsPlaying(string name) {
            return isPlaying && playing.name == name;
        }

        public bool Play() {
            return clip != null && Play(clip.name);
        }

        public bool Play(string name) {
            AnimationState state = this[name];
            if (state == null) return false;
            playing = state;
            playingMode = wrapMode;
            startedAt = Time.time;
            return true;
        }

        /// <summary>
        /// Both CrossFade overloads switch at once, as Play does; Unity fades the clip in and the
        /// others out over fadeLength, 0.3 seconds by default.
        /// </summary>
        public void CrossFade(string name) {
            Play(name);
        }

        public void CrossFade(string name, float fadeLength) {
            Play(name);
        }

        public void Stop() {
            playing = null;
        }
    }

    public class Animator : Behaviour {
        private readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        private readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();

        public static int StringToHash(string name) {
            int h = 0;
            foreach (char c in name) h = h * 31 + c;
            return h;
        }

        public void SetFloat(int id, float value) { floats[id] = value; }
        public void SetBool(int id, bool value) { bools[id] = value; }
        /// <summary>
        /// The trigger stays set here; in Unity it resets when a transition uses it.
        /// </summary>
        public void SetTrigger(int id) { bools[id] = true; }
    }

    /// A straight line through its keys; no keys evaluates to t.
    public class AnimationCurve {
        public Keyframe[] keys = new Keyframe[0];

        public float Evaluate(float t) {
            if (keys.Length == 0) return t;
            if (t <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++) {
                if (t <= keys[i].time) {
                    float f = (t - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
                    return Mathf.Lerp(keys[i - 1].value, keys[i].value, f);
                }
            }
            return keys[keys.Length - 1].value;
        }
    }

    public struct Keyframe {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }
}
