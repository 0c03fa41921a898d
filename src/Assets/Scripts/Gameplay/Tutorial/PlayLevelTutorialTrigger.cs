/*
 * Listens for "PlayLevelTapped" while enabled. When tutorials are on, it waits `delay` seconds,
 * then activates `firstTutorial` and sends it "OnShow".
 */
using UnityEngine;
using System.Collections;

public class PlayLevelTutorialTrigger : MonoBehaviour {
	
	public GameObject firstTutorial;
	
	public float delay = 0.1f;
	
	private void OnEnable() {
		
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "PlayLevelTapped");
	}
	
	private void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "PlayLevelTapped");
	}
	
	/// <summary>
	/// Tapping again while the tutorial setting stays on starts another coroutine, which shows the
	/// first step again.
	/// </summary>
	private void PlayLevelTapped() {
		if (Settings.Instance.ShowTutorial) {
			TriggerTutorial();
		}
	}
	
	private void TriggerTutorial() {
		StartCoroutine(TriggerTutorialCoroutine());
	}
	
	private IEnumerator TriggerTutorialCoroutine() {
		yield return new WaitForSeconds(delay);
		firstTutorial.SetActive(true);
		// `DontRequireReceiver` keeps the message from erroring when no component on the step
		// handles "OnShow".
		firstTutorial.SendMessage("OnShow", SendMessageOptions.DontRequireReceiver);
	}
}
