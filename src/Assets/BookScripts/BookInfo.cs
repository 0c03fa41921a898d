/*
 * Keeps one globally reachable BookInfo that records whether the main menu is being entered from
 * the map. A second instance only logs an error and does not replace the first.
 */
using UnityEngine;

[RequireComponent(typeof(DontDestroyOnLoad))]
public class BookInfo : MonoBehaviour {
	
	// we have to have only one BookInfo in the scene
	static BookInfo instance;
	
	public static BookInfo Instance
	{
		get{
			return instance;
		}
	}
	
	private bool loadFromMap = false;
	
	void Awake()
	{
		if (instance == null) {
			instance = this;
		} else {
			Debug.LogError ("There can NOT be more than one BookInfo in the scene!");
		}
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	public bool LoadFromMap { get { return loadFromMap; } set { loadFromMap = value; } }
}
