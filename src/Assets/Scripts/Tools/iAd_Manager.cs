using UnityEngine;


/// <summary>
/// Manager for IAD.
/// </summary>
public class iAd_Manager : MonoBehaviour {
	
	//this var marks if a new instance of the ui should be created, or if this one should live to the next scene
	public bool dontDestroy;
	/// <summary>
	/// showOnTop and dontDestroy are inspector settings; showAd starts true.
	/// </summary>
	public bool showOnTop=true;

	//ad state: are we attempting to show something, or should we hide the ad?
	bool showAd = true;

}
