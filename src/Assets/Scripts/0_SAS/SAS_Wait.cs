/// <summary>
/// Calls Done time seconds after launch using a one-shot Timer, which keeps this component enabled
/// only while counting; time is read once, at init.
/// </summary>
public class SAS_Wait : Abstract_SAS_ScriptAction
{
	public float time;
	private Timer timer;

	protected override void OnInit ()
	{
		timer = new Timer();
		timer.Time = time;
		timer.AutoOff = true;
		timer.TimeIsUpEvent += Done;
		timer.Active = false;
		timer.UpdatingMono = this;
	}

	protected override void OnUpdate (float tpf)
	{
		timer.Update (tpf);
	}

	protected override void OnLaunch ()
	{
		timer.ResetTime();
		timer.Active = true;
	}
	
	protected override void OnStop ()
	{
		timer.Active = false;
	}
}
