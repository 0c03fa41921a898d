/*
 * Points the sibling `FocusSpotTutorial` at the first object tagged "Bandit" and shows the spot;
 * with no bandit it logs and shows nothing.
 */
using UnityEngine;

[RequireComponent(typeof(FocusSpotTutorial))]
public class FocusSpotOneBanditTutorial : MonoBehaviour {
	
	public void OnShow() {
		GameObject bandit = GameObject.FindGameObjectWithTag("Bandit");
		if (bandit == null) {
			Debug.LogError("FocusSpotOneBanditTutorial - No bandit found");
			return;
		}
		FocusSpotTutorial focus = GetComponent<FocusSpotTutorial>();
		focus.target = bandit.transform;
		focus.ShowFocusTutorial();
	}
}
