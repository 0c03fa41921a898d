/*
 * Keeps an object Offset units from the nearest surface along its own up axis, casting downward
 * first and upward if nothing is below. It disables itself in Start, so it snaps only while it is
 * re-enabled.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Snapper : MonoBehaviour {
	[SerializeField]
	private float offset = 1f;

	public float Offset {
		get { return offset; }
		set { offset = value; }
	}
	
	void Start () {
		enabled = false;
	}
	void Update()
	{
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast(transform.position, -transform.up, out hit, Mathf.Infinity))
		{
			transform.position = hit.point + transform.up * Offset;
		}
		else if (Physics.Raycast(transform.position, transform.up, out hit, Mathf.Infinity))
		{
			transform.position = hit.point + transform.up * Offset;
		}
	}
}
