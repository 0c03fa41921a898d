// Stand-in for iTween: MoveTo places the object at the end of its path at once and calls oncomplete.
using System.Collections;
using UnityEngine;

public static class iTween {
    public enum EaseType { linear }

    public static Hashtable Hash(params object[] args) {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) {
        // A "position" argument is ignored here. iTween would move there.
        Vector3[] path = args["path"] as Vector3[];
        if (path != null && path.Length > 0) target.transform.position = path[path.Length - 1];
        GameObject receiver = args["oncompletetarget"] as GameObject ?? target;
        if (args["oncomplete"] is string) receiver.SendMessage((string) args["oncomplete"], SendMessageOptions.DontRequireReceiver);
    }

    // MoveTo ends at once: no tween is left running to stop
    public static void Stop(GameObject target) {}
}
