/*
 * Shows the attached label only while the game is paused, re-checking the pause state on every
 * Paused event and once at Start.
 */
using UnityEngine;

public class PausedTimerLabel : MonoBehaviour 
{
	private UILabel label;
	private UILabel Label
	{
		get
		{
			if (label == null)
			{
				label = GetComponent<UILabel>();
			}
			return label;
		}
	}
	
	private void OnDestroy()
	{
		Services.Pause.Paused -= Paused;
	}
	
	private void Start()
	{
		Services.Pause.Paused += Paused;
		Refresh();
	}
	
	private void Paused( bool paused )
	{
		Refresh();
	}
	
	private void Refresh()
	{
		if (Label != null)
		{
			Label.enabled = Services.Pause.IsPaused();
		}
	}
}
