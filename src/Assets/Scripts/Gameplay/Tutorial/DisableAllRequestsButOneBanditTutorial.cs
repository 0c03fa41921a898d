/*
 * On show, finds the first object tagged "Bandit" and takes a `LevelControlRequestSource` from it
 * or its children. It sets that source as the sibling `DisableRequestsTutorial` exception, then
 * disables level requests.
 */
using UnityEngine;

[RequireComponent(typeof(DisableRequestsTutorial))]
public class DisableAllRequestsButOneBanditTutorial : MonoBehaviour {
	
	
	public void OnShow() {
		GameObject bandit = GameObject.FindGameObjectWithTag("Bandit");
		if (bandit == null) {
			Debug.LogError("DisableAllRequestsButOneBanditTutorial - No bandit found");
			return;
		}
		
		LevelControlRequestSource exceptionSource = bandit.GetComponentInChildren<LevelControlRequestSource>();
		// Only logs on a missing source. A null exception is still assigned and requests are still
		// disabled.
		if (exceptionSource == null) {
			Debug.LogError("DisableAllRequestsButOneBanditTutorial - Bandit has no LevelControlRequestSource");
		}
		DisableRequestsTutorial disable = GetComponent<DisableRequestsTutorial>();
		disable.disableException = exceptionSource;
		
		disable.DisableControl();
	}
}
