/*
 * Activates or deactivates the object per shouldEnable, then calls Done at once.
 */
using UnityEngine;
public class SAS_EnableObject : Abstract_SAS_ScriptAction
{
	public GameObject objectToEnable;
	public bool shouldEnable = true;
	
	protected override void OnLaunch ()
	{
		objectToEnable.SetActive (shouldEnable);
		Done ();
	}
}
