/*
 * Finishes the tutorial step when the InfoTableTutorial's table is tapped; the table is read one
 * frame after show, and taps within minShowTime of showing are ignored.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(InfoTableTutorial))]
public class InfoTableTappedFinishCondition : AbstractTutorialFinishCondition 
{
	private const float minShowTime = 1.0f; //to avoid tap effects immediately
	
	private InfoTable table;
	private float showTime;

	public void OnShow()
	{
		showTime = Time.realtimeSinceStartup;
		StartCoroutine(OnShowCoroutine());
	}

	private IEnumerator OnShowCoroutine()
	{
		// wait for a frame, so we get the correct InfoTable reference from InfoTableTutorial
		yield return 0;

		table = GetComponent<InfoTableTutorial>().Table;
		if (table == null)
		{
			Debug.LogError("No table found!");
		} 
		else
		{
			table.InfoTableTappedEvent += TableTapped;
		}
	}

	private void TableTapped()
	{
		// Real time since show is used, so with minShowTime 1.0 a tap 0.6 s after show is ignored
		// and the handler stays subscribed for the next tap.
		if (Time.realtimeSinceStartup - showTime > minShowTime)
		{
			table.InfoTableTappedEvent -= TableTapped;
			TriggerConditionFinished();
		}
     }

	private void OnDisable()
	{
		if (table != null)
		{
			table.InfoTableTappedEvent -= TableTapped;
		}
	}
}
