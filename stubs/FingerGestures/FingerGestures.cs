// Stand-in for FingerGestures 2.0/2.1 and its Toolbox: the static gesture events in their 2.x form,
// raised by the host (Tap, Swipe, TwoFingerSwipe) unless GlobalTouchFilter refuses the touch;
// TBTap sends "OnTap" to its object; TBInputManager holds its raycast camera.
using UnityEngine;

public static class FingerGestures {
    public enum SwipeDirection { Right, Left, Up, Down }

    public delegate void TapEventHandler(Vector2 fingerPos);
    public delegate void FingerTapEventHandler(int fingerIndex, Vector2 fingerPos);
    public delegate void FingerUpEventHandler(int fingerIndex, Vector2 fingerPos, float timeHeldDown);
    public delegate void SwipeEventHandler(Vector2 startPos, SwipeDirection direction, float velocity);
    public delegate bool GlobalTouchFilterDelegate(int fingerIndex, Vector2 position);

    public static event TapEventHandler OnTap;
    public static event FingerTapEventHandler OnFingerTap;
    public static event FingerUpEventHandler OnFingerUp;
    public static event SwipeEventHandler OnSwipe;
    public static event SwipeEventHandler OnTwoFingerSwipe;
    public static GlobalTouchFilterDelegate GlobalTouchFilter;

    public static bool Accepts(Vector2 pos) {
        return GlobalTouchFilter == null || GlobalTouchFilter(0, pos);
    }

    /// A one-finger tap at a screen point.
    public static void Tap(Vector2 pos) {
        if (!Accepts(pos)) return;
        if (OnFingerTap != null) OnFingerTap(0, pos);
        if (OnTap != null) OnTap(pos);
        if (OnFingerUp != null) OnFingerUp(0, pos, 0.1f);
    }

    public static void Swipe(SwipeDirection direction, bool twoFingers) {
        Vector2 start = new Vector2(Screen.width / 2f, Screen.height / 2f);
        if (!Accepts(start)) return;
        SwipeEventHandler handler = twoFingers ? OnTwoFingerSwipe : OnSwipe;
        // The start point is always the screen centre and the velocity always 1000, where
        // FingerGestures measures both from the finger.
        if (handler != null) handler(start, direction, 1000f);
    }
}

public class TBTap : MonoBehaviour {
    public string message = "OnTap";

    /// The host's tap on this object's collider.
    public void RaiseTap() {
        if (enabled) SendMessage(message, SendMessageOptions.DontRequireReceiver);
    }
}

public class TBInputManager : MonoBehaviour {
    public Camera raycastCamera;
}
