/*
 * Alternates the hint button's delay. The first use sets `instantHintDelay` (1s), and the next
 * restores `normalHintDelay` (20s).
 */
using UnityEngine;

public class InstantHintCheat : AbstractCheat {

	private bool instantOn;
	public float normalHintDelay = 20f;
	public float instantHintDelay = 1f;

	protected override void ExecuteCheat() {
		float delay = instantOn ? normalHintDelay : instantHintDelay;
		HintButton hint = FindObjectOfType(typeof(HintButton)) as HintButton;
		if (hint != null) {
			hint.Progress.SetTime(delay);
		}
		// The flag flips even when no `HintButton` exists, so the alternation keeps going.
		instantOn = !instantOn;
	}
}
