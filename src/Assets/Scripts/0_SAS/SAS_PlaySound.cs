/*
 * Plays a named sound and finishes once it has played through; the AudioObject callback is cleared
 * on finish, stop and destroy, so the object no longer calls back into this action.
 */
using UnityEngine;
public class SAS_PlaySound : Abstract_SAS_ScriptAction
{
	public string soundName;
	private AudioObject ao;


	protected override void OnLaunch ()
	{
		ao = AudioController.Play (soundName);
		if (ao != null) {
			ao.completelyPlayedDelegate = SoundDone;
		}
	}

	private void SoundDone(AudioObject ao) {
		ao.completelyPlayedDelegate = null;
		this.ao = null;
		Done ();
	}

	protected override void OnStop ()
	{
		if (ao != null) {
			ao.completelyPlayedDelegate = null;
			ao.Stop ();
			ao = null;
		}
	}

	protected override void OnMyDestroy ()
	{
		if (ao != null) {
			ao.completelyPlayedDelegate = null;
			if(ao.IsPlaying()){
				ao.Stop();
			}
			ao = null;
		}
	}
}
