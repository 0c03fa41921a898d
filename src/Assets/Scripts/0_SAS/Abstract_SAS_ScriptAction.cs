/*
 * Base class for script actions. Launch initializes once and then runs OnLaunch. Start also
 * initializes, so OnInit runs once whichever comes first, and OnUpdate ticks only after that.
 * Subclasses call Done to raise OnDone; Stop runs OnStop and then raises OnStopped.
 */
using UnityEngine;

public abstract class Abstract_SAS_ScriptAction : MonoBehaviour, I_SAS_ScriptAction
{
	private bool initialized;

	public event SAS_ScriptActionHandler OnDone;
	public event SAS_ScriptActionHandler OnStopped;

	public void Launch ()
	{
		Init ();
		OnLaunch ();
	}

	public void Stop ()
	{
		OnStop ();
		if (OnStopped != null) {
			OnStopped (this);
		}
	}

	protected void Done ()
	{
		if (OnDone != null) {
			OnDone (this);
		}
	}

	protected virtual void OnInit () {}

	protected virtual void OnLaunch () {}

	protected virtual void OnStop () {}

	protected virtual void OnUpdate (float tpf) {}

	protected virtual void OnMyDestroy () {}

	private void Init ()
	{
		if (!initialized) {
			initialized = true;
			OnInit ();
		}
	}

	private void Start ()
	{
		Init ();
	}

	private void Update ()
	{
		if (initialized) {
			OnUpdate (Time.deltaTime);
		}
	}

	private void OnDestroy ()
	{
		OnMyDestroy ();
	}
}
