/*
 * Additively loads the scene named in guiSceneName at start: directly when async is false,
 * otherwise by yielding on the asynchronous load until it completes.
 */
using UnityEngine;
using System.Collections;

public class GUILoader : MonoBehaviour
{
    
    public string guiSceneName = string.Empty;
	public bool async = true;
    
    // Use this for initialization
    IEnumerator Start ()
	{
		if (async == false)
		{
			//NOT a free feature
			Application.LoadLevelAdditive(guiSceneName);
			Debug.Log("LoadSync - DONE");
		}
		else
		{
			AsyncOperation op = Application.LoadLevelAdditiveAsync(guiSceneName);
			Debug.Log("LoadAsync - STARTED");
	        yield return op;
	        Debug.Log("LoadAsync - DONE");
		}
		
    }
}
