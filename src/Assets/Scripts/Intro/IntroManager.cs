/*
 * Singleton scene component that waits preMovieDelay seconds after Start and then loads
 * nextSceneName; Skip loads that scene at once.
 */
using System.Collections;
using UnityEngine;

public class IntroManager : MonoBehaviour {
	
	static IntroManager instance = null;
	
	public static IntroManager Instance
	{
		get
		{
			return instance;
		}
	}
	
	public float preMovieDelay;
	public float postMovieDelay;
	public Renderer movieRenderer;
	public AudioSource audio;
	public string nextSceneName = "LoadingMM";
	
	void Awake()
	{
		if (instance == null)
		{
			instance = this;
			
		}
		else
		{
			// A second instance only logs this warning, and Instance keeps pointing at the first.
			Debug.LogWarning("Only one instance of IntroManager is acceptable!");
		}
	}
	
	void OnDestroy()
	{
		instance = null;
	}

	IEnumerator Start()
	{
		yield return new WaitForSeconds(preMovieDelay);
		Application.LoadLevel(nextSceneName);
	}
	
	void Skip()
	{
		Application.LoadLevel(nextSceneName);
	}
}
