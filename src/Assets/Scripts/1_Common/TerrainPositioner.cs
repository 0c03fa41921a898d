/*
 * Pins the object to position on each editor frame; in play mode it snaps once and then removes
 * itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TerrainPositioner : MonoBehaviour
{
	public Vector3 position = Vector3.zero;

	void Update ()
	{
		if (transform.position != position) {
			transform.position = position;
		}
		if (Application.isPlaying) {
			Destroy (this);
		}
	}
}
