/*
 * Each time the icon is enabled, asks the GUI service to hide it one second later.
 */
using UnityEngine;
using System.Collections;

public class TaskRejectedIcon : MonoBehaviour 
{
	private void OnEnable()
	{
		StartCoroutine( HideCoroutine() );
	}
	
	private IEnumerator HideCoroutine()
	{
		yield return new WaitForSeconds( 1.0f );
		Services.GUI.HideTaskRejectedIcon( transform );
	}
}
