using UnityEngine;

public class FollowGuiTarget : MonoBehaviour
{

	Transform target;
	/// <summary>
	/// Camera in which coordinate system is target's position
	/// </summary>
	Camera targetCamera;
	/// <summary>
	/// Camera in whose environment you can see us following the target
	/// </summary>
	Camera envCamera;
	Vector3 offset;
	
	#region Properties
	public Transform Target {
		get{
			return this.target;
		}
		set{
			this.target = value;
			if (Target != null)
			{
				// Finds the camera that renders the target's layer, then places this object
				// straight away instead of waiting for LateUpdate.
				TargetUpdated();
			}
		}
	}
	
	private void TargetUpdated()
	{
		targetCamera = NGUITools.FindCameraForLayer(Target.gameObject.layer);
		UpdatePosition();
	}
	
	/// <summary>
	/// Camera in whose environment you can see this transform following the target
	/// </summary>
	public Camera EnvCamera {
		set{
			this.envCamera = value;
		}
		get {
			return envCamera;
		}
	}

	public Vector3 Offset {
		set{
			this.offset = value;
		}
		get {
			return offset;
		}
	}
	#endregion
	
	
	/// <summary>
	/// LateUpdate, because the GUI must reflect the changes after the Target's movement
	/// </summary>
	private void LateUpdate()
	{
		UpdatePosition();
	}
	
	private void UpdatePosition()
	{
		if (Target == null)
		{
			return;
		}
		// Viewport coordinates are shared by both cameras, so the target's spot on its own camera
		// is mapped into EnvCamera's world space. EnvCamera must be set before Target, because the
		// Target setter positions at once.
		Vector3 pos = targetCamera.WorldToViewportPoint(Target.position);
		pos = EnvCamera.ViewportToWorldPoint(pos);
		pos.x += Offset.x;
		pos.y += Offset.y;
		// z is forced to 0, so Offset.z is never applied.
		pos.z = 0;
		transform.position = pos;
	}
	
}
