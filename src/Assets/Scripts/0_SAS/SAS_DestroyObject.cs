/*
 * Destroys inst if it is set, then calls Done either way.
 */
using UnityEngine;
public class SAS_DestroyObject : Abstract_SAS_ScriptAction
{
	public GameObject inst;

	protected override void OnLaunch ()
	{
		if (inst != null) {
			Object.Destroy (inst);
		}
		Done ();
	}
}
