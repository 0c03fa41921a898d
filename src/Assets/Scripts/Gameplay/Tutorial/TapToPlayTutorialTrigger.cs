/*
 * Listens for "TapToPlayTapped" while enabled. When tutorials are on, it waits `delay` seconds,
 * then activates `firstTutorial` and sends it "OnShow".
 */
using UnityEngine;
using System.Collections;

public class TapToPlayTutorialTrigger : MonoBehaviour {
	
	public GameObject firstTutorial;
	
	public float delay = 0.1f;
	
	private void OnEnable() {
		
		NotificationCenter.DefaultCenter.AddObserver(this.gameObject, "TapToPlayTapped");
	}
	
	private void OnDisable() {
		NotificationCenter.DefaultCenter.RemoveObserver(this.gameObject, "TapToPlayTapped");
	}
	
	/// <summary>
	/// The setting is read on each tap, so turning tutorials off between taps stops later triggers.
	/// </summary>
	private void TapToPlayTapped(NotificationCenter.Notification n) {
		if (Settings.Instance.ShowTutorial) {
			TriggerTutorial();
		}
	}
	
	private void TriggerTutorial() {
		StartCoroutine(TriggerTutorialCoroutine());
	}
	
	private IEnumerator TriggerTutorialCoroutine() {
		yield return new WaitForSeconds(delay);
		// The object is activated before the message, since `SendMessage` reaches only active
		// components.
		firstTutorial.SetActive(true);
		firstTutorial.SendMessage("OnShow", SendMessageOptions.DontRequireReceiver);
	}
}
