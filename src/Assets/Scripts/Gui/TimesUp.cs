/*
 * On the "TimeIsUp" notification, shows the fail label, launches the optional action, then reloads
 * the map after delayBeforeMapLoad seconds.
 */
using UnityEngine;
using System.Collections;

public class TimesUp : MonoBehaviour 
{
	public GameObject failLabel;
	public Abstract_SAS_ScriptAction timesUpAction;
	public float delayBeforeMapLoad = 3;
	
	private void OnEnable()
	{
		NotificationCenter.DefaultCenter.AddObserver( gameObject, "TimeIsUp" );
	}
	
	private void OnDisable()
	{
		NotificationCenter.DefaultCenter.RemoveObserver( gameObject, "TimeIsUp" );
	}
	
	private void TimeIsUp()
	{
		StartCoroutine( TimeIsUpCoroutine() );
	}
	
	private IEnumerator TimeIsUpCoroutine()
	{
		failLabel.SetActive( true );
		
		if( timesUpAction != null )
		{
			timesUpAction.Launch();
		}
		
		// With the default of 3, the map loads three seconds after the fail label appears.
		yield return new WaitForSeconds( delayBeforeMapLoad );
		
		ObjectManager.LevelManager.LoadMap();
	}
}
