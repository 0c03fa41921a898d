// Stand-in for NGUI 2.x: labels, sprites, sliders and checkboxes that tell their eventReceiver,
// inputs, buttons, a grid that lays children out in rows, panels, tweens, NGUITools, and
// UIButtonMessage, the component that wires a click to a handler on another object.
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour {
    public Color color = Color.white;
}

public class UILabel : UIWidget {
    public string text = "";
}

public class UISprite : UIWidget {
    public string spriteName = "";
}

public class UISlider : MonoBehaviour {
    public GameObject eventReceiver;
    public string functionName = "OnSliderChange";
    private float rawValue = 1f;

    public float sliderValue {
        get { return rawValue; }
        set {
            float v = Mathf.Clamp01(value);
            if (v == rawValue) return;
            rawValue = v;
            if (eventReceiver != null && !string.IsNullOrEmpty(functionName)) eventReceiver.SendMessage(functionName, v, SendMessageOptions.DontRequireReceiver);
        }
    }
}

public class UICheckbox : MonoBehaviour {
    public GameObject eventReceiver;
    public string functionName = "OnActivate";
    private bool isOn = true;

    public bool isChecked {
        get { return isOn; }
        set {
            if (value == isOn) return;
            isOn = value;
            if (eventReceiver != null && !string.IsNullOrEmpty(functionName)) eventReceiver.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
        }
    }
}

public class UIInput : MonoBehaviour {
    public UILabel label;
    public bool selected;
    private string typed = "";

    public string text {
        get { return typed; }
        set {
            typed = value ?? "";
            if (label != null) label.text = typed;
        }
    }
}

/// Clicks reach a disabled button no more: its collider is switched off, as NGUI does.
public class UIButton : MonoBehaviour {
    /// <summary>
    /// With no collider, this stub reports the button as enabled, where NGUI reports it disabled.
    /// Here the setter only toggles the collider; NGUI also updates the button's tint.
    /// </summary>
    public bool isEnabled {
        get { Collider c = GetComponent<Collider>(); return c == null || c.enabled; }
        set { Collider c = GetComponent<Collider>(); if (c != null) c.enabled = value; }
    }
}

public class UIImageButton : UIButton {}

/// Sends functionName to target (or its own object) when clicked.
public class UIButtonMessage : MonoBehaviour {
    public GameObject target;
    public string functionName;

    private void OnClick() {
        (target ?? gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

public class UIGrid : MonoBehaviour {
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    public void Reposition() {
        int i = 0;
        foreach (Transform child in transform) {
            if (!child.gameObject.activeSelf) continue;
            int x = maxPerLine > 0 ? i % maxPerLine : i, y = maxPerLine > 0 ? i / maxPerLine : 0;
            child.localPosition = new Vector3(cellWidth * x, -cellHeight * y, 0f);
            i++;
        }
    }
}

/// <summary>
/// The body is empty in this stub, unlike NGUI, where UIPanel draws and clips the widgets under it.
/// </summary>
public class UIPanel : MonoBehaviour {}

public class UIDraggablePanel : MonoBehaviour {}

/// Moves its value from start to end over duration seconds of game time, then calls onFinished.
public abstract class UITweener : MonoBehaviour {
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
    public delegate void OnFinished(UITweener tween);

    public Method method = Method.Linear;
    public float duration = 1f;
    public OnFinished onFinished;
    private float factor;

    protected abstract void OnUpdate(float f);

    protected void Restart(float newDuration) {
        duration = newDuration;
        factor = 0f;
        enabled = true;
    }

    private void Update() {
        factor = duration > 0f ? Mathf.Clamp01(factor + Time.deltaTime / duration) : 1f;
        // Only EaseInOut is curved in this stub; EaseIn and EaseOut run linear, whereas NGUI
        // curves them as well.
        OnUpdate(method == Method.EaseInOut ? factor * factor * (3f - 2f * factor) : factor);
        if (factor >= 1f) {
            enabled = false;
            if (onFinished != null) onFinished(this);
        }
    }

    protected static T Get<T>(GameObject go) where T : UITweener {
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }
}

public class TweenRotation : UITweener {
    public Quaternion from, to;

    protected override void OnUpdate(float f) {
        transform.localRotation = Quaternion.Slerp(from, to, f);
    }

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot) {
        TweenRotation t = Get<TweenRotation>(go);
        t.from = go.transform.localRotation;
        t.to = rot;
        t.Restart(duration);
        return t;
    }
}

public class TweenColor : UITweener {
    public Color from, to;

    protected override void OnUpdate(float f) {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null) w.color = new Color(from.r + (to.r - from.r) * f, from.g + (to.g - from.g) * f, from.b + (to.b - from.b) * f, from.a + (to.a - from.a) * f);
    }

    public static TweenColor Begin(GameObject go, float duration, Color color) {
        TweenColor t = Get<TweenColor>(go);
        UIWidget w = go.GetComponent<UIWidget>();
        t.from = w != null ? w.color : color;
        t.to = color;
        t.Restart(duration);
        return t;
    }
}

public static class NGUITools {
    public static float soundVolume {
        get { return PlayerPrefs.GetFloat("Sound", 1f); }
        set { PlayerPrefs.SetFloat("Sound", value); }
    }

    public static Camera FindCameraForLayer(int layer) {
        return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => (c.cullingMask & (1 << layer)) != 0);
    }
}
