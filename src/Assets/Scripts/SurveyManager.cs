/*
 * Logs a message and closes the application timeBeforeQuit seconds after this object starts.
 */
using UnityEngine;
using System.Collections;

public class SurveyManager : MonoBehaviour {
	public float timeBeforeQuit = 5f;
	// Use this for initialization
	void Start () {
		StartCoroutine(QuitApp());
	}
	
	private IEnumerator QuitApp () {
		yield return new WaitForSeconds(timeBeforeQuit);
		Debug.Log("Survey quits..");
		Application.Quit();
	}
}
