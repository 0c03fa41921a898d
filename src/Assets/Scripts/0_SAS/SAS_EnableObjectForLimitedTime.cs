/*
 * Shows an object for duration seconds: at init it builds, on the same GameObject, a SAS_Queue of
 * enable, wait and disable actions, and it finishes when that queue reports done.
 */
using UnityEngine;
public class SAS_EnableObjectForLimitedTime : Abstract_SAS_ScriptAction
{
	public GameObject objectToEnable;
	public float duration = 1.0f;
	
	private SAS_Queue queue;
	private SAS_Wait waitAction;
	private SAS_EnableObject enableAction;
	private SAS_EnableObject disableAction;
	
	protected override void OnInit()
	{
		// With no target set, the action toggles its own GameObject.
		if(objectToEnable == null){
			objectToEnable = gameObject;
		}
		queue = gameObject.AddComponent<SAS_Queue>();
		enableAction = gameObject.AddComponent<SAS_EnableObject>();
		waitAction = gameObject.AddComponent<SAS_Wait>();
		disableAction = gameObject.AddComponent<SAS_EnableObject>();
		
		enableAction.objectToEnable = objectToEnable;
		enableAction.shouldEnable = true;
		
		// Copied once here, so changing duration afterwards does not change the wait.
		waitAction.time = duration;
		
		disableAction.objectToEnable = objectToEnable;
		disableAction.shouldEnable = false;
		
		queue.queue = new Abstract_SAS_ScriptAction[3] {
			enableAction, waitAction, disableAction,
		};
		queue.OnDone += QueueDone;
	}
	
	protected override void OnLaunch ()
	{
		queue.Launch();
	}
	
	private void QueueDone(I_SAS_ScriptAction action) {
		Done();
	}
	
	/// <summary>
	/// Stopping aborts the queue and hides the object, whichever step was running.
	/// </summary>
	protected override void OnStop ()
	{
		queue.Stop ();
		objectToEnable.SetActive(false);
	}
}
