// Stand-in for UnityConstraints' SmoothLookAtConstraint: its object turns towards upTarget each frame.
using UnityEngine;

public class SmoothLookAtConstraint : MonoBehaviour {
    public Transform upTarget;

    private void LateUpdate() {
        if (upTarget != null) transform.LookAt(upTarget);
    }
}
