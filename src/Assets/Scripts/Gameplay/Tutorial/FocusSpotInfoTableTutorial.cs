/*
 * Puts the focus spot on the table spawned by the sibling `InfoTableTutorial`, one frame after
 * showing, and hides it on hide.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(InfoTableTutorial))]
public class FocusSpotInfoTableTutorial : MonoBehaviour {
	
	private InfoTableTutorial infoTableTutorial;
	
	public void OnShow() {
		StartCoroutine(ShowFocusCoroutine());
	}
	
	private IEnumerator ShowFocusCoroutine() {
		
		infoTableTutorial = GetComponent<InfoTableTutorial>();
		
		// wait as table rotates on show
		yield return 0;
		
		// No spot is shown if the table is absent, for example when hidden within that frame.
		if (infoTableTutorial.Table != null) {
			Vector2 guiPos = new Vector2(infoTableTutorial.Table.transform.position.x, infoTableTutorial.Table.transform.position.y);
			Services.GUI.ShowFocusSpot(guiPos, Vector3.one);
		}
	}
	
	public void OnHide() {
		Services.GUI.HideFocusSpot();
	}
}
