/*
 * Starts the salon tutorial on enable, after `delay` seconds, for a player who has not seen it. It
 * needs some salon gear to be new and tutorials to be on. Before showing the first step, it
 * unpauses the clock and records the tutorial as seen.
 */
using UnityEngine;
using System.Collections;

public class SalonTutorialTrigger : MonoBehaviour {
	
	public GameObject firstTutorial;
	
	public float delay = 0.1f;
	
	private void OnEnable() {
		// All three conditions are checked only at enable time, so a later change in gear or
		// settings does not start it.
		if (!Player.Instance.SalonTutorialSeen && SalonGearUnlocks.IsAnyGearNew(Player.Instance) && Settings.Instance.ShowTutorial) {
			TriggerTutorial();
		}
	}
	
	private void TriggerTutorial() {
		StartCoroutine(TriggerTutorialCoroutine());
	}
	
	private IEnumerator TriggerTutorialCoroutine() {
		yield return new WaitForSeconds(delay);
		// unpause clock
		Services.Clock.Pause = false;
		// The flag is set when the step actually shows, not when the coroutine starts.
		Player.Instance.SalonTutorialSeen = true;
		firstTutorial.SetActive(true);
		firstTutorial.SendMessage("OnShow", SendMessageOptions.DontRequireReceiver);
	}
}
