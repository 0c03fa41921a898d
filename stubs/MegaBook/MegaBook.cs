// Stand-in for MegaBook (a page-turning book mesh): only how far the book is flipped; nothing drawn.
using UnityEngine;

public class MegaBook : MonoBehaviour {
    public float bookalpha;
}
