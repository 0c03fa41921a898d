// Stand-in for FPS Graph (Dented Pixel), an on-screen frame-rate graph: a component to switch on and off.
using UnityEngine;

public class FPSGraphC : MonoBehaviour {}
