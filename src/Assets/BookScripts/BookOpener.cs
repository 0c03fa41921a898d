using UnityEngine;
using System.Collections;

public class BookOpener : MonoBehaviour {

	public BookManager bookManager;
	public UILabel clickToOpenLabel;
    
	IEnumerator Start() {
		// wait for BookInfo to Awake
		yield return 0;
		
		// if BookInfo.Instance.LoadFromMap=TRUE (not first time main menu loads):
		// - disable collider
		// - hide click-to-open text
		// - go to mainmenu
		if (BookInfo.Instance.LoadFromMap)
		{
			// Coming back from the map, the book opens straight on the main menu with no click
			// needed.
			collider.enabled = false;
			clickToOpenLabel.enabled = false;
			bookManager.FlipMMImmediately();
		} 
	}
}
