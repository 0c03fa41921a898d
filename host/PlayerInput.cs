// The host's input: what the player does to the objects on the screen, found by path
// ("Root/Child/Name", or the end of such a path; "PATH#2" is the second object at PATH, in screen order).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class PlayerInput {
    public static GameObject Find(string path) {
        int at = path.LastIndexOf('#'), n;
        if (at < 0 || !int.TryParse(path.Substring(at + 1), out n)) n = 1;
        else path = path.Substring(0, at);
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject root in Engine.Roots) Find(root.transform, "", path, found);
        return n >= 1 && n <= found.Count ? found[n - 1] : null;
    }

    private static void Find(Transform t, string prefix, string path, List<GameObject> found) {
        if (!t.gameObject.activeSelf) return;
        string full = prefix + t.name;
        if (full == path || full.EndsWith("/" + path)) found.Add(t.gameObject);
        foreach (Transform child in t) Find(child, full + "/", path, found);
    }

    private static GameObject Target(string path) {
        GameObject go = Find(path);
        if (go == null) Console.WriteLine("nothing on the screen at " + path);
        return go;
    }

    /// Uses the widget of type T at path, if the screen shows one there.
    public static void Use<T>(string path, Action<T> use) where T : Component {
        GameObject go = Target(path);
        T widget = go == null ? null : go.GetComponent<T>();
        if (widget != null) use(widget);
        else if (go != null) Console.WriteLine("no " + typeof(T).Name + " at " + path);
    }

    /// The object at path, if its collider (when it has one) takes touches.
    private static GameObject Reachable(string path) {
        GameObject go = Target(path);
        Collider c = go == null ? null : go.GetComponent<Collider>();
        if (c == null || c.enabled) return go;
        Console.WriteLine("disabled: " + path);
        return null;
    }

    /// An NGUI click: OnPress(true), OnPress(false), OnClick; a switched-off collider takes no clicks.
    public static void Click(string path) {
        GameObject go = Reachable(path);
        if (go == null) return;
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    /// A finger held on an object: the Toolbox's long press ("OnLongPress"); the next tap lifts it.
    public static void Hold(string path) {
        GameObject go = Reachable(path);
        if (go != null) go.SendMessage("OnLongPress", SendMessageOptions.DontRequireReceiver);
    }

    private static GameObject hovered;

    /// The mouse moved onto an object: OnMouseExit for the one it left, OnMouseEnter for this one.
    public static void Hover(string path) {
        GameObject go = Reachable(path);
        if (hovered != null && hovered != go) hovered.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
        hovered = go;
        if (go != null) go.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
    }

    /// A tap in the world: the object's TBTap, then FingerGestures' tap at its screen point.
    public static void Tap(string path) {
        GameObject go = Reachable(path);
        if (go == null) return;
        Camera cam = Camera.main ?? UnityEngine.Object.FindObjectOfType<Camera>();
        Vector2 point = cam == null ? Vector2.zero : (Vector2) cam.WorldToScreenPoint(go.transform.position);
        if (!FingerGestures.Accepts(point)) return;
        foreach (TBTap tb in go.GetComponents<TBTap>()) tb.RaiseTap();
        FingerGestures.Tap(point);
    }
}
