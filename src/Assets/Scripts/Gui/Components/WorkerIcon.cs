/*
 * Toggles a child sprite between the full and the empty worker icon and records in FullShown which
 * one is showing. The sprite is looked up lazily on first use, and Awake starts with the full
 * icon.
 */
using UnityEngine;

public class WorkerIcon : MonoBehaviour {
	
	public string fullSpriteName = "GUIWorkerIcoHov";
	public string emptySpriteName= "GUIWorkerIcoDisCircle";
	
	private UISprite _sprite;
	private UISprite Sprite {
		get{ 
		 	if (_sprite == null)
				_sprite = GetComponentInChildren<UISprite>();
			return _sprite; 
		}
	}
	
	private bool fullShown;
	public bool FullShown {
		get{
			return fullShown;
		}
		private set{
			fullShown = value;
		}
	}

	public void ShowFull()
	{
		ShowFull(true);
	}
	
	public void ShowEmpty()
	{
		ShowFull(false);
	}
	
	public void ShowFull(bool full)
	{
		string newSpriteName = full ? fullSpriteName : emptySpriteName;
		Sprite.spriteName = newSpriteName;
		FullShown = full;
	}

	// we want to init default state in Awake method, because we call methods in Start
	void Awake () {
		ShowFull();
	}
}
