/// <summary>
/// Calls TriggerAction when the component is enabled, when it is disabled, or both, per the two
/// flags.
/// </summary>
public class SAS_Trigger_OnEnabled : Abstract_SAS_Trigger
{
	public bool onDisabled = false;
	public bool onEnabled = true;

	private void OnEnable ()
	{
		if (onEnabled) {
			TriggerAction();
		}
	}
	
	private void OnDisable ()
	{
		if (onDisabled) {
			TriggerAction();
		}
	}
}
