/*
 * Adds up real time per named section between MarkStart and MarkEnd calls, and logs totals, call
 * counts and averages. The singleton is created on first use and kept across scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class SimpleProfiler: MonoBehaviour
{
	private static SimpleProfiler instance;
	Dictionary<string, float> times = new Dictionary<string, float> ();
	Dictionary<string, float> startTimes = new Dictionary<string, float> ();
	Dictionary<string, int> callTimes = new Dictionary<string, int> ();
	
	public static SimpleProfiler Instance {
		get {
			if(instance == null){
				GameObject profilerObj = new GameObject("SimpleProfiler");
				instance = profilerObj.AddComponent<SimpleProfiler>();
				DontDestroyOnLoad (profilerObj);
			}
			return instance;
		}
	}
	
	public void MarkStart (string name)
	{
		float time = Time.realtimeSinceStartup;
		if (!startTimes.ContainsKey (name)) {
			startTimes.Add (name, 0);
		}
		startTimes [name] = time;
	}
	
	/// <summary>
	/// Needs an earlier MarkStart with the same name, or the dictionary lookup throws. Each call
	/// adds one interval and one call; for example, a start at 2.0 s and an end at 2.5 s adds 0.5
	/// s.
	/// </summary>
	public void MarkEnd (string name)
	{
		float endTime = Time.realtimeSinceStartup;
		float startTime = startTimes [name];
		if (!times.ContainsKey (name)) {
			times.Add (name, 0);
		}
		float timeResult = times [name];
		timeResult += endTime - startTime;
		times [name] = timeResult;
		if(!callTimes.ContainsKey (name)){
			callTimes.Add(name, 0);
		}
		int callTime = callTimes [name];
		callTime++;
		callTimes[name] = callTime;
	}

	/// <summary>
	/// Seconds are printed as milliseconds, and the average is the total divided by the number of
	/// calls; for example, 0.5 s over 4 calls prints 500ms and 125ms.
	/// </summary>
	public void Print ()
	{
		foreach (string name in times.Keys) {
			float time = times [name];
			int callTime = callTimes [name];
			Debug.Log(name + 
			          " - OverallTime: " +
			          (1000f * time) +
			          "ms, Calls: " + 
			          callTime +
			          ", Average: " +
			          (1000f * (time / callTime)) + 
			          "ms");
		}
	}
}
