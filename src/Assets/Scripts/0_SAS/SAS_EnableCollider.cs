/*
 * Turns the collider on or off per shouldEnable, then calls Done at once.
 */
using UnityEngine;
public class SAS_EnableCollider : Abstract_SAS_ScriptAction {
	public Collider colliderToEnable;
	public bool shouldEnable = true;
	
	protected override void OnLaunch ()
	{
		colliderToEnable.enabled = shouldEnable;
		Done ();
	}
}
