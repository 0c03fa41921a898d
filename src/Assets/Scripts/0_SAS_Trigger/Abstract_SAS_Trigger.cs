/*
 * Subclasses call TriggerAction to launch the assigned action; with no action set, nothing
 * happens.
 */
using UnityEngine;

public abstract class Abstract_SAS_Trigger : MonoBehaviour
{
	public Abstract_SAS_ScriptAction action;

	protected void TriggerAction ()
	{
		if (action != null) {
			action.Launch ();
		}
	}
}
