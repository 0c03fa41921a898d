// The scenes the host builds, by name: the objects the game's code expects in each, with the
// widgets their fields point at and the buttons wired to their handlers (no art, no layout).
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes {
    private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> {
        { "Splash", Splash },
        { "Intro", Intro },
        { "LoadingMM", LoadingMM },
        { "Book", Book },
        { "MM", MM },
        { "LoadingMap", () => Loading("LoadingMap", "Map") },
        { "Map", Map },
        { "Salon", Salon },
        { "LoadingLevel", LoadingLevel },
        { "MasterLevel", MasterLevel },
        { "config_A", ConfigA },
        { "lvl1", Lvl1 },
        { "lvl2", Lvl2 },
        { "lvl3", Lvl3 },
        { "lvl4", Lvl4 },
        { "lvl5", Lvl5 },
        { "lvl6", Lvl6 },
        { "guiScene", GuiScene },
        { "Outro", Outro },
    };

    static Scenes() {
        // the map's levels past 6 are played on lvl1's layout
        for (int i = 7; i <= MapLevelCount; i++) {
            string name = "lvl" + i;
            builders.Add(name, () => LevelOne(name));
        }
    }

    /// A level is started as the map starts it: the level to load is noted, then "LoadingLevel" loads.
    public static string StartScene(string name) {
        if (!name.StartsWith("lvl")) return name;
        MapLoadingLevelInfo info = Add<MapLoadingLevelInfo>(Obj("MapLoadingLevelInfo"));
        info.LevelToLoad = name;
        info.CurrentlyPlayingLevelIndex = int.Parse(name.Substring(3));
        return "LoadingLevel";
    }

    public static Action Build(string name) {
        Action build;
        if (!builders.TryGetValue(name, out build)) return null;
        return () => {
            // every scene can be started on its own: the first one spawns the immortal objects
            Add<ImmortalSpawner>(Obj("ImmortalSpawner")).immortalsPrefab = ImmortalsPrefab;
            build();
        };
    }

    // --- building blocks

    public static GameObject Obj(string name, GameObject parent = null) {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component {
        return go.AddComponent<T>();
    }

    /// A prefab: an asset, not in the scene, copied by Instantiate and the pools.
    public static GameObject Prefab(string name, Action<GameObject> build) {
        bool asset = Engine.AssetMode;
        Engine.AssetMode = true;
        try {
            GameObject go = new GameObject(name);
            build(go);
            return go;
        } finally {
            Engine.AssetMode = asset;
        }
    }

    public static UILabel Label(GameObject parent, string name, string text) {
        UILabel label = Add<UILabel>(Obj(name, parent));
        label.text = text;
        return label;
    }

    /// An NGUI button: a collider takes the click, UIButtonMessage calls the handler on target.
    public static UIButton Button(GameObject parent, string name, GameObject target, string function) {
        return Button<UIButton>(parent, name, target, function);
    }

    public static T Button<T>(GameObject parent, string name, GameObject target, string function) where T : UIButton {
        GameObject go = Obj(name, parent);
        Add<BoxCollider>(go);
        UIButtonMessage message = Add<UIButtonMessage>(go);
        message.target = target;
        message.functionName = function;
        return Add<T>(go);
    }

    public static UISlider Slider(GameObject parent, string name, GameObject receiver, string function) {
        UISlider slider = Add<UISlider>(Obj(name, parent));
        slider.eventReceiver = receiver;
        slider.functionName = function;
        return slider;
    }

    public static UICheckbox Checkbox(GameObject parent, string name, GameObject receiver, string function) {
        UICheckbox box = Add<UICheckbox>(Obj(name, parent));
        box.eventReceiver = receiver;
        box.functionName = function;
        return box;
    }
}
