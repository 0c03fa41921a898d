/*
 * Lets each camera register itself in one of two static slots, environment or GUI, once the
 * multi-camera setup reports it is resolved, and clears that slot when the camera is destroyed.
 * Setting a slot to a non-null camera posts EnvCameraSet or GuiCameraSet, and other components
 * such as TBInputManagerLoader observe these to pick up the camera.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Camera))]
public class CameraIdentification : MonoBehaviour {
	public enum CameraId {
		ENVIRONMENT = 0,
		GUI = 1
	}
	
	private static Camera envCamera;
	private static Camera guiCamera;
	
	public CameraId id;
	
	public static Camera EnvCamera {
		get {
			return envCamera;
		}
		set {
			envCamera = value;
			if (envCamera != null) {
				NotificationCenter.DefaultCenter.PostNotification(envCamera.gameObject, "EnvCameraSet");
			}
		}
	}
	
	public static Camera GuiCamera {
		get {
			return guiCamera;
		}
		set {
			guiCamera = value;
			if (guiCamera != null) {
				NotificationCenter.DefaultCenter.PostNotification(guiCamera.gameObject, "GuiCameraSet");
			}
		}
	}
	
	void Start () {
		if (MultiCameraSystem.Instance.IsMultiCameraUsageResolved) {
			IdentifyItself();
		} else {
			// Usage is not resolved yet, so registration waits for the MultiCameraUsageResolved
			// notification, which the method of the same name below handles.
			NotificationCenter.DefaultCenter.AddObserver(gameObject, "MultiCameraUsageResolved");
		}	
	}
	
	private void MultiCameraUsageResolved(NotificationCenter.Notification n) {
		IdentifyItself();
		NotificationCenter.DefaultCenter.RemoveObserver(gameObject, "MultiCameraUsageResolved", true);
	}
	
	private void IdentifyItself() {
		StartCoroutine(IdentifyItselfCoroutine());
	}
	
	private IEnumerator IdentifyItselfCoroutine() {
		
		// Order! First identify itself, then TBInputManagerLoader!
		yield return 0;
		
		Camera c = GetComponent<Camera>();
		switch(id) {
			case CameraId.ENVIRONMENT:
				EnvCamera = c;
				break;
			case CameraId.GUI:
				GuiCamera = c;
				break;
			default:
				Debug.LogError("Unknown CameraId: " + id.ToString());
				break;
		}
	}
	
	void OnDestroy() {
		UnidentifyItself();	
	}
	
	private void UnidentifyItself() {
		switch(id) {
			case CameraId.ENVIRONMENT:
				// Setting a slot to null only clears it, because the setter posts no notification
				// for null.
				EnvCamera = null;
				break;
			case CameraId.GUI:
				GuiCamera = null;
				break;
			default:
				Debug.LogError("Unknown CameraId: " + id.ToString());
				break;
		}
	}
	
}
