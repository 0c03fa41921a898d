using System;
using System.IO;
using System.Reflection;
using UnityEngine;

/// Starts the game as the host does, in a fresh world with its own GAME_DATA_DIR, and runs the
/// player's commands through the host, returning what they printed.
public static class TestGame {
    public static string DataDir { get; private set; }

    public static void Start(string scene) {
        // Each fresh start gets its own empty directory, so no saved data carries over between
        // tests.
        Start(scene, Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
    }

    /// Starts again with the data a previous run left in dataDir (a second run of the game).
    public static void Start(string scene, string dataDir) {
        Engine.Shutdown();
        // what a new process starts without: the spawned-once flag, and gesture handlers left by destroyed objects
        typeof(ImmortalSpawner).GetField("immortalsSpawned", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        foreach (FieldInfo f in typeof(FingerGestures).GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static)) {
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
        }
        // Both are set before Program.Start, so the game starts on this directory.
        DataDir = dataDir;
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
        Program.Start(scene);
    }

    public static string Run(params string[] commands) {
        // Console.Out is restored in finally even if a command throws. Otherwise later output
        // would go to this writer.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try {
            foreach (string command in commands) Program.Run(command);
        } finally {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// Unlike Shown, this expects the path to exist.
    /// </summary>
    public static T Find<T>(string path) where T : Component {
        return PlayerInput.Find(path).GetComponent<T>();
    }
}
