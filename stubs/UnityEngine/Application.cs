// Stand-in for UnityEngine.Application, Time, Debug, PlayerPrefs, Screen, Input and the attributes
// scripts carry (Unity 4). Scene loads go to Engine; PlayerPrefs live in a file under persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        internal static LogCallback logCallback;

        public static string loadedLevelName { get; internal set; }
        /// <summary>
        /// These are fixed here: isPlaying is always true and isEditor always false, where Unity
        /// reports whether the game runs in play mode and in the editor.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

        public static string persistentDataPath {
            get {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".timemanagement-game");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static void LoadLevel(string name) { Engine.RequestLoad(name, false); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoad(name, false); }
        public static void LoadLevelAdditive(string name) { Engine.RequestLoad(name, true); }
        public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Engine.RequestLoad(name, true); }

        public static void Quit() { Engine.QuitRequested = true; }

        public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }
    }

    public static class Time {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Debug {
        private static void Write(string kind, object message, LogType type) {
            Console.WriteLine(kind + message);
            if (Application.logCallback != null) Application.logCallback(message + "", "", type);
        }

        public static void Log(object message) { Write("", message, LogType.Log); }
        public static void LogWarning(object message) { Write("warning: ", message, LogType.Warning); }
        public static void LogError(object message) { Write("error: ", message, LogType.Error); }
        public static void LogException(Exception e) { Write("exception: ", e, LogType.Exception); }
    }

    /// Keys and values kept in a file under persistentDataPath, written at each change.
    public static class PlayerPrefs {
        private static Dictionary<string, string> values;
        private static string loadedFrom;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        private static Dictionary<string, string> Values {
            get {
                if (values == null || loadedFrom != FilePath) {
                    loadedFrom = FilePath;
                    values = File.Exists(loadedFrom)
                        ? File.ReadAllLines(loadedFrom).Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        /// <summary>
        /// Unity keeps PlayerPrefs changes in memory and writes them only on Save or on quit.
        /// </summary>
        private static void Set(string key, string value) {
            Values[key] = value;
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return HasKey(key) ? int.Parse(Values[key]) : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return HasKey(key) ? float.Parse(Values[key], System.Globalization.CultureInfo.InvariantCulture) : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
    }

    public struct Resolution {
        public int width;
        public int height;
    }

    public static class Screen {
        public static int width { get; private set; } = 1024;
        public static int height { get; private set; } = 768;
        public static bool fullScreen { get; private set; } = true;
        /// <summary>
        /// A fixed 1920 by 1080 here; in Unity this is the display's actual resolution.
        /// </summary>
        public static Resolution currentResolution { get { return new Resolution { width = 1920, height = 1080 }; } }
        public static Resolution[] resolutions { get { return new[] { new Resolution { width = 1024, height = 768 }, currentResolution }; } }

        /// <summary>
        /// Applied at once here; Unity applies SetResolution at the end of the current frame.
        /// </summary>
        public static void SetResolution(int w, int h, bool full) {
            width = w;
            height = h;
            fullScreen = full;
        }
    }

    /// No devices: nothing is ever pressed.
    public static class Input {
        public static bool GetKeyDown(string name) { return false; }
        public static bool GetButtonDown(string name) { return false; }
        public static bool GetButtonUp(string name) { return false; }
    }

    /// The project's layer names: Unity's built-in ones, then each new name takes the next user layer.
    public static class LayerMask {
        private static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        /// <summary>
        /// An unknown name is added and gets the next index here; Unity's NameToLayer returns -1
        /// for a name that is not defined.
        /// </summary>
        public static int NameToLayer(string name) {
            if (!names.Contains(name)) names.Add(name);
            return names.IndexOf(name);
        }
    }

    public sealed class SerializeField : Attribute {}
    public sealed class HideInInspector : Attribute {}
    public sealed class ExecuteInEditMode : Attribute {}

    public sealed class AddComponentMenu : Attribute {
        public AddComponentMenu(string menuName) {}
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
