/*
 * Starts an asynchronous load of the scene named by sceneToLoad as soon as the object starts, then
 * mirrors that load's progress onto a slider until it finishes, logging along the way when log is
 * set.
 */
using UnityEngine;
using System.Collections;

public class LoadSceneManager : MonoBehaviour {
	
	public string sceneToLoad = "Map";
	private AsyncOperation asyncLoad;
	public UISlider progress;
	
	public bool log;
	
	void Start() {
		StartCoroutine(LoadScene());
	}
	
	IEnumerator LoadScene()
	{
		progress.sliderValue = 0;
		// load the scene
		asyncLoad = Application.LoadLevelAsync(sceneToLoad);
		
		// wait until the scene is loaded then return back
		while(asyncLoad != null && !asyncLoad.isDone)
		{
			progress.sliderValue = asyncLoad.progress;
			
			if (log) {
				Debug.Log("Loading progress: " + asyncLoad.progress);
			}
			
			
			// Yielding null resumes the loop on the next frame, so the slider updates once per
			// frame.
			yield return null;
		}
		
		if (log) {
			Debug.Log("Loading done");
		}
	}
}
