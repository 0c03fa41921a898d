/*
 * Starts the named music track and calls Done only once the track has played to its end; if no
 * AudioObject comes back, Done is never called.
 */
using UnityEngine;
public class SAS_PlayMusic : Abstract_SAS_ScriptAction
{
	public string musicName;
	private AudioObject ao;
	
	protected override void OnLaunch ()
	{
		ao = AudioController.PlayMusic(musicName);
		if (ao != null) {
			ao.completelyPlayedDelegate = MusicDone;
		}
	}
	
	private void MusicDone(AudioObject ao) {
		ao.completelyPlayedDelegate = null;
		Done ();
	}
	
	protected override void OnStop ()
	{
		if (ao != null) {
			ao.completelyPlayedDelegate = null;
			ao.Stop ();
		}
	}
}
