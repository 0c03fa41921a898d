// Stand-in for what Unity 4 draws or plays (renderers, materials, textures, GUITexture, GUIText,
// lights, particles, audio sources, cameras, colliders, gizmos, WWW): property holders, nothing drawn.
// Cameras share one fixed projection: viewport = (x / 20 + 0.5, y / 20 + 0.5, z).
using System.IO;

namespace UnityEngine {

    public class Texture : Object {}
    public class Texture2D : Texture {}

    public class Material : Object {
        public Color color = Color.white;
        public Texture mainTexture;
    }

    public class Renderer : Component {
        public bool enabled = true;
        public Material material = new Material();
        public Material sharedMaterial;
        public Material[] materials = new Material[0];
    }

    public class MeshRenderer : Renderer {}
    public class SkinnedMeshRenderer : Renderer {}

    public class GUIElement : Behaviour {}

    public class GUILayer : Behaviour {}

    public class GUITexture : GUIElement {
        public Color color = Color.white;
        public Texture texture;
        public Rect pixelInset;
    }

    public class GUIText : GUIElement {
        public string text = "";
        public Color color = Color.white;
    }

    public class Light : Behaviour {
        public Color color = Color.white;
        public float intensity = 1f;
    }

    public class ParticleSystem : Component {
        private bool playing = true;
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
        public bool IsAlive() { return playing; }
    }

    public class ParticleEmitter : Component {
        public bool emit = true;
    }

    public class AudioClip : Object {}

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public enum CameraClearFlags { Skybox = 1, Color = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour {
        public float depth;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public int cullingMask = -1;

        public static Camera main {
            get {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 p) { return new Vector3(p.x / 20f + 0.5f, p.y / 20f + 0.5f, p.z); }
        public Vector3 ViewportToWorldPoint(Vector3 v) { return new Vector3((v.x - 0.5f) * 20f, (v.y - 0.5f) * 20f, v.z); }
        public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 v = WorldToViewportPoint(p); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
        public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }

        public Ray ScreenPointToRay(Vector3 s) {
            Vector3 origin = ScreenToWorldPoint(s);
            return new Ray(new Vector3(origin.x, 1000f, origin.y), -Vector3.up);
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
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics {
        /// Nothing in the stand-in has a shape: a ray hits nothing.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) {
            hit = new RaycastHit();
            return false;
        }

        public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) {
            return Raycast(ray.origin, ray.direction, out hit, distance);
        }
    }

    public static class Gizmos {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) {}
        public static void DrawLine(Vector3 from, Vector3 to) {}
    }

    /// Reads a local file (file:// URL or path) at once.
    public class WWW {
        public readonly byte[] bytes;
        public bool isDone { get { return true; } }
        public Texture2D texture { get { return new Texture2D(); } }

        public WWW(string url) {
            string path = url.StartsWith("file://") ? url.Substring(7) : url;
            bytes = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
        }
    }
}
