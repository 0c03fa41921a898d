// Stand-in for Unity's Standard Assets image effect AntialiasingAsPostEffect: a component to switch on and off.
using UnityEngine;

public class AntialiasingAsPostEffect : MonoBehaviour {}
