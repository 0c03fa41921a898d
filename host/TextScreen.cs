// The host's "screen": the loaded scenes, then each active object, indented under its parent, with
// what a player would read off it (label or screen text, sprite and its tint, skin, texture, slider value, checkbox state, input text).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class TextScreen {
    public static void Show() {
        Console.WriteLine("scenes: " + string.Join(", ", Engine.LoadedScenes));
        foreach (GameObject root in Engine.Roots.Where(r => r.activeSelf)) Show(root.transform, 0, true);
    }

    /// A switched-off UIPanel draws none of the widgets under it.
    private static void Show(Transform t, int depth, bool drawn) {
        UIPanel panel = t.GetComponent<UIPanel>();
        drawn &= panel == null || panel.enabled;
        Console.WriteLine(new string(' ', depth * 2) + t.name + (drawn ? Describe(t.gameObject) : ""));
        foreach (Transform child in t) {
            if (child.gameObject.activeSelf) Show(child, depth + 1, drawn);
        }
    }

    public static string Describe(GameObject go) {
        List<string> parts = new List<string>();
        foreach (UILabel l in go.GetComponents<UILabel>()) if (l.enabled) parts.Add("label \"" + l.text.Replace("\n", "\\n") + "\"");
        foreach (GUIText g in go.GetComponents<GUIText>()) if (g.enabled) parts.Add("text \"" + g.text.Replace("\n", "\\n") + "\"");
        foreach (UISprite s in go.GetComponents<UISprite>()) if (s.enabled) parts.Add("sprite " + s.spriteName + (s.color.Equals(Color.white) ? "" : " " + s.color));
        foreach (SkinnedMeshRenderer r in go.GetComponents<SkinnedMeshRenderer>()) parts.Add("skin " + r.material.name);
        foreach (MeshRenderer r in go.GetComponents<MeshRenderer>()) if (r.material.mainTexture != null) parts.Add("texture " + r.material.mainTexture.name);
        foreach (UISlider s in go.GetComponents<UISlider>()) parts.Add("slider " + s.sliderValue.ToString("0.##"));
        foreach (UICheckbox c in go.GetComponents<UICheckbox>()) parts.Add("checkbox " + (c.isChecked ? "on" : "off"));
        foreach (UIInput i in go.GetComponents<UIInput>()) parts.Add("input \"" + i.text + "\"");
        foreach (UIButton b in go.GetComponents<UIButton>()) if (!b.isEnabled) parts.Add("disabled");
        return parts.Count == 0 ? "" : "  [" + string.Join(", ", parts) + "]";
    }
}
