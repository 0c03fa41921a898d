/*
 * Empty component type used to reference shown selection rings.
 */
using UnityEngine;

public class SelectionRing : MonoBehaviour 
{
}
