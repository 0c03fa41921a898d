using UnityEngine;

/// <summary>
/// Worker master camera controller.
/// </summary>
public class WorkerMasterCameraController : MonoBehaviour
{
	/// <summary>
	/// Freeze Camera Rig
	/// </summary>
	private void FreezeCameraRig()
	{
		// SendMessage reaches only components on this GameObject, and no error is raised if none
		// handles it.
		SendMessage("FreezeCamera", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Release Camera Rig
	/// </summary>
	private void ReleaseCameraRig()
	{
		SendMessage("ReleaseCamera", SendMessageOptions.DontRequireReceiver);
	}
	
	// Use this for initialization
	void Start ()
	{
		FreezeCameraRig();
	}

	
	// Update is called once per frame
	void Update ()
	{
		// The rig is free only while Fire1 is held; it is frozen from Start and again on release.
		if (Input.GetButtonDown("Fire1"))
		{
			ReleaseCameraRig();
		}
		if (Input.GetButtonUp("Fire1"))
		{
			FreezeCameraRig();
		}
	}
}
