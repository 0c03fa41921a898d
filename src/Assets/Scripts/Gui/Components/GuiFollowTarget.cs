using UnityEngine;

public class GuiFollowTarget : MonoBehaviour {

	Camera guiCamera;
	Transform target; 
	/// <summary>
	/// Camera in which coordinate system is target's position
	/// </summary>
	Camera targetCamera;
	Vector2	offset = Vector2.zero;

	#region Properties
	public Camera GUICamera {
		set{
			this.guiCamera = value;
		}
		get {
			return guiCamera;
		}
	}

	public Vector2 Offset {
		set{
			this.offset = value;
		}
		get {
			return offset;
		}
	}
	
	public Transform Target {
		get{
			return this.target;
		}
		set{
			this.target = value;
			// GUICamera must be assigned before Target: this setter positions immediately through
			// it.
			if (target != null)
			{
				TargetUpdated();
			}
		}
	}
	
	private void TargetUpdated()
	{
		targetCamera = NGUITools.FindCameraForLayer(Target.gameObject.layer);
		UpdatePosition();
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
		Vector3 pos = targetCamera.WorldToViewportPoint(Target.position);

		// The target's viewport position (0..1 on its own camera) is turned into GUI-camera world
		// space. Only Offset.x and Offset.y are added, and z is then set to 0.
		pos = GUICamera.ViewportToWorldPoint(pos);
		pos.x += Offset.x;
		pos.y += Offset.y;
		pos.z = 0;
		transform.position = pos;
	}
	
}
