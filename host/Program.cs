// The start: does what the Unity player does. Loads the first scene ("Intro", or the one named on the
// command line), then reads the player's commands from standard input, one a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
    public static int Main(string[] args) {
        // Both the default and the current culture are set to invariant. float.Parse in "wait" and
        // "slide" then reads "0.5" with a dot on any system locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // With no arguments the game starts at "Intro". A first argument such as "lvl3" goes
        // through Scenes.StartScene, which notes the level and returns "LoadingLevel".
        Start(args.Length > 0 ? args[0] : "Intro");
        string line;
        // The loop stops on end of input, when the game has requested quit, or when Run returns
        // false. Each of these reaches the "quit" line and Shutdown.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
            line = line.Trim();
            // Blank lines and lines starting with "#" are skipped without being echoed.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            if (!Run(line)) break;
        }
        Console.WriteLine("quit");
        Engine.Shutdown();
        return 0;
    }

    /// Starts the game at a scene, as the player does with the first one.
    public static void Start(string scene) {
        // The builder is set before the first load, so the starting scene is built by Scenes.Build
        // too.
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadNow(Scenes.StartScene(scene), false);
    }

    /// Does one command; false when the game is closed.
    public static bool Run(string line) {
        // The line splits into at most three words: command, path, and the remainder kept whole.
        // For "type Name hello world", words[2] is "hello world". The line was already trimmed and
        // is non-empty, so words[0] exists.
        string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0]) {
            case "quit":
                return false;
            case "wait":
                // Seconds become a rounded frame count. With a frame time of 0.02, "wait 0.5" runs
                // 25 frames. Stepping stops early if the game requests quit.
                int frames = (int) Math.Round(float.Parse(arg) / Engine.FrameTime);
                for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Frame();
                break;
            case "show":
                TextScreen.Show();
                break;
            case "click":
                PlayerInput.Click(arg);
                break;
            case "tap":
                PlayerInput.Tap(arg);
                break;
            case "hold":
                PlayerInput.Hold(arg);
                break;
            case "hover":
                PlayerInput.Hover(arg);
                break;
            case "swipe":
            case "swipe2":
                // The direction is matched without regard to case, so "swipe up" works. The second
                // argument is true only for "swipe2".
                FingerGestures.Swipe((FingerGestures.SwipeDirection) Enum.Parse(typeof(FingerGestures.SwipeDirection), arg, true), words[0] == "swipe2");
                break;
            case "type":
                // Without a third word, the input's text is set to an empty string.
                PlayerInput.Use<UIInput>(arg, input => input.text = words.Length > 2 ? words[2] : "");
                break;
            case "slide":
                if (words.Length < 3) Console.WriteLine("slide PATH V: no value");
                else PlayerInput.Use<UISlider>(arg, slider => slider.sliderValue = float.Parse(words[2]));
                break;
            case "check":
                if (words.Length < 3) Console.WriteLine("check PATH on|off: no state");
                else PlayerInput.Use<UICheckbox>(arg, box => box.isChecked = words[2] == "on");
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
        // The result is false when a command made the game request quit, which ends the loop in
        // Main.
        return !Engine.QuitRequested;
    }
}
