// Stand-in for what Unity 4 draws or plays (renderers, materials, textures, GUITexture, GUIText,
// lights, particles, audio sources, cameras, colliders, gizmos, WWW): property holders, nothing drawn.
// Cameras share one fixed projection, looking down on the ground: viewport = (x / 20 + 0.5, z / 20 + 0.5, y).
using System.IO;

namespace UnityEngine {

    public class Texture : Object {}
    public class Texture2D : Texture {}

    public class Material : Object {
        public Texture mainTexture;
    }

    public class Renderer : Component {
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer {}
    public class SkinnedMeshRenderer : Renderer {}

    public class GUIElement : Behaviour {}

    public class GUILayer : Behaviour {}

    public class GUITexture : GUIElement {
        public Color color = Color.white;
        public Rect pixelInset;
    }

    public class GUIText : GUIElement {
        public string text = "";
    }

    public class Light : Behaviour {
        public float intensity = 1f;
    }

    /// Plays for duration seconds from its object's activation or Play, unless it loops.
    public class ParticleSystem : Component {
        public float duration = 5f;
        public bool loop;
        private float playedAt = float.MinValue;
        public void Play() { playedAt = Time.time; }
        public bool IsAlive() { return loop || Time.time - playedAt < duration; }
    }

    public class ParticleEmitter : Component {
        public bool emit = true;
    }

    public class AudioSource : Behaviour {}

    public enum CameraClearFlags { Skybox = 1, Color = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour {
        public float depth;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public int cullingMask = -1;

        public static Camera main {
            get {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                // No enabled check is made on the Camera here, while Unity's Camera.main returns
                // the first enabled camera tagged MainCamera.
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 p) { return new Vector3(p.x / 20f + 0.5f, p.z / 20f + 0.5f, p.y); }
        public Vector3 ViewportToWorldPoint(Vector3 v) { return new Vector3((v.x - 0.5f) * 20f, v.z, (v.y - 0.5f) * 20f); }
        public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 v = WorldToViewportPoint(p); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
        public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }

        public Ray ScreenPointToRay(Vector3 s) {
            return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 50f)), -Vector3.up);
        }
    }

    public class Collider : Component {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider {
        public Vector3 size = Vector3.one;
        public Vector3 center;
    }

    public struct Ray {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit {
        public Vector3 point;
        public Collider collider;
    }

    /// Rays hit the enabled box colliders of active objects, as axis-aligned boxes.
    public static class Physics {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) {
            return Raycast(new Ray(origin, direction), out hit, distance, -1);
        }

        public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) {
            hit = new RaycastHit();
            float nearest = distance;
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>()) {
                if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
                Vector3 half = Vector3.Scale(box.size, box.transform.lossyScale) * 0.5f, c = box.transform.TransformPoint(box.center);
                // Because enter starts at 0, a ray whose origin lies inside a box hits it at the
                // origin itself; Unity's raycasts do not detect a collider the ray starts inside.
                float enter = 0f, exit = nearest;
                for (int i = 0; i < 3 && enter <= exit; i++) {
                    float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z, d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
                    float lo = (i == 0 ? c.x - half.x : i == 1 ? c.y - half.y : c.z - half.z), hi = lo + 2f * (i == 0 ? half.x : i == 1 ? half.y : half.z);
                    if (Mathf.Abs(d) < 1e-6f) { if (o < lo || o > hi) enter = float.MaxValue; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    enter = Mathf.Max(enter, Mathf.Min(t1, t2));
                    exit = Mathf.Min(exit, Mathf.Max(t1, t2));
                }
                if (enter <= exit && enter < nearest) {
                    nearest = enter;
                    hit.collider = box;
                    hit.point = ray.origin + ray.direction * enter;
                }
            }
            return hit.collider != null;
        }
    }

    public static class Gizmos {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) {}
        public static void DrawLine(Vector3 from, Vector3 to) {}
    }

    /// Reads a local file (file:// URL or path) at once.
    public class WWW {
        private readonly string path;
        public bool isDone { get { return true; } }
        public Texture2D texture { get { return new Texture2D { name = Path.GetFileName(path) }; } }

        public WWW(string url) {
            path = url.StartsWith("file://") ? url.Substring(7) : url;
        }

        public void Dispose() {}
    }
}
