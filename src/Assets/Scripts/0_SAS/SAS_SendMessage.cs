/*
 * Calls methodName via SendMessage on target, or on its own GameObject if target is unset, then
 * finishes.
 */
using UnityEngine;
public class SAS_SendMessage : Abstract_SAS_ScriptAction
{
	public GameObject target;
	public string methodName;
	
	protected override void OnLaunch ()
	{
		if(target == null){
			target = gameObject;
		}
		if(!string.IsNullOrEmpty(methodName)){
			target.SendMessage(methodName);
		}
		Done();
	}
}
