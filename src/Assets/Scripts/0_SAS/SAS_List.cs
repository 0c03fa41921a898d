/*
 * Launches every child action together and stops them together; Done is called whenever a child
 * flagged in shouldListen finishes.
 */
using UnityEngine;
public class SAS_List : Abstract_SAS_ScriptAction
{
	public Abstract_SAS_ScriptAction[] actions;
	public bool[] shouldListen;
	
	protected override void OnInit ()
	{
		// The two arrays are paired by index; a length mismatch logs an error and leaves no child
		// subscribed.
		if (actions.Length != shouldListen.Length) {
			Debug.LogError("SAS_List corrupted! # of actions: " + actions.Length + ", # of shouldListen: " + shouldListen.Length);
			return;
		}
		for (int i = 0; i < actions.Length; i++) {
			if (shouldListen[i]) {
				actions[i].OnDone += ActionDone;
			}
		}
	}
	
	private void ActionDone (I_SAS_ScriptAction action) {
		Done();
	}

	protected override void OnLaunch ()
	{
		foreach(Abstract_SAS_ScriptAction action in actions){
			action.Launch();
		}
	}
	
	protected override void OnStop ()
	{
		foreach(Abstract_SAS_ScriptAction action in actions){
			action.Stop ();
		}
	}
}
