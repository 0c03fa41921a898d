/// <summary>
/// Runs queue's actions in order: each is subscribed to and launched, and when it finishes or is
/// stopped it is unsubscribed and the next starts. Past the end, and at once if the array is empty,
/// Done is called. OnStop unsubscribes the current action before stopping it, so the stop does not
/// advance the queue.
/// </summary>
public class SAS_Queue: Abstract_SAS_ScriptAction
{
	public Abstract_SAS_ScriptAction[] queue;
	
	private Abstract_SAS_ScriptAction actualAction;
	private int index;
	
	protected override void OnLaunch ()
	{
		index = 0;
		LaunchNextAction ();
	}
	
	private void LaunchNextAction ()
	{
		if (index < queue.Length) {
			actualAction = queue [index];
			index++;
			actualAction.OnDone += ActionDone;
			actualAction.OnStopped += ActionStopped;
			actualAction.Launch ();
		} else {
			Done ();
		}
	}
	
	private void ActionDone(I_SAS_ScriptAction action) {
		action.OnDone -= ActionDone;
		action.OnStopped -= ActionStopped;
		LaunchNextAction ();
	}
	
	private void ActionStopped(I_SAS_ScriptAction action) {
		action.OnDone -= ActionDone;
		action.OnStopped -= ActionStopped;
		LaunchNextAction ();
	}
	
	protected override void OnStop ()
	{
		if (actualAction != null) {
			actualAction.OnDone -= ActionDone;
			actualAction.OnStopped -= ActionStopped;
			actualAction.Stop ();
		}
	}
}
