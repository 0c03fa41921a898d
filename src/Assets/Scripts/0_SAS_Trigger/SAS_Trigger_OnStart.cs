/// <summary>
/// Calls TriggerAction once, from Unity's Start callback.
/// </summary>
public class SAS_Trigger_OnStart : Abstract_SAS_Trigger
{
	private void Start() {
		TriggerAction();
	}
}
