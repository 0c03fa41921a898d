/*
 * Points the sibling TBInputManager's raycast camera at the camera registered in
 * CameraIdentification for the chosen id. It reapplies this whenever EnvCameraSet or GuiCameraSet
 * is posted.
 */
using UnityEngine;

[RequireComponent(typeof(TBInputManager))]
public class TBInputManagerLoader : MonoBehaviour {
	
	private TBInputManager iManager;
	
	public CameraIdentification.CameraId cameraId;

	void Awake() {
		iManager = GetComponent<TBInputManager>();	
	}

	void OnEnable() {
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "EnvCameraSet");
		NotificationCenter.DefaultCenter.AddObserver(gameObject, "GuiCameraSet");
	}
	
	void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "EnvCameraSet");
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "GuiCameraSet");
	}
	
	void EnvCameraSet(NotificationCenter.Notification n) {
		SetRayCastCamera();
	}
	
	void GuiCameraSet(NotificationCenter.Notification n) {
		SetRayCastCamera();
	}
	
	/// <summary>
	/// Both notifications re-read the slot for this component's own id, so a camera set for the
	/// other id only reassigns the current value.
	/// </summary>
	public void SetRayCastCamera() {
		switch(cameraId) {
			case CameraIdentification.CameraId.ENVIRONMENT:
				iManager.raycastCamera = CameraIdentification.EnvCamera;
				break;
			case CameraIdentification.CameraId.GUI:
				iManager.raycastCamera = CameraIdentification.GuiCamera;
				break;
			default:
				Debug.LogError("Unknown CameraId: " + cameraId.ToString());
				break;
		}
	}
}
